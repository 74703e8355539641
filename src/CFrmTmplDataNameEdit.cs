/*
 * Name-entry dialog: the caller seeds the text box with SetCatNameNew, shows the form and reads
 * the entry back with GetCatNameNew. OK refuses empty text. Every intentional close first sets
 * m_bOK, and the FormClosing handler cancels any close made while that flag is still false.
 */
using IDListMgr.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IDListMgr
{
	public class CFrmTmplDataNameEdit : Form
	{
		/// <summary>
		/// Starts false. FormClosing sets e.Cancel to its negation, so a close is blocked unless a
		/// button handler or a user-initiated close has set it.
		/// </summary>
		private bool m_bOK = false;

		private IContainer components = null;

		private Button btnOK;

		private Label label1;

		private TextBox txtCatName;

		private Button btnCancel;

		public CFrmTmplDataNameEdit()
		{
			this.InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.txtCatName.Text.Length < 1)
			{
				MessageBox.Show(Resources.Msg_Error_Value_Enter_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				base.DialogResult = DialogResult.OK;
				this.m_bOK = true;
				base.Close();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.m_bOK = true;
			base.Close();
		}

		private void CFrmTmplDataNameEdit_Load(object sender, EventArgs e)
		{
		}

		public string GetCatNameNew()
		{
			return this.txtCatName.Text;
		}

		public void SetCatNameNew(string strName)
		{
			this.txtCatName.Text = strName;
		}

		private void CFrmTmplDataNameEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (sender.GetType() == typeof(CFrmTmplDataNameEdit) && e.CloseReason == CloseReason.UserClosing)
			{
				this.m_bOK = true;
			}
			e.Cancel = !this.m_bOK;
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CFrmTmplDataNameEdit));
			this.btnOK = new Button();
			this.label1 = new Label();
			this.txtCatName = new TextBox();
			this.btnCancel = new Button();
			base.SuspendLayout();
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.txtCatName, "txtCatName");
			this.txtCatName.Name = "txtCatName";
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			base.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.txtCatName);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "CFrmTmplDataNameEdit";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.FormClosing += new FormClosingEventHandler(this.CFrmTmplDataNameEdit_FormClosing);
			base.Load += new EventHandler(this.CFrmTmplDataNameEdit_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
