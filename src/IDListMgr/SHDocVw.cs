/*
 * Declares COM interop types that let managed code list open shell windows and drive a web browser
 * window: read its URL, title, size, position and load state, show or hide it, and navigate it.
 * ShellWindows and InternetExplorer are ComImport interfaces that carry a CoClass attribute, so
 * new on either one creates the matching coclass object and returns it as that interface. Window
 * objects are taken from ShellWindows by index or by enumeration and then used through
 * IWebBrowser2, whose members are called by DispId. The GUIDs and DispIds must stay as declared,
 * since the runtime binds to the COM objects through them.
 */
namespace SHDocVw
{
    /// <summary>
    /// Collection of open shell windows with count, indexed access and enumeration. It has no
    /// InterfaceType attribute, so the runtime treats it as a dual interface, and the member order
    /// here defines the vtable slots used for early-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("85CB6900-4D95-11CF-960C-0080C7F4EE85")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IShellWindows : System.Collections.IEnumerable
    {

        /// <summary>
        /// Number of windows currently in the collection. Valid indexes for Item run from 0 to
        /// Count-1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1610743808)))]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1610743808)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The index is passed as a VARIANT and may be omitted. The result is marshaled as an
        /// IDispatch object, which callers cast to IWebBrowser2 or InternetExplorer to reach the
        /// members declared below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(0)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Item([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);

        /// <summary>
        /// EnumeratorToEnumVariantMarshaler wraps the COM enumerator as a .NET IEnumerator, which
        /// lets foreach walk the windows through the IEnumerable base.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Declared InterfaceIsIDispatch, so each call goes through IDispatch::Invoke using the DispIds
    /// below. The DispIds must match the browser object's, while the order of the members here does
    /// not matter.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Reflection.DefaultMemberAttribute("Name")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebBrowser2 : IWebBrowserApp
    {

        /// <summary>
        /// Left, Top, Width and Height give the browser window's position and size in screen
        /// pixels, and setting them moves or resizes that window.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        int Left
        {
            [System.Runtime.InteropServices.DispIdAttribute(206)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(206)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(207)]
        int Top
        {
            [System.Runtime.InteropServices.DispIdAttribute(207)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(207)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(208)]
        int Width
        {
            [System.Runtime.InteropServices.DispIdAttribute(208)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(208)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(209)]
        int Height
        {
            [System.Runtime.InteropServices.DispIdAttribute(209)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(209)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Title of the page or folder shown in the window. It is read-only and marshaled as a
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        string LocationName
        {
            [System.Runtime.InteropServices.DispIdAttribute(210)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Full URL of the current location. It is read-only, so changing the location goes through
        /// Navigate2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        string LocationURL
        {
            [System.Runtime.InteropServices.DispIdAttribute(211)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// True while a navigation or download is still in progress. Check it together with
        /// ReadyState before reading the loaded page.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        bool Busy
        {
            [System.Runtime.InteropServices.DispIdAttribute(212)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Redeclares the Name of IWebBrowserApp at the same DispId 0, which is the default member
        /// named by the DefaultMember attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Handle of the top-level window, returned as an int. Wrap it with new IntPtr(value) for
        /// Win32 calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-515)]
        int HWND
        {
            [System.Runtime.InteropServices.DispIdAttribute(-515)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Full path of the executable that hosts the window, marshaled as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(400)]
        string FullName
        {
            [System.Runtime.InteropServices.DispIdAttribute(400)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Setting false hides the window without closing it. A newly created InternetExplorer
        /// instance stays hidden until this is set to true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(402)]
        bool Visible
        {
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Every argument is a ref object marshaled as a VARIANT. URL is required and the rest are
        /// Optional, so C# COM callers may leave them out. The call starts the navigation and
        /// returns before the page has loaded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(500)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        void Navigate2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object URL, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Flags, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object TargetFrameName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object PostData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Headers);

        /// <summary>
        /// Load progress as a tagREADYSTATE value. After Navigate2, wait for READYSTATE_COMPLETE
        /// before reading the page.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-525)]
        tagREADYSTATE ReadyState
        {
            [System.Runtime.InteropServices.DispIdAttribute(-525)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Sits between IWebBrowser and IWebBrowser2 in the inheritance chain. It has no InterfaceType
    /// attribute, so it uses the default dual layout.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0002DF05-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Reflection.DefaultMemberAttribute("Name")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IWebBrowserApp : IWebBrowser
    {

        /// <summary>
        /// DispId 0 makes Name the default member, matching the DefaultMember attribute on this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// enum tagREADYSTATE のラッパー
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("eab22ac0-30c1-11cf-a7eb-0000c05bae0b", "SHDocVw.tagREADYSTATE")]
    public enum tagREADYSTATE
    {
        /// <summary>
        /// These integers must match the COM enum, because ReadyState hands back the raw value. The
        /// values rise from 0 to 4 as loading progresses, so ordered comparisons such as &gt;=
        /// READYSTATE_INTERACTIVE work.
        /// </summary>
        READYSTATE_UNINITIALIZED = 0,
        READYSTATE_LOADING = 1,
        READYSTATE_LOADED = 2,
        READYSTATE_INTERACTIVE = 3,
        READYSTATE_COMPLETE = 4
    }

    /// <summary>
    /// IWebBrowser (IWebBrowserApp の基底インターフェース)
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("EAB22AC1-30C1-11CF-A7EB-0000C05BAE0B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4176)))]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IWebBrowser
    {
    }

    /// <summary>
    /// InternetExplorer (既定のインターフェースは IWebBrowser2)
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(InternetExplorerClass))]
    public interface InternetExplorer : IWebBrowser2
    {
    }

    /// <summary>
    /// Coclass with no members of its own. ClassInterfaceType.None means it exposes only the
    /// interfaces of the COM object, and new InternetExplorer() creates it through the CoClass
    /// attribute on the InternetExplorer interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0002DF01-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class InternetExplorerClass
    {
    }

    /// <summary>
    /// ShellWindows (開いている IE / エクスプローラのウィンドウ一覧)
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("85CB6900-4D95-11CF-960C-0080C7F4EE85")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(ShellWindowsClass))]
    public interface ShellWindows : IShellWindows
    {
        /// <summary>
        /// Redeclared with new so that the typed ShellWindows interface binds to the same DispId as
        /// IShellWindows.Count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        new int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }

        /// <summary>
        /// Uses the same DispId 0 as IShellWindows.Item but is typed as InternetExplorer. The
        /// returned object therefore offers the browser members without a manual cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new InternetExplorer Item([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);

        /// <summary>
        /// Hides the base GetEnumerator while keeping the same custom marshaler, so foreach over a
        /// ShellWindows instance yields the window objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Writing new ShellWindows() activates this coclass through the CoClass attribute, and the
    /// object is then reached only through the ShellWindows interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9BA05972-F6A8-11CF-A442-00A0C90A8F39")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ShellWindowsClass
    {
    }
}
