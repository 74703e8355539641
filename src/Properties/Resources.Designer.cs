namespace IDListMgr.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IDListMgr.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap back1 {
            get {
                object obj = ResourceManager.GetObject("back1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap back11 {
            get {
                object obj = ResourceManager.GetObject("back11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg2 {
            get {
                object obj = ResourceManager.GetObject("bg2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg21 {
            get {
                object obj = ResourceManager.GetObject("bg21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg22 {
            get {
                object obj = ResourceManager.GetObject("bg22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg3 {
            get {
                object obj = ResourceManager.GetObject("bg3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg4 {
            get {
                object obj = ResourceManager.GetObject("bg4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg5 {
            get {
                object obj = ResourceManager.GetObject("bg5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg51 {
            get {
                object obj = ResourceManager.GetObject("bg51", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string btn_Browser_Inst_Chrome_None {
            get {
                return ResourceManager.GetString("btn_Browser_Inst_Chrome_None", resourceCulture);
            }
        }
        
        internal static string btn_Browser_Inst_Edge_None {
            get {
                return ResourceManager.GetString("btn_Browser_Inst_Edge_None", resourceCulture);
            }
        }
        
        internal static string btn_Browser_Inst_FireFox_None {
            get {
                return ResourceManager.GetString("btn_Browser_Inst_FireFox_None", resourceCulture);
            }
        }
        
        internal static string btn_Browser_Inst_IE_None {
            get {
                return ResourceManager.GetString("btn_Browser_Inst_IE_None", resourceCulture);
            }
        }
        
        internal static string btn_Browser_Inst_Safari_None {
            get {
                return ResourceManager.GetString("btn_Browser_Inst_Safari_None", resourceCulture);
            }
        }
        
        internal static string btn_Calender_Show {
            get {
                return ResourceManager.GetString("btn_Calender_Show", resourceCulture);
            }
        }
        
        internal static string btn_Edit {
            get {
                return ResourceManager.GetString("btn_Edit", resourceCulture);
            }
        }
        
        internal static string btn_File_Start {
            get {
                return ResourceManager.GetString("btn_File_Start", resourceCulture);
            }
        }
        
        internal static string btn_Mail_Start {
            get {
                return ResourceManager.GetString("btn_Mail_Start", resourceCulture);
            }
        }
        
        internal static string btn_Pass_Gen {
            get {
                return ResourceManager.GetString("btn_Pass_Gen", resourceCulture);
            }
        }
        
        internal static string btn_Url_Start {
            get {
                return ResourceManager.GetString("btn_Url_Start", resourceCulture);
            }
        }
        
        internal static string btnFileInc {
            get {
                return ResourceManager.GetString("btnFileInc", resourceCulture);
            }
        }
        
        internal static string btnItemAdd {
            get {
                return ResourceManager.GetString("btnItemAdd", resourceCulture);
            }
        }
        
        internal static string btnItemAddFromTmpl {
            get {
                return ResourceManager.GetString("btnItemAddFromTmpl", resourceCulture);
            }
        }
        
        internal static string btnItemAllDel {
            get {
                return ResourceManager.GetString("btnItemAllDel", resourceCulture);
            }
        }
        
        internal static string btnItemSort {
            get {
                return ResourceManager.GetString("btnItemSort", resourceCulture);
            }
        }
        
        internal static string btnPic {
            get {
                return ResourceManager.GetString("btnPic", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap clipboard {
            get {
                object obj = ResourceManager.GetObject("clipboard", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap clipboard96 {
            get {
                object obj = ResourceManager.GetObject("clipboard96", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Down {
            get {
                object obj = ResourceManager.GetObject("Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Error_IE_Closing {
            get {
                return ResourceManager.GetString("Error_IE_Closing", resourceCulture);
            }
        }
        
        internal static string FolderFirst_Back {
            get {
                return ResourceManager.GetString("FolderFirst_Back", resourceCulture);
            }
        }
        
        internal static string FolderFirst_Front {
            get {
                return ResourceManager.GetString("FolderFirst_Front", resourceCulture);
            }
        }
        
        internal static string FolderFirst_None {
            get {
                return ResourceManager.GetString("FolderFirst_None", resourceCulture);
            }
        }
        
        internal static string Help_Url {
            get {
                return ResourceManager.GetString("Help_Url", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ic_arrow_down {
            get {
                object obj = ResourceManager.GetObject("ic_arrow_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ic_IDListMgr96 {
            get {
                object obj = ResourceManager.GetObject("ic_IDListMgr96", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Item_Name_Password {
            get {
                return ResourceManager.GetString("Item_Name_Password", resourceCulture);
            }
        }
        
        internal static string item_name_System {
            get {
                return ResourceManager.GetString("item_name_System", resourceCulture);
            }
        }
        
        internal static string item_name_title {
            get {
                return ResourceManager.GetString("item_name_title", resourceCulture);
            }
        }
        
        internal static string Lang_Type_Auto {
            get {
                return ResourceManager.GetString("Lang_Type_Auto", resourceCulture);
            }
        }
        
        internal static string Lang_Type_English {
            get {
                return ResourceManager.GetString("Lang_Type_English", resourceCulture);
            }
        }
        
        internal static string Lang_Type_Japanese {
            get {
                return ResourceManager.GetString("Lang_Type_Japanese", resourceCulture);
            }
        }
        
        internal static string Mnu_DB_Change {
            get {
                return ResourceManager.GetString("Mnu_DB_Change", resourceCulture);
            }
        }
        
        internal static string Mnu_DB_Save {
            get {
                return ResourceManager.GetString("Mnu_DB_Save", resourceCulture);
            }
        }
        
        internal static string Mnu_DB_Save_As {
            get {
                return ResourceManager.GetString("Mnu_DB_Save_As", resourceCulture);
            }
        }
        
        internal static string Mnu_TmplData_List {
            get {
                return ResourceManager.GetString("Mnu_TmplData_List", resourceCulture);
            }
        }
        
        internal static string Mnu_TmplItem_List {
            get {
                return ResourceManager.GetString("Mnu_TmplItem_List", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm {
            get {
                return ResourceManager.GetString("Msg_Confirm", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_Data_Save {
            get {
                return ResourceManager.GetString("Msg_Confirm_Data_Save", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_Etc_Insert_All {
            get {
                return ResourceManager.GetString("Msg_Confirm_Etc_Insert_All", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_Etc_Insert_Max {
            get {
                return ResourceManager.GetString("Msg_Confirm_Etc_Insert_Max", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_Etc_Insert_Min {
            get {
                return ResourceManager.GetString("Msg_Confirm_Etc_Insert_Min", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_File_Del {
            get {
                return ResourceManager.GetString("Msg_Confirm_File_Del", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_IDDataID_Error_Found {
            get {
                return ResourceManager.GetString("Msg_Confirm_IDDataID_Error_Found", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_IDDataID_Error_Found_None {
            get {
                return ResourceManager.GetString("Msg_Confirm_IDDataID_Error_Found_None", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_Option_Init {
            get {
                return ResourceManager.GetString("Msg_Confirm_Option_Init", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_Update {
            get {
                return ResourceManager.GetString("Msg_Confirm_Update", resourceCulture);
            }
        }
        
        internal static string Msg_Data_None {
            get {
                return ResourceManager.GetString("Msg_Data_None", resourceCulture);
            }
        }
        
        internal static string Msg_DB_File_Need_Select {
            get {
                return ResourceManager.GetString("Msg_DB_File_Need_Select", resourceCulture);
            }
        }
        
        internal static string Msg_Error_DB_FileName_Invalid {
            get {
                return ResourceManager.GetString("Msg_Error_DB_FileName_Invalid", resourceCulture);
            }
        }
        
        internal static string Msg_Error_DB_New_FileName_None {
            get {
                return ResourceManager.GetString("Msg_Error_DB_New_FileName_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_DB_New_Pass_None {
            get {
                return ResourceManager.GetString("Msg_Error_DB_New_Pass_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_DB_Pass_Invalid {
            get {
                return ResourceManager.GetString("Msg_Error_DB_Pass_Invalid", resourceCulture);
            }
        }
        
        internal static string Msg_Error_File_Exists {
            get {
                return ResourceManager.GetString("Msg_Error_File_Exists", resourceCulture);
            }
        }
        
        internal static string Msg_Error_File_Path_UnKnown {
            get {
                return ResourceManager.GetString("Msg_Error_File_Path_UnKnown", resourceCulture);
            }
        }
        
        internal static string Msg_Error_FileName_Same {
            get {
                return ResourceManager.GetString("Msg_Error_FileName_Same", resourceCulture);
            }
        }
        
        internal static string Msg_Error_FileTitle_None {
            get {
                return ResourceManager.GetString("Msg_Error_FileTitle_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_FileTitle_Wrong {
            get {
                return ResourceManager.GetString("Msg_Error_FileTitle_Wrong", resourceCulture);
            }
        }
        
        internal static string Msg_Error_FileVer_None {
            get {
                return ResourceManager.GetString("Msg_Error_FileVer_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_FileVer_Wrong {
            get {
                return ResourceManager.GetString("Msg_Error_FileVer_Wrong", resourceCulture);
            }
        }
        
        internal static string Msg_Error_FileVer_XML_Wrong {
            get {
                return ResourceManager.GetString("Msg_Error_FileVer_XML_Wrong", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Icon_Select_None {
            get {
                return ResourceManager.GetString("Msg_Error_Icon_Select_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Item_Name_None {
            get {
                return ResourceManager.GetString("Msg_Error_Item_Name_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Pass_Wrong {
            get {
                return ResourceManager.GetString("Msg_Error_Pass_Wrong", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Pass_Wrong_Now {
            get {
                return ResourceManager.GetString("Msg_Error_Pass_Wrong_Now", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Path_Save_None {
            get {
                return ResourceManager.GetString("Msg_Error_Path_Save_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Path_Save_Wrong {
            get {
                return ResourceManager.GetString("Msg_Error_Path_Save_Wrong", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Path_Tmpl_Save_None {
            get {
                return ResourceManager.GetString("Msg_Error_Path_Tmpl_Save_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Path_Tmpl_Save_Wrong {
            get {
                return ResourceManager.GetString("Msg_Error_Path_Tmpl_Save_Wrong", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Pic_Path_UnKnown {
            get {
                return ResourceManager.GetString("Msg_Error_Pic_Path_UnKnown", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Search_String_None {
            get {
                return ResourceManager.GetString("Msg_Error_Search_String_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Search_Type_Check_None {
            get {
                return ResourceManager.GetString("Msg_Error_Search_Type_Check_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_TmplItem_Name_None {
            get {
                return ResourceManager.GetString("Msg_Error_TmplItem_Name_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Value_Enter_None {
            get {
                return ResourceManager.GetString("Msg_Error_Value_Enter_None", resourceCulture);
            }
        }
        
        internal static string Msg_Error_Xml_IDManager_NO {
            get {
                return ResourceManager.GetString("Msg_Error_Xml_IDManager_NO", resourceCulture);
            }
        }
        
        internal static string Msg_Error_XML_Read {
            get {
                return ResourceManager.GetString("Msg_Error_XML_Read", resourceCulture);
            }
        }
        
        internal static string Msg_File_Included {
            get {
                return ResourceManager.GetString("Msg_File_Included", resourceCulture);
            }
        }
        
        internal static string Msg_ID_Fix_Done {
            get {
                return ResourceManager.GetString("Msg_ID_Fix_Done", resourceCulture);
            }
        }
        
        internal static string Msg_ID_Fixed {
            get {
                return ResourceManager.GetString("Msg_ID_Fixed", resourceCulture);
            }
        }
        
        internal static string Msg_Info {
            get {
                return ResourceManager.GetString("Msg_Info", resourceCulture);
            }
        }
        
        internal static string Msg_Item_IME_Off {
            get {
                return ResourceManager.GetString("Msg_Item_IME_Off", resourceCulture);
            }
        }
        
        internal static string Msg_Item_Visible_None {
            get {
                return ResourceManager.GetString("Msg_Item_Visible_None", resourceCulture);
            }
        }
        
        internal static string Msg_Login_Doing {
            get {
                return ResourceManager.GetString("Msg_Login_Doing", resourceCulture);
            }
        }
        
        internal static string Msg_Node_Select_None {
            get {
                return ResourceManager.GetString("Msg_Node_Select_None", resourceCulture);
            }
        }
        
        internal static string Msg_Other_Soft {
            get {
                return ResourceManager.GetString("Msg_Other_Soft", resourceCulture);
            }
        }
        
        internal static string Msg_Pic_Included {
            get {
                return ResourceManager.GetString("Msg_Pic_Included", resourceCulture);
            }
        }
        
        internal static string Msg_Reading {
            get {
                return ResourceManager.GetString("Msg_Reading", resourceCulture);
            }
        }
        
        internal static string Msg_Select_Fav_Folder {
            get {
                return ResourceManager.GetString("Msg_Select_Fav_Folder", resourceCulture);
            }
        }
        
        internal static string Msg_Update_File_Ver_New {
            get {
                return ResourceManager.GetString("Msg_Update_File_Ver_New", resourceCulture);
            }
        }
        
        internal static string Msg_Update_File_Ver_Old {
            get {
                return ResourceManager.GetString("Msg_Update_File_Ver_Old", resourceCulture);
            }
        }
        
        internal static string Msg_Update_None {
            get {
                return ResourceManager.GetString("Msg_Update_None", resourceCulture);
            }
        }
        
        internal static string Msg_Ver_Assembley_Desc_Part {
            get {
                return ResourceManager.GetString("Msg_Ver_Assembley_Desc_Part", resourceCulture);
            }
        }
        
        internal static string Msg_Ver_Assembly_Ver_Part {
            get {
                return ResourceManager.GetString("Msg_Ver_Assembly_Ver_Part", resourceCulture);
            }
        }
        
        internal static string Msg_Ver_Title_Part {
            get {
                return ResourceManager.GetString("Msg_Ver_Title_Part", resourceCulture);
            }
        }
        
        internal static string Msg_Ver_What_New {
            get {
                return ResourceManager.GetString("Msg_Ver_What_New", resourceCulture);
            }
        }
        
        internal static string Msg_Warn_Path_Exists_None {
            get {
                return ResourceManager.GetString("Msg_Warn_Path_Exists_None", resourceCulture);
            }
        }
        
        internal static string Msg_Warn_Path_Length_Short {
            get {
                return ResourceManager.GetString("Msg_Warn_Path_Length_Short", resourceCulture);
            }
        }
        
        internal static string Msg_Warn_Run_Dup {
            get {
                return ResourceManager.GetString("Msg_Warn_Run_Dup", resourceCulture);
            }
        }
        
        internal static string Msg_Warn_Title_Length_Short {
            get {
                return ResourceManager.GetString("Msg_Warn_Title_Length_Short", resourceCulture);
            }
        }
        
        internal static string Msg_Wran_CtrlType_New_None {
            get {
                return ResourceManager.GetString("Msg_Wran_CtrlType_New_None", resourceCulture);
            }
        }
        
        internal static string Msg_Wran_CtrlType_Same {
            get {
                return ResourceManager.GetString("Msg_Wran_CtrlType_Same", resourceCulture);
            }
        }
        
        internal static string Msg_Writing {
            get {
                return ResourceManager.GetString("Msg_Writing", resourceCulture);
            }
        }
        
        internal static string Sort_Type_Date_ASC {
            get {
                return ResourceManager.GetString("Sort_Type_Date_ASC", resourceCulture);
            }
        }
        
        internal static string Sort_Type_Date_DESC {
            get {
                return ResourceManager.GetString("Sort_Type_Date_DESC", resourceCulture);
            }
        }
        
        internal static string Sort_Type_Fav_ASC {
            get {
                return ResourceManager.GetString("Sort_Type_Fav_ASC", resourceCulture);
            }
        }
        
        internal static string Sort_Type_Fav_DESC {
            get {
                return ResourceManager.GetString("Sort_Type_Fav_DESC", resourceCulture);
            }
        }
        
        internal static string Sort_Type_Name_ASC {
            get {
                return ResourceManager.GetString("Sort_Type_Name_ASC", resourceCulture);
            }
        }
        
        internal static string Sort_Type_Name_DESC {
            get {
                return ResourceManager.GetString("Sort_Type_Name_DESC", resourceCulture);
            }
        }
        
        internal static string Sort_Type_None {
            get {
                return ResourceManager.GetString("Sort_Type_None", resourceCulture);
            }
        }
        
        internal static string Sort_Type_SortNo_ASC {
            get {
                return ResourceManager.GetString("Sort_Type_SortNo_ASC", resourceCulture);
            }
        }
        
        internal static string Sort_Type_SortNo_DESC {
            get {
                return ResourceManager.GetString("Sort_Type_SortNo_DESC", resourceCulture);
            }
        }
        
        internal static string Title_Cancel {
            get {
                return ResourceManager.GetString("Title_Cancel", resourceCulture);
            }
        }
        
        internal static string Title_Cat {
            get {
                return ResourceManager.GetString("Title_Cat", resourceCulture);
            }
        }
        
        internal static string Title_Cat_None {
            get {
                return ResourceManager.GetString("Title_Cat_None", resourceCulture);
            }
        }
        
        internal static string Title_Category_Name {
            get {
                return ResourceManager.GetString("Title_Category_Name", resourceCulture);
            }
        }
        
        internal static string Title_Change {
            get {
                return ResourceManager.GetString("Title_Change", resourceCulture);
            }
        }
        
        internal static string Title_ClipB_Copy {
            get {
                return ResourceManager.GetString("Title_ClipB_Copy", resourceCulture);
            }
        }
        
        internal static string Title_Confirm {
            get {
                return ResourceManager.GetString("Title_Confirm", resourceCulture);
            }
        }
        
        internal static string Title_Confirm_Option_Init {
            get {
                return ResourceManager.GetString("Title_Confirm_Option_Init", resourceCulture);
            }
        }
        
        internal static string Title_Count {
            get {
                return ResourceManager.GetString("Title_Count", resourceCulture);
            }
        }
        
        internal static string Title_Ctrl_Name {
            get {
                return ResourceManager.GetString("Title_Ctrl_Name", resourceCulture);
            }
        }
        
        internal static string Title_Ctrl_Type_Change {
            get {
                return ResourceManager.GetString("Title_Ctrl_Type_Change", resourceCulture);
            }
        }
        
        internal static string Title_Ctrl_Value {
            get {
                return ResourceManager.GetString("Title_Ctrl_Value", resourceCulture);
            }
        }
        
        internal static string Title_DB_File {
            get {
                return ResourceManager.GetString("Title_DB_File", resourceCulture);
            }
        }
        
        internal static string Title_DB_Folder {
            get {
                return ResourceManager.GetString("Title_DB_Folder", resourceCulture);
            }
        }
        
        internal static string Title_Error {
            get {
                return ResourceManager.GetString("Title_Error", resourceCulture);
            }
        }
        
        internal static string Title_Error_XML_Type_KPassV1_None {
            get {
                return ResourceManager.GetString("Title_Error_XML_Type_KPassV1_None", resourceCulture);
            }
        }
        
        internal static string Title_File_DB {
            get {
                return ResourceManager.GetString("Title_File_DB", resourceCulture);
            }
        }
        
        internal static string Title_File_File {
            get {
                return ResourceManager.GetString("Title_File_File", resourceCulture);
            }
        }
        
        internal static string Title_File_Include_Check {
            get {
                return ResourceManager.GetString("Title_File_Include_Check", resourceCulture);
            }
        }
        
        internal static string Title_File_Pic {
            get {
                return ResourceManager.GetString("Title_File_Pic", resourceCulture);
            }
        }
        
        internal static string Title_File_XML_Type_IDListMgr {
            get {
                return ResourceManager.GetString("Title_File_XML_Type_IDListMgr", resourceCulture);
            }
        }
        
        internal static string Title_File_XML_Type_IDManager {
            get {
                return ResourceManager.GetString("Title_File_XML_Type_IDManager", resourceCulture);
            }
        }
        
        internal static string Title_File_XML_Type_KPassV1 {
            get {
                return ResourceManager.GetString("Title_File_XML_Type_KPassV1", resourceCulture);
            }
        }
        
        internal static string Title_Front {
            get {
                return ResourceManager.GetString("Title_Front", resourceCulture);
            }
        }
        
        internal static string Title_IDItemOptionTools {
            get {
                return ResourceManager.GetString("Title_IDItemOptionTools", resourceCulture);
            }
        }
        
        internal static string Title_Ignore {
            get {
                return ResourceManager.GetString("Title_Ignore", resourceCulture);
            }
        }
        
        internal static string Title_Info {
            get {
                return ResourceManager.GetString("Title_Info", resourceCulture);
            }
        }
        
        internal static string Title_Item {
            get {
                return ResourceManager.GetString("Title_Item", resourceCulture);
            }
        }
        
        internal static string Title_Item_Del {
            get {
                return ResourceManager.GetString("Title_Item_Del", resourceCulture);
            }
        }
        
        internal static string Title_Item_Icon_Change {
            get {
                return ResourceManager.GetString("Title_Item_Icon_Change", resourceCulture);
            }
        }
        
        internal static string Title_Item_Name {
            get {
                return ResourceManager.GetString("Title_Item_Name", resourceCulture);
            }
        }
        
        internal static string Title_Item_Visible_None {
            get {
                return ResourceManager.GetString("Title_Item_Visible_None", resourceCulture);
            }
        }
        
        internal static string Title_Key {
            get {
                return ResourceManager.GetString("Title_Key", resourceCulture);
            }
        }
        
        internal static string Title_Key_Other_Create {
            get {
                return ResourceManager.GetString("Title_Key_Other_Create", resourceCulture);
            }
        }
        
        internal static string Title_Key_Other_Edit {
            get {
                return ResourceManager.GetString("Title_Key_Other_Edit", resourceCulture);
            }
        }
        
        internal static string Title_Last {
            get {
                return ResourceManager.GetString("Title_Last", resourceCulture);
            }
        }
        
        internal static string Title_OpenApp_Type_Browser {
            get {
                return ResourceManager.GetString("Title_OpenApp_Type_Browser", resourceCulture);
            }
        }
        
        internal static string Title_OpenApp_Type_File {
            get {
                return ResourceManager.GetString("Title_OpenApp_Type_File", resourceCulture);
            }
        }
        
        internal static string Title_Other_Soft_License {
            get {
                return ResourceManager.GetString("Title_Other_Soft_License", resourceCulture);
            }
        }
        
        internal static string Title_Pass_Mask_Check {
            get {
                return ResourceManager.GetString("Title_Pass_Mask_Check", resourceCulture);
            }
        }
        
        internal static string Title_Pic_Include_Check {
            get {
                return ResourceManager.GetString("Title_Pic_Include_Check", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Arrow_Down {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Arrow_Down", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Arrow_Left {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Arrow_Left", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Arrow_Right {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Arrow_Right", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Arrow_Up {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Arrow_Up", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_BackSpace {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_BackSpace", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Delete {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Delete", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_End {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_End", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Enter {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Enter", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Esc {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Esc", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Home {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Home", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Key_Other {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Key_Other", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_None {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_None", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Page_Down {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Page_Down", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Page_Up {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Page_Up", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Space {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Space", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Tab {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Tab", resourceCulture);
            }
        }
        
        internal static string Title_SKKey_Order_Wait {
            get {
                return ResourceManager.GetString("Title_SKKey_Order_Wait", resourceCulture);
            }
        }
        
        internal static string Title_SysKeyMgr {
            get {
                return ResourceManager.GetString("Title_SysKeyMgr", resourceCulture);
            }
        }
        
        internal static string Title_Time_millisec {
            get {
                return ResourceManager.GetString("Title_Time_millisec", resourceCulture);
            }
        }
        
        internal static string Title_Tmpl_Item_Change {
            get {
                return ResourceManager.GetString("Title_Tmpl_Item_Change", resourceCulture);
            }
        }
        
        internal static string Title_TO_ClipB {
            get {
                return ResourceManager.GetString("Title_TO_ClipB", resourceCulture);
            }
        }
        
        internal static string Title_To_Other_App_Insert {
            get {
                return ResourceManager.GetString("Title_To_Other_App_Insert", resourceCulture);
            }
        }
        
        internal static string Title_To_Other_App_Insert_Check {
            get {
                return ResourceManager.GetString("Title_To_Other_App_Insert_Check", resourceCulture);
            }
        }
        
        internal static string Title_To_Other_App_Insert_One {
            get {
                return ResourceManager.GetString("Title_To_Other_App_Insert_One", resourceCulture);
            }
        }
        
        internal static string Title_Warn {
            get {
                return ResourceManager.GetString("Title_Warn", resourceCulture);
            }
        }
        
        internal static string Tmpl_Name_Sys_1 {
            get {
                return ResourceManager.GetString("Tmpl_Name_Sys_1", resourceCulture);
            }
        }
        
        internal static string Tmpl_Name_Sys_2 {
            get {
                return ResourceManager.GetString("Tmpl_Name_Sys_2", resourceCulture);
            }
        }
        
        internal static string Tmpl_Name_Sys_3 {
            get {
                return ResourceManager.GetString("Tmpl_Name_Sys_3", resourceCulture);
            }
        }
        
        internal static string Tmpl_Name_Sys_4 {
            get {
                return ResourceManager.GetString("Tmpl_Name_Sys_4", resourceCulture);
            }
        }
        
        internal static string Tmpl_Name_Sys_5 {
            get {
                return ResourceManager.GetString("Tmpl_Name_Sys_5", resourceCulture);
            }
        }
        
        internal static string Tmpl_Name_Sys_6 {
            get {
                return ResourceManager.GetString("Tmpl_Name_Sys_6", resourceCulture);
            }
        }
        
        internal static string Tmpl_Name_Sys_7 {
            get {
                return ResourceManager.GetString("Tmpl_Name_Sys_7", resourceCulture);
            }
        }
        
        internal static string Tmpl_Name_Sys_8 {
            get {
                return ResourceManager.GetString("Tmpl_Name_Sys_8", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_AUTO_COMP {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_AUTO_COMP", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_AUTO_CORRECT {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_AUTO_CORRECT", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_CAP_CHAR {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_CAP_CHAR", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_CAP_WORDS {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_CAP_WORDS", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_DATE {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_DATE", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_DATETIME {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_DATETIME", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_FILE {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_FILE", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_HTML {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_HTML", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_ID {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_ID", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_ITEM_ID {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_ITEM_ID", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_MAIL {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_MAIL", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_MULTILINE {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_MULTILINE", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_MULTILINE_2 {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_MULTILINE_2", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_MULTILINE_3 {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_MULTILINE_3", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_MULTILINE_4 {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_MULTILINE_4", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_MULTILINE_IME {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_MULTILINE_IME", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_NUMBER {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_NUMBER", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_NUMBER_DECIMAL {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_NUMBER_DECIMAL", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_NUMBER_SIGNED {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_NUMBER_SIGNED", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_PASSWORD {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_PASSWORD", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_PASSWORD_VISIBLE {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_PASSWORD_VISIBLE", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_PIC {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_PIC", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_POSTALADDRESS {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_POSTALADDRESS", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_SELECT {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_SELECT", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_SYSKEYCTRL {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_SYSKEYCTRL", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_TEL {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_TEL", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_Text {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_Text", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_TIME {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_TIME", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_URL {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_URL", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_URL_Chrome {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_URL_Chrome", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_URL_Default {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_URL_Default", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_URL_EDGE {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_URL_EDGE", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_URL_FireFox {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_URL_FireFox", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_URL_IE {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_URL_IE", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_URL_Other {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_URL_Other", resourceCulture);
            }
        }
        
        internal static string TmplItemTypeInsert_Type_Name_URL_Safari {
            get {
                return ResourceManager.GetString("TmplItemTypeInsert_Type_Name_URL_Safari", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Up {
            get {
                object obj = ResourceManager.GetObject("Up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string URL_ReleaseHistory {
            get {
                return ResourceManager.GetString("URL_ReleaseHistory", resourceCulture);
            }
        }
    }
}
