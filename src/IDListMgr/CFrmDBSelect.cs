/*
 * Lets the user pick the database file the application opens. It lists the valid .d3b files in the
 * folder stored under the registry value pathdatadb, plus files elsewhere whose full paths are
 * kept encrypted in DBOther.dbf inside that folder. SetDBFileList rebuilds the list view from both
 * sources and preselects the entry matching the registry value DBFileName. DBSelect writes the
 * choice back to DBFileName: a bare file name for folder entries and a full path for the others.
 * The context menu and F2 rename, delete or copy database files on disk and then rebuild the list.
 * Settings live under the current user's registry key, read either directly or through CFuncGen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using Microsoft.Win32;
using IDListMgr.ClsGen;
using IDListMgr.Properties;

namespace IDListMgr
{
    public class CFrmDBSelect : Form
    {
        /// <summary>
        /// Application data passed on unchanged to CFrmDBNew when a new database is created.
        /// </summary>
        private CAppDataAll m_AppDataAll;
        private string m_strFileNamePre = string.Empty;
        /// <summary>
        /// List item under the cursor at the last right-click in lvDB, set in lvDB_MouseUp. The
        /// delete and copy menu items act on it and do nothing while it is null.
        /// </summary>
        private ListViewItem m_lvItemSelected = null;
        /// <summary>
        /// File, inside the database folder, that stores the encrypted list of database paths lying
        /// outside that folder.
        /// </summary>
        private const string DB_OTHER_FILENAME = "DBOther.dbf";

        private IContainer components;
        private ListView lvDB;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label label1;
        private Button btnCancel;
        private Button btnDBNew;
        private Button btnDBSelect;
        private Button btnDBSelectOther;
        private OpenFileDialog openFDlg;
        private ContextMenuStrip contMnuRight;
        private ToolStripMenuItem mnuItemFileNameEdit;
        private ToolStripMenuItem mnuItemDel;
        private Label label2;
        private Button btnBrowse;
        private TextBox txtDBDir;
        private FolderBrowserDialog fldBrowsDlg;
        private Button btnHelp;
        private GroupBox groupBox1;
        private ToolTip toolTip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuDBCopy;

        #region フォームのコンストラクタ
        public CFrmDBSelect(CAppDataAll AppDataAll)
        {
            InitializeComponent();
            m_AppDataAll = AppDataAll;
        }
        #endregion
        #region フォームロード
        /// <summary>
        /// Fills the list before showing the folder path, then gives lvDB keyboard focus.
        /// </summary>
        private void CFrmDBSelect_Load(object sender, EventArgs e)
        {
            lvDB.Focus();
            SetDBFileList();
            this.txtDBDir.Text = CFuncGen.GetRegDataString("pathdatadb", string.Empty);
            lvDB.Select();
            lvDB.Focus();
        }
        #endregion
        #region キャンセルボタン押下
        /// <summary>
        /// Left empty: the designer gives btnCancel a DialogResult of Cancel, which alone closes
        /// the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region 新規ボタンクリック
        private void btnDBNew_Click(object sender, EventArgs e)
        {
            CFrmDBNew frmDBNew = new CFrmDBNew(m_AppDataAll);

            // Rebuilds the list only when the new-database dialog reports OK.
            if (frmDBNew.ShowDialog() == DialogResult.OK)
            {
                SetDBFileList();
            }
        }
        #endregion
        #region 選択ボタンクリック
        /// <summary>
        /// btnDBSelect has a DialogResult of OK and is the form's AcceptButton, so after DBSelect
        /// runs the dialog closes with OK, also when Enter is pressed.
        /// </summary>
        private void btnDBSelect_Click(object sender, EventArgs e)
        {
            DBSelect();
        }
        #endregion
        #region DB選択
        /// <summary>
        /// Saves the selected entry to DBFileName and does nothing when no entry is selected or the
        /// settings key is missing. A folder entry is stored as a bare name, e.g. text "work"
        /// becomes "work.d3b", whose existence is checked in the database folder. An external
        /// entry, whose text already includes the extension, is stored as its directory plus name.
        /// A path that does not exist clears DBFileName instead.
        /// </summary>
        private void DBSelect()
        {
            ListView.SelectedListViewItemCollection SelItems = lvDB.SelectedItems;

            if (SelItems.Count > 0)
            {
                ListViewItem LviSel = SelItems[0];
                string strDBFileName = LviSel.Text + ".d3b";
                string strDBFullPath = Path.Combine(CFuncGen.GetRegDataString("pathdatadb", string.Empty), strDBFileName);

                RegistryKey regKeyBase = Registry.CurrentUser;
                // Opened writable (second argument true) because SetValue below needs it.
                RegistryKey regKeySettings = regKeyBase.OpenSubKey("Software\\lanvero\\IDListMgr", true);

                if (regKeySettings != null)
                {
                    // Column 2 holds Title_DB_Folder only for entries added by SetDBFileList;
                    // external entries carry a date there and their directory in column 1.
                    if (LviSel.SubItems[2].Text.CompareTo(Resources.Title_DB_Folder) != 0)
                    {
                        strDBFileName = Path.Combine(LviSel.SubItems[1].Text, LviSel.Text);
                        strDBFullPath = strDBFileName;
                    }
                    if (File.Exists(strDBFullPath))
                    {
                        regKeySettings.SetValue("DBFileName", strDBFileName);
                    }
                    else
                    {
                        regKeySettings.SetValue("DBFileName", string.Empty);
                    }
                    regKeySettings.Close();
                }
                regKeyBase.Close();
            }
        }
        #endregion
        #region Ｄ３Ｂファイルリストセット
        /// <summary>
        /// Clears and refills lvDB: folder databases first, then external ones from
        /// DB_OTHER_FILENAME. It then selects the first entry whose text equals the DBFileName
        /// value without its extension, ignoring case. strDBDir comes straight from the registry
        /// and must name an existing folder, since Directory.GetFiles throws on an empty or missing
        /// path.
        /// </summary>
        private void SetDBFileList()
        {
            string strDBDir = string.Empty;
            string strDBFileName = string.Empty;

            RegistryKey regKeyBase = Registry.CurrentUser;
            RegistryKey regKeySettings = regKeyBase.OpenSubKey("Software\\lanvero\\IDListMgr");
            if (regKeySettings != null)
            {
                strDBDir = (string)regKeySettings.GetValue("pathdatadb", string.Empty);
                strDBFileName = (string)regKeySettings.GetValue("DBFileName", string.Empty);
                regKeySettings.Close();
            }
            regKeyBase.Close();

            lvDB.Items.Clear();

            foreach (string strFile in GetDBFilesNameList(strDBDir))
            {
                DateTime timeFileLast = File.GetLastWriteTime(Path.Combine(strDBDir, strFile));

                //ITEM文字セット
                ListViewItem lviNew = lvDB.Items.Add(Path.GetFileNameWithoutExtension(strFile));
                //SUBITEMSにファイル内容を追加
                lviNew.SubItems.Add(timeFileLast.ToString("yyyy年MM月dd日 HH:mm:ss"));
                // This marker in column 2 is what DBSelect uses to tell folder entries from
                // external ones.
                lviNew.SubItems.Add(Resources.Title_DB_Folder);
                // Tag keeps the file name with its extension, which the delete, copy and rename
                // handlers join to the folder path.
                lviNew.Tag = strFile;
            }
            // Reading this file also rewrites it without the paths that no longer exist.
            ReadOtherDBFile(Path.Combine(strDBDir, DB_OTHER_FILENAME));

            lvDB.Focus();

            foreach (ListViewItem lvi in lvDB.Items)
            {
                if (string.Compare(Path.GetFileNameWithoutExtension(strDBFileName), lvi.Text, true) == 0)
                {
                    lvi.Selected = true;
                    break;
                }
            }
        }
        #endregion
        #region 指定フォルダの.d3bファイルリスト取得
        /// <summary>
        /// Returns the bare names of .d3b files in strDBDir that pass CMyCrypt.isDBFileValid; files
        /// failing that check are left out of the list.
        /// </summary>
        private List<string> GetDBFilesNameList(string strDBDir)
        {
            List<string> lstFileName = new List<string>();

            foreach (string strFilePath in Directory.GetFiles(strDBDir, "*.d3b"))
            {
                if (CMyCrypt.isDBFileValid(strFilePath))
                {
                    lstFileName.Add(Path.GetFileName(strFilePath));
                }
            }
            return lstFileName;
        }
        #endregion

        #region リストビューのインデックスが変わったときに発生
        /// <summary>
        /// Keeps the select button usable only while an entry is selected.
        /// </summary>
        private void lvDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvDB.SelectedItems.Count > 0)
            {
                btnDBSelect.Enabled = true;
            }
            else
            {
                btnDBSelect.Enabled = false;
            }
        }
        #endregion
        #region 追加ＤＢファイルのリスト取得
        /// <summary>
        /// Adds one list item for each stored path that still exists, then rewrites the file
        /// through WriteDBPathOtherList with just those paths, so stale entries are dropped. For
        /// example, three stored paths with one file deleted show two items and leave a file
        /// holding a count of 2. Does nothing when the file is absent.
        /// </summary>
        private void ReadOtherDBFile(string strFullPath)
        {
            if (!File.Exists(strFullPath))
            {
                return;
            }
            List<string> lstExistsDBFilePath = new List<string>();

            // Layout, matching WriteDBPathOtherList: a 4-byte IV length written with BitConverter,
            // the IV bytes, then a count and that many strings read through CMyCrypt with that IV.
            FileStream fs = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);
            byte[] ivSize = new byte[4];
            fs.Read(ivSize, 0, ivSize.Length);
            byte[] iv = new byte[BitConverter.ToInt32(ivSize, 0)];
            fs.Read(iv, 0, iv.Length);
            string strPath = string.Empty;
            CMyCrypt myCrypt = new CMyCrypt(CMyCrypt.PASS_GENERAL, iv);
            int iCount = myCrypt.ReadInt(fs);

            for (int i = 0; i < iCount; i++)
            {
                strPath = myCrypt.ReadString(fs);
                if (File.Exists(strPath))
                {
                    string strFileName = Path.GetFileName(strPath);
                    string strFileDir = Path.GetDirectoryName(strPath);
                    DateTime timeFileLast = File.GetLastWriteTime(strPath);

                    //ITEM文字セット
                    ListViewItem lviNew = lvDB.Items.Add(strFileName);
                    //SUBITEMSにファイル内容を追加
                    lviNew.SubItems.Add(strFileDir);
                    lviNew.SubItems.Add(timeFileLast.ToLongDateString());
                    // Tag holds the full path here, unlike folder entries.
                    lviNew.Tag = strPath;
                    lstExistsDBFilePath.Add(strPath);
                }
            }
            // The stream must be closed before WriteDBPathOtherList reopens the same file with
            // FileMode.Create.
            myCrypt.Dispose();
            myCrypt = null;
            fs.Close();
            fs = null;

            WriteDBPathOtherList(strFullPath, lstExistsDBFilePath);
        }
        #endregion
        #region 追加ＤＢファイルパスリスト取得
        /// <summary>
        /// Same parse as ReadOtherDBFile without touching the list view. Returns only paths that
        /// still exist, and an empty list when the file is absent.
        /// </summary>
        private List<string> GetDBPathOtherList(string strFullPath)
        {
            List<string> lstDBPathOther = new List<string>();
            if (!File.Exists(strFullPath))
            {
                return lstDBPathOther;
            }
            FileStream fs = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);
            byte[] ivSize = new byte[4];
            fs.Read(ivSize, 0, ivSize.Length);
            byte[] iv = new byte[BitConverter.ToInt32(ivSize, 0)];
            fs.Read(iv, 0, iv.Length);
            string strPath = string.Empty;
            CMyCrypt myCrypt = new CMyCrypt(CMyCrypt.PASS_GENERAL, iv);

            int iCount = myCrypt.ReadInt(fs);

            for (int i = 0; i < iCount; i++)
            {
                strPath = myCrypt.ReadString(fs);
                if (File.Exists(strPath))
                {
                    lstDBPathOther.Add(strPath);
                }
            }
            myCrypt.Dispose();
            myCrypt = null;
            fs.Close();
            fs = null;

            return lstDBPathOther;
        }
        #endregion

        #region その他ＤＢファイルパスリストの保存
        /// <summary>
        /// Overwrites strFullPath (FileMode.Create truncates it) in the layout both readers expect,
        /// writing the IV reported by a new CMyCrypt instance into the header.
        /// </summary>
        private void WriteDBPathOtherList(string strFullPath, List<string> lstExistsFilePath)
        {
            CMyCrypt myCrypt = new CMyCrypt(CMyCrypt.PASS_GENERAL, true);
            byte[] iv = myCrypt.GetIV();
            FileStream fs = new FileStream(strFullPath, FileMode.Create, FileAccess.Write);
            byte[] ivSize = BitConverter.GetBytes(iv.Length);
            fs.Write(ivSize, 0, ivSize.Length);
            fs.Write(iv, 0, iv.Length);
            myCrypt.WriteInt(fs, lstExistsFilePath.Count);
            foreach (string strPath in lstExistsFilePath)
            {
                myCrypt.WriteString(fs, strPath);
            }
            myCrypt.Dispose();
            myCrypt = null;
            fs.Close();
            fs = null;
        }
        #endregion
        #region 外部ＤＢファイル追加ボタンクリック
        /// <summary>
        /// Adds a user-picked .d3b file from any folder to the list and appends its full path to
        /// DB_OTHER_FILENAME in the database folder. The stored list is first re-read, which drops
        /// paths that no longer exist. The new path is appended without a duplicate check, so
        /// picking the same file twice stores it twice.
        /// </summary>
        private void btnDBSelectOther_Click(object sender, EventArgs e)
        {
            openFDlg.CheckFileExists = true;
            openFDlg.Filter = Resources.Title_DB_File + "|*.d3b";

            if (openFDlg.ShowDialog() == DialogResult.OK)
            {
                string strDBDir = string.Empty;
                RegistryKey regKeyBase = Registry.CurrentUser;
                RegistryKey regKeySettings = regKeyBase.OpenSubKey("Software\\lanvero\\IDListMgr");
                if (regKeySettings != null)
                {
                    strDBDir = (string)regKeySettings.GetValue("pathdatadb", string.Empty);
                    regKeySettings.Close();
                }
                regKeyBase.Close();

                string strFileName = Path.GetFileName(openFDlg.FileName);
                string strFileDir = Path.GetDirectoryName(openFDlg.FileName);
                DateTime timeFileLast = File.GetLastWriteTime(openFDlg.FileName);
                //ITEM文字セット
                ListViewItem lviNew = lvDB.Items.Add(strFileName);
                //SUBITEMSにファイル内容を追加
                lviNew.SubItems.Add(strFileDir);
                lviNew.SubItems.Add(timeFileLast.ToLongDateString());
                lviNew.Tag = openFDlg.FileName;

                string strOtherDBPath = Path.Combine(strDBDir, DB_OTHER_FILENAME);
                List<string> lstDBPathOther = GetDBPathOtherList(strOtherDBPath);

                lstDBPathOther.Add(openFDlg.FileName);
                WriteDBPathOtherList(strOtherDBPath, lstDBPathOther);
            }
        }
        #endregion
        #region マウスダウオブルクリックイベント
        /// <summary>
        /// Double-click saves the selection and closes with OK. With nothing selected, DBSelect
        /// writes nothing but the dialog still closes with OK.
        /// </summary>
        private void lvDB_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DBSelect();
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        #endregion
        #region メニュー編集クリック
        /// <summary>
        /// Starts editing the focused item; m_lvItemSelected only gates the call.
        /// </summary>
        private void mnuItemFileNameEdit_Click(object sender, EventArgs e)
        {
            if (m_lvItemSelected != null)
            {
                lvDB.FocusedItem.BeginEdit();
            }
        }
        #endregion
        #region メニュー削除クリック
        /// <summary>
        /// After Yes, deletes the right-clicked entry's file and rebuilds the list; an exception
        /// from File.Delete is shown in an error dialog. The %%% placeholder in
        /// Msg_Confirm_File_Del is replaced by the entry's text.
        /// </summary>
        private void mnuItemDel_Click(object sender, EventArgs e)
        {
            if (m_lvItemSelected != null)
            {
                if (MessageBox.Show(Resources.Msg_Confirm_File_Del.Replace("%%%", m_lvItemSelected.Text), Resources.Title_Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string strDBDir = CFuncGen.GetRegDataString("pathdatadb", string.Empty);
                    string strDBFileName = (string)m_lvItemSelected.Tag;     // 他の場所のDBはフルパス
                    // For a folder entry, Tag is a bare name joined to the folder. For an external
                    // entry, Tag is rooted, so Path.Combine returns it unchanged.
                    string strFullPath = Path.Combine(strDBDir, strDBFileName);

                    try
                    {
                        File.Delete(strFullPath);
                        SetDBFileList();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString(), Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion
        #region リストビューマウスアップ
        /// <summary>
        /// Only a right-click on an item opens the context menu, placed at the click point
        /// converted to screen coordinates.
        /// </summary>
        private void lvDB_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                m_lvItemSelected = lvDB.GetItemAt(e.Location.X, e.Location.Y);
                if (m_lvItemSelected != null)
                {
                    Point pot = this.lvDB.PointToScreen(e.Location);
                    //パラメーターo(省略可能)：メニュー表示位置(カーソル上)
                    contMnuRight.Show(pot);
                }
            }
        }
        #endregion
        #region リストビューキーアップイベント
        /// <summary>
        /// F2 starts in-place renaming of the focused item, subject to lvDB.LabelEdit.
        /// </summary>
        private void lvDB_KeyUp(object sender, KeyEventArgs e)
        {
            ListView lvw = (ListView)sender;

            if (e.KeyCode == Keys.F2)
            {
                if ((lvw.FocusedItem != null) && lvw.LabelEdit)
                {
                    lvw.FocusedItem.BeginEdit();
                }
            }
        }
        #endregion
        #region 編集開始前のラベルを退避
        private void lvDB_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            m_strFileNamePre = e.Label;
        }
        #endregion
        #region 名称変更
        /// <summary>
        /// e.Label is null when editing ends without a change, and then nothing happens. A name
        /// equal to another item's text (case-sensitive) is rejected with a message. Otherwise the
        /// file is moved inside the database folder, e.g. renaming "work" to "home" moves work.d3b
        /// to home.d3b. DBFileName is updated when it named the old file, compared ignoring case.
        /// If the target file already exists or the move throws, the edit is cancelled and the
        /// label reverts.
        /// </summary>
        private void lvDB_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                foreach (ListViewItem lvi in ((ListView)sender).Items)
                {
                    if (lvi.Index != e.Item)
                    {
                        if (lvi.Text == e.Label)
                        {
                            MessageBox.Show(Resources.Msg_Error_FileName_Same, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.CancelEdit = true;
                            return;
                        }
                    }
                }

                if (!e.CancelEdit)
                {
                    string strNameOld = lvDB.FocusedItem.Text;
                    string strDBDir = CFuncGen.GetRegDataString("pathdatadb", string.Empty);
                    string strNameNowFull = Path.Combine(strDBDir, e.Label + ".d3b");
                    string strNameOldFull = Path.Combine(strDBDir, strNameOld + ".d3b");
                    if (File.Exists(strNameNowFull))
                    {
                        e.CancelEdit = true;
                    }
                    else
                    {
                        try
                        {
                            File.Move(strNameOldFull, strNameNowFull);
                            lvDB.FocusedItem.Tag = e.Label + ".d3b";
                            if (string.Compare(CFuncGen.GetRegDataString("DBFileName", string.Empty), strNameOld + ".d3b", true) == 0)
                            {
                                CFuncGen.WriteRegDataString("DBFileName", e.Label + ".d3b");
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString(), Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.CancelEdit = true;
                        }
                    }
                }
            }
            m_strFileNamePre = string.Empty;
        }
        #endregion
        #region ファイル場所指定
        /// <summary>
        /// Stores the chosen folder as pathdatadb, and also as TmplDir while that value is still
        /// empty, then rebuilds the list from the new folder.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            fldBrowsDlg.ShowNewFolderButton = true;
            fldBrowsDlg.SelectedPath = this.txtDBDir.Text;
            if (fldBrowsDlg.ShowDialog() == DialogResult.OK)
            {
                this.txtDBDir.Text = fldBrowsDlg.SelectedPath;
                CFuncGen.WriteRegDataString("pathdatadb", txtDBDir.Text);
                if (CFuncGen.GetRegDataString("TmplDir", string.Empty) == string.Empty)
                {
                    CFuncGen.WriteRegDataString("TmplDir", txtDBDir.Text);
                }
                lvDB.Focus();
                SetDBFileList();
            }
        }
        #endregion
        #region ヘルプ開く
        private void btnHelp_Click(object sender, EventArgs e)
        {
            CFuncGen.OpenUrl(IDListMgr.Properties.Resources.Help_Url);
        }
        #endregion
        #region 同ＤＢファイルコピー
        /// <summary>
        /// Copies the right-clicked database into the database folder under a timestamped name,
        /// e.g. work.d3b becomes work_yyyyMMdd-HHmmss.d3b, then rebuilds the list. External entries
        /// are also copied into the database folder, because only their file name is reused for the
        /// target. File.Copy does not overwrite, so a name clash within the same second ends in the
        /// error dialog.
        /// </summary>
        private void mnuDBCopy_Click(object sender, EventArgs e)
        {
            if (m_lvItemSelected != null)
            {
                string strFileName = (string)m_lvItemSelected.Tag;

                string strDBDir = CFuncGen.GetRegDataString("pathdatadb", string.Empty);
                DateTime dtNow = DateTime.Now;
                string strFilePathOrg = Path.Combine(strDBDir, strFileName);
                string strFilePathCopy = Path.Combine(strDBDir, Path.GetFileNameWithoutExtension(strFileName) + "_" + dtNow.ToString("yyyyMMdd-HHmmss") + Path.GetExtension(strFileName));

                if (File.Exists(strFilePathOrg))
                {
                    try
                    {
                        File.Copy(strFilePathOrg, strFilePathCopy);
                        SetDBFileList();
                    }
                    catch (Exception ex)
                    {
                        CFuncGen.d("mnuDBCopy_Click", ex.ToString());
                        MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region 後始末
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region フォームデザイナ
        /// <summary>
        /// lvDB's columns are added in the order columnHeader1, columnHeader3, columnHeader2, so
        /// sub-item indexes follow that display order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CFrmDBSelect));
            this.lvDB = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.label1 = new Label();
            this.btnCancel = new Button();
            this.btnDBNew = new Button();
            this.btnDBSelect = new Button();
            this.btnDBSelectOther = new Button();
            this.openFDlg = new OpenFileDialog();
            this.contMnuRight = new ContextMenuStrip(this.components);
            this.mnuItemFileNameEdit = new ToolStripMenuItem();
            this.mnuItemDel = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnuDBCopy = new ToolStripMenuItem();
            this.label2 = new Label();
            this.btnBrowse = new Button();
            this.txtDBDir = new TextBox();
            this.fldBrowsDlg = new FolderBrowserDialog();
            this.btnHelp = new Button();
            this.groupBox1 = new GroupBox();
            this.toolTip1 = new ToolTip(this.components);
            this.contMnuRight.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // lvDB
            resources.ApplyResources(this.lvDB, "lvDB");
            this.lvDB.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader3,
                this.columnHeader2});
            this.lvDB.FullRowSelect = true;
            this.lvDB.GridLines = true;
            this.lvDB.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvDB.HideSelection = false;
            this.lvDB.LabelEdit = true;
            this.lvDB.MultiSelect = false;
            this.lvDB.Name = "lvDB";
            this.lvDB.UseCompatibleStateImageBehavior = false;
            this.lvDB.View = View.Details;
            this.lvDB.AfterLabelEdit += new LabelEditEventHandler(this.lvDB_AfterLabelEdit);
            this.lvDB.BeforeLabelEdit += new LabelEditEventHandler(this.lvDB_BeforeLabelEdit);
            this.lvDB.SelectedIndexChanged += new EventHandler(this.lvDB_SelectedIndexChanged);
            this.lvDB.KeyUp += new KeyEventHandler(this.lvDB_KeyUp);
            this.lvDB.MouseDoubleClick += new MouseEventHandler(this.lvDB_MouseDoubleClick);
            this.lvDB.MouseUp += new MouseEventHandler(this.lvDB_MouseUp);
            // columnHeader1
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // columnHeader3
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // columnHeader2
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // btnCancel
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // btnDBNew
            resources.ApplyResources(this.btnDBNew, "btnDBNew");
            this.btnDBNew.BackColor = Color.PaleVioletRed;
            this.btnDBNew.Name = "btnDBNew";
            this.toolTip1.SetToolTip(this.btnDBNew, resources.GetString("btnDBNew.ToolTip"));
            this.btnDBNew.UseVisualStyleBackColor = false;
            this.btnDBNew.Click += new EventHandler(this.btnDBNew_Click);
            // btnDBSelect
            resources.ApplyResources(this.btnDBSelect, "btnDBSelect");
            this.btnDBSelect.DialogResult = DialogResult.OK;
            this.btnDBSelect.Name = "btnDBSelect";
            this.toolTip1.SetToolTip(this.btnDBSelect, resources.GetString("btnDBSelect.ToolTip"));
            this.btnDBSelect.UseVisualStyleBackColor = true;
            this.btnDBSelect.Click += new EventHandler(this.btnDBSelect_Click);
            // btnDBSelectOther
            resources.ApplyResources(this.btnDBSelectOther, "btnDBSelectOther");
            this.btnDBSelectOther.Name = "btnDBSelectOther";
            this.btnDBSelectOther.UseVisualStyleBackColor = true;
            this.btnDBSelectOther.Click += new EventHandler(this.btnDBSelectOther_Click);
            // openFDlg
            this.openFDlg.FileName = "openFileDialog1";
            // contMnuRight
            this.contMnuRight.Items.AddRange(new ToolStripItem[] {
                this.mnuItemFileNameEdit,
                this.mnuItemDel,
                this.toolStripSeparator1,
                this.mnuDBCopy});
            this.contMnuRight.Name = "contMnuRight";
            resources.ApplyResources(this.contMnuRight, "contMnuRight");
            // mnuItemFileNameEdit
            this.mnuItemFileNameEdit.Name = "mnuItemFileNameEdit";
            resources.ApplyResources(this.mnuItemFileNameEdit, "mnuItemFileNameEdit");
            this.mnuItemFileNameEdit.Click += new EventHandler(this.mnuItemFileNameEdit_Click);
            // mnuItemDel
            this.mnuItemDel.Name = "mnuItemDel";
            resources.ApplyResources(this.mnuItemDel, "mnuItemDel");
            this.mnuItemDel.Click += new EventHandler(this.mnuItemDel_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // mnuDBCopy
            this.mnuDBCopy.Name = "mnuDBCopy";
            resources.ApplyResources(this.mnuDBCopy, "mnuDBCopy");
            this.mnuDBCopy.Click += new EventHandler(this.mnuDBCopy_Click);
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.Maroon;
            this.label2.Name = "label2";
            // btnBrowse
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // txtDBDir
            resources.ApplyResources(this.txtDBDir, "txtDBDir");
            this.txtDBDir.Name = "txtDBDir";
            this.txtDBDir.ReadOnly = true;
            // btnHelp
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // groupBox1
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.txtDBDir);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // CFrmDBSelect
            this.AcceptButton = this.btnDBSelect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.AliceBlue;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnDBSelectOther);
            this.Controls.Add(this.btnDBSelect);
            this.Controls.Add(this.btnDBNew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvDB);
            this.Name = "CFrmDBSelect";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.CFrmDBSelect_Load);
            this.contMnuRight.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
