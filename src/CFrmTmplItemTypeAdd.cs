/*
 * Dialog that builds a new template item or edits an existing one in place. The constructor taking
 * only CAppDataAll sets add mode. The one that also takes a CTmplItem leaves m_bNew false, so Load
 * copies that item's fields into the controls and relabels the button and title. The type combo
 * lists the template manager's insert types in list order, and on save its selected index is
 * mapped back to a type ID by position. Closing is gated by m_bOK, which FormClosing reads to
 * cancel a close while it is false. The caller takes the result from GetTmplItemSelected.
 */
using IDListMgr.ClsGen;
using IDListMgr.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IDListMgr
{
	public class CFrmTmplItemTypeAdd : Form
	{
		private CAppDataAll m_AppDataAll;

		private CTmplItem m_TmplItem;

		private CTmplDataCore m_TmplItemMgr;

		private bool m_bNew;

		private bool m_bOK = false;

		private IContainer components = null;

		private Label label1;

		private ComboBox cmbTmplTypeInsert;

		private TextBox txtTmplName;

		private Button btnCancel;

		private Label label2;

		private Label label3;

		private TextBox txtTmplData;

		private Button btnTmplAdd;

		private CheckBox chkNoEditName;

		private GroupBox groupBox1;

		private CheckBox chkNoEditItemType;

		private CheckBox chkNoEditData;

		private CheckBox chkNoDel;

		private CheckBox chkAddClipB;

		private NumericUpDown numUDMaxLength;

		private Label label4;

		private Label label5;

		private NumericUpDown numUDSort;

		public CFrmTmplItemTypeAdd()
		{
			this.InitializeComponent();
		}

		public CFrmTmplItemTypeAdd(CAppDataAll AppDataAll)
		{
			this.InitializeComponent();
			this.m_AppDataAll = AppDataAll;
			this.m_TmplItemMgr = this.m_AppDataAll.GetTmplMgr().getTmplItemMgr();
			this.m_bNew = true;
		}

		public CFrmTmplItemTypeAdd(CAppDataAll AppDataAll, CTmplItem TmplItem)
		{
			this.InitializeComponent();
			this.m_AppDataAll = AppDataAll;
			this.m_TmplItemMgr = this.m_AppDataAll.GetTmplMgr().getTmplItemMgr();
			this.m_TmplItem = TmplItem;
		}

		private void CFrmTmplItemTypeAdd_Load(object sender, EventArgs e)
		{
			foreach (CTmplItemTypeInsert TmplItemTypeInsert in this.m_AppDataAll.GetTmplMgr().GetTmplItemTypeInsertList())
			{
				this.cmbTmplTypeInsert.Items.Add(TmplItemTypeInsert.getName());
			}
			// Defaults to the first type; an empty type list makes this assignment throw.
			this.cmbTmplTypeInsert.SelectedIndex = 0;
			if (!this.m_bNew)
			{
				this.txtTmplName.Text = this.m_TmplItem.getName();
				this.txtTmplData.Text = this.m_TmplItem.getData();
				this.cmbTmplTypeInsert.SelectedIndex = this.m_AppDataAll.GetTmplMgr().GetTmplItemTypeInsertIndex(this.m_TmplItem.getItemType());
				this.chkNoEditName.Checked = this.m_TmplItem.isNoEditName();
				this.chkNoEditData.Checked = this.m_TmplItem.isNoEditData();
				this.chkNoEditItemType.Checked = this.m_TmplItem.isNoEditItemType();
				this.chkNoDel.Checked = this.m_TmplItem.isNoDel();
				this.chkAddClipB.Checked = this.m_TmplItem.isAddClipB();
				// The spinner allows 0 to 32767, so a stored sort number outside that range throws
				// here.
				this.numUDSort.Value = this.m_TmplItem.getSortNo();
				this.btnTmplAdd.Text = Resources.Title_Change;
				this.Text = Resources.Title_Tmpl_Item_Change;
			}
		}

		private void btnTmplAdd_Click(object sender, EventArgs e)
		{
			if (this.m_bNew)
			{
				// In add mode each click builds a fresh item, replacing any item from an earlier
				// click.
				this.m_TmplItem = new CTmplItem();
			}
			string strName = this.txtTmplName.Text;
			// Clearing m_bOK makes FormClosing cancel the close started by the button's OK
			// DialogResult, unless that close counts as user closing.
			if (strName.Length < 1)
			{
				MessageBox.Show(Resources.Msg_Error_TmplItem_Name_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.m_bOK = false;
				return;
			}
			// Index i in the combo is entry i of the same list that Load iterated.
			CTmplItemTypeInsert tmplItemTypeInsert = this.m_AppDataAll.GetTmplMgr().GetTmplItemTypeInsertByIndex(this.cmbTmplTypeInsert.SelectedIndex);
			this.m_TmplItem.setItemType(tmplItemTypeInsert.getID());
			this.m_TmplItem.setName(strName);
			this.m_TmplItem.setData(this.txtTmplData.Text);
			this.m_TmplItem.setNoEditName(this.chkNoEditName.Checked);
			this.m_TmplItem.setNoEditData(this.chkNoEditData.Checked);
			this.m_TmplItem.setNoEditItemType(this.chkNoEditItemType.Checked);
			this.m_TmplItem.setNoDel(this.chkNoDel.Checked);
			this.m_TmplItem.setAddClipB(this.chkAddClipB.Checked);
			this.m_TmplItem.setSortNo((int)this.numUDSort.Value);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.m_bOK = true;
		}

		/// <summary>
		/// Null in add mode until the add button is clicked. In edit mode it is the object passed
		/// to the constructor, changed in place.
		/// </summary>
		public CTmplItem GetTmplItemSelected()
		{
			return this.m_TmplItem;
		}

		private void CFrmTmplItemTypeAdd_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (sender.GetType() == typeof(CFrmTmplItemTypeAdd) && e.CloseReason == CloseReason.UserClosing)
			{
				this.m_bOK = true;
			}
			e.Cancel = !this.m_bOK;
		}

		private void txtTmplName_TextChanged(object sender, EventArgs e)
		{
			// A non-empty name enables the add button and allows closing. Emptying the name
			// disables the button but leaves m_bOK as it was.
			if (this.txtTmplName.Text.Length > 0)
			{
				this.btnTmplAdd.Enabled = true;
				this.m_bOK = true;
				return;
			}
			this.btnTmplAdd.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.cmbTmplTypeInsert = new ComboBox();
			this.txtTmplName = new TextBox();
			this.btnCancel = new Button();
			this.label2 = new Label();
			this.label3 = new Label();
			this.txtTmplData = new TextBox();
			this.btnTmplAdd = new Button();
			this.chkNoEditName = new CheckBox();
			this.groupBox1 = new GroupBox();
			this.chkNoEditItemType = new CheckBox();
			this.chkNoEditData = new CheckBox();
			this.chkNoDel = new CheckBox();
			this.chkAddClipB = new CheckBox();
			this.numUDMaxLength = new NumericUpDown();
			this.label4 = new Label();
			this.label5 = new Label();
			this.numUDSort = new NumericUpDown();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.numUDMaxLength).BeginInit();
			((ISupportInitialize)this.numUDSort).BeginInit();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "種別";
			this.cmbTmplTypeInsert.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbTmplTypeInsert.FormattingEnabled = true;
			this.cmbTmplTypeInsert.Location = new System.Drawing.Point(14, 24);
			this.cmbTmplTypeInsert.Name = "cmbTmplTypeInsert";
			this.cmbTmplTypeInsert.Size = new System.Drawing.Size(457, 20);
			this.cmbTmplTypeInsert.TabIndex = 3;
			this.txtTmplName.Location = new System.Drawing.Point(12, 62);
			this.txtTmplName.Name = "txtTmplName";
			this.txtTmplName.Size = new System.Drawing.Size(459, 19);
			this.txtTmplName.TabIndex = 5;
			this.txtTmplName.TextChanged += new EventHandler(this.txtTmplName_TextChanged);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(396, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.label2.Location = new System.Drawing.Point(12, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "項目名";
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.label3.Location = new System.Drawing.Point(12, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(103, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "デフォルト値(任意)";
			this.txtTmplData.Location = new System.Drawing.Point(12, 99);
			this.txtTmplData.Name = "txtTmplData";
			this.txtTmplData.Size = new System.Drawing.Size(459, 19);
			this.txtTmplData.TabIndex = 7;
			this.btnTmplAdd.DialogResult = DialogResult.OK;
			this.btnTmplAdd.Enabled = false;
			this.btnTmplAdd.Location = new System.Drawing.Point(315, 192);
			this.btnTmplAdd.Name = "btnTmplAdd";
			this.btnTmplAdd.Size = new System.Drawing.Size(75, 23);
			this.btnTmplAdd.TabIndex = 0;
			this.btnTmplAdd.Text = "追加";
			this.btnTmplAdd.UseVisualStyleBackColor = true;
			this.btnTmplAdd.Click += new EventHandler(this.btnTmplAdd_Click);
			this.chkNoEditName.AutoSize = true;
			this.chkNoEditName.Location = new System.Drawing.Point(6, 18);
			this.chkNoEditName.Name = "chkNoEditName";
			this.chkNoEditName.Size = new System.Drawing.Size(63, 16);
			this.chkNoEditName.TabIndex = 0;
			this.chkNoEditName.Text = "項目名";
			this.chkNoEditName.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.chkNoEditItemType);
			this.groupBox1.Controls.Add(this.chkNoEditData);
			this.groupBox1.Controls.Add(this.chkNoEditName);
			this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.groupBox1.Location = new System.Drawing.Point(14, 124);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(165, 45);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "変更禁止";
			this.chkNoEditItemType.AutoSize = true;
			this.chkNoEditItemType.Location = new System.Drawing.Point(114, 18);
			this.chkNoEditItemType.Name = "chkNoEditItemType";
			this.chkNoEditItemType.Size = new System.Drawing.Size(50, 16);
			this.chkNoEditItemType.TabIndex = 2;
			this.chkNoEditItemType.Text = "種別";
			this.chkNoEditItemType.UseVisualStyleBackColor = true;
			this.chkNoEditData.AutoSize = true;
			this.chkNoEditData.Location = new System.Drawing.Point(72, 18);
			this.chkNoEditData.Name = "chkNoEditData";
			this.chkNoEditData.Size = new System.Drawing.Size(37, 16);
			this.chkNoEditData.TabIndex = 1;
			this.chkNoEditData.Text = "値";
			this.chkNoEditData.UseVisualStyleBackColor = true;
			this.chkNoDel.AutoSize = true;
			this.chkNoDel.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.chkNoDel.Location = new System.Drawing.Point(195, 142);
			this.chkNoDel.Name = "chkNoDel";
			this.chkNoDel.Size = new System.Drawing.Size(76, 16);
			this.chkNoDel.TabIndex = 9;
			this.chkNoDel.Text = "削除禁止";
			this.chkNoDel.UseVisualStyleBackColor = true;
			this.chkAddClipB.AutoSize = true;
			this.chkAddClipB.Enabled = false;
			this.chkAddClipB.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.chkAddClipB.Location = new System.Drawing.Point(278, 142);
			this.chkAddClipB.Name = "chkAddClipB";
			this.chkAddClipB.Size = new System.Drawing.Size(139, 16);
			this.chkAddClipB.TabIndex = 10;
			this.chkAddClipB.Text = "クリップボードへの追加";
			this.chkAddClipB.UseVisualStyleBackColor = true;
			this.numUDMaxLength.Enabled = false;
			this.numUDMaxLength.Location = new System.Drawing.Point(129, 174);
			this.numUDMaxLength.Maximum = new decimal(new int[]
			{
				32767,
				0,
				0,
				0
			});
			this.numUDMaxLength.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numUDMaxLength.Name = "numUDMaxLength";
			this.numUDMaxLength.Size = new System.Drawing.Size(48, 19);
			this.numUDMaxLength.TabIndex = 12;
			this.numUDMaxLength.TextAlign = HorizontalAlignment.Right;
			this.numUDMaxLength.Value = new decimal(new int[]
			{
				255,
				0,
				0,
				0
			});
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.label4.Location = new System.Drawing.Point(15, 177);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(109, 12);
			this.label4.TabIndex = 11;
			this.label4.Text = "入力可能文字列長";
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.label5.Location = new System.Drawing.Point(184, 177);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(54, 12);
			this.label5.TabIndex = 13;
			this.label5.Text = "並替え順";
			this.numUDSort.Enabled = false;
			this.numUDSort.Location = new System.Drawing.Point(240, 174);
			this.numUDSort.Maximum = new decimal(new int[]
			{
				32767,
				0,
				0,
				0
			});
			this.numUDSort.Name = "numUDSort";
			this.numUDSort.Size = new System.Drawing.Size(48, 19);
			this.numUDSort.TabIndex = 14;
			this.numUDSort.TextAlign = HorizontalAlignment.Right;
			this.numUDSort.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.AliceBlue;
			base.ClientSize = new System.Drawing.Size(479, 224);
			base.Controls.Add(this.numUDSort);
			base.Controls.Add(this.numUDMaxLength);
			base.Controls.Add(this.chkAddClipB);
			base.Controls.Add(this.chkNoDel);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.btnTmplAdd);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.txtTmplData);
			base.Controls.Add(this.txtTmplName);
			base.Controls.Add(this.cmbTmplTypeInsert);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Name = "CFrmTmplItemTypeAdd";
			base.ShowIcon = false;
			this.Text = "テンプレート項目追加";
			base.FormClosing += new FormClosingEventHandler(this.CFrmTmplItemTypeAdd_FormClosing);
			base.Load += new EventHandler(this.CFrmTmplItemTypeAdd_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)this.numUDMaxLength).EndInit();
			((ISupportInitialize)this.numUDSort).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
