/*
 * Edits the text of one 违章事实 row. Load copies the row's text into the box, and 确定 writes it back
 * and sends the table's pending changes to SaveFacts. FormClosed rolls the row back unless that
 * save answered "OK".
 */
namespace SysConfigApp
{
    using BLL;
    using BLL.WebService.SysConfig;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the text of one 违法事实 and saves the table's changes through the web service.
    /// </summary>
    public class FrmEditFact : Form
    {
        /// <summary>
        /// Must be set before the form loads. Unless 确定 saves it, the row's edit is dropped on
        /// close, which also removes a row that was just added.
        /// </summary>
        public 违章事实Row dr;
        private Label label1;
        private TextBox txt违章事实;
        private Button btnOK;
        private Button btnCancel;

        public FrmEditFact()
        {
            this.InitializeComponent();
        }

        private void FrmEditFact_Load(object sender, EventArgs e)
        {
            this.txt违章事实.Text = this.dr.违章事实;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.dr.违章事实 = this.txt违章事实.Text;
            // GetChanges sends every pending added, modified or deleted row of the table, not only
            // dr. It comes back typed because TypedTable.CreateInstance keeps copies typed.
            string str = SysConfigInfo._BnsSysConfig.SaveFacts(this.dr.Table.GetChanges() as 违章事实DataTable);
            if (str != "OK")
            {
                MessageBox.Show("保存失败！错误原因：" + str, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // AcceptChanges runs only after the server answers "OK". The sent rows then become
                // Unchanged, so a later GetChanges does not resend them, and the rollback in
                // FormClosed is skipped.
                this.dr.Table.AcceptChanges();
                base.DialogResult = DialogResult.OK;
            }
        }

        private void FrmEditFact_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (base.DialogResult != DialogResult.OK)
            {
                // This runs on 取消, on a failed save and on any other close, restoring dr's
                // original values.
                this.dr.RejectChanges();
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txt违章事实 = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "违法事实：";
            this.txt违章事实.Location = new Point(12, 32);
            this.txt违章事实.Multiline = true;
            this.txt违章事实.Name = "txt违章事实";
            this.txt违章事实.Size = new Size(460, 80);
            this.txt违章事实.TabIndex = 0;
            this.btnOK.Location = new Point(316, 122);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(397, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(484, 159);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.txt违章事实);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmEditFact";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "编辑违法事实";
            base.Load += new EventHandler(this.FrmEditFact_Load);
            base.FormClosed += new FormClosedEventHandler(this.FrmEditFact_FormClosed);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
