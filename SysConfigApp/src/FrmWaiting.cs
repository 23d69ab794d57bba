/*
 * A fixed, top-most wait dialog without a control box or taskbar entry. The caller updates
 * Message, which writes straight into the second label, and closes the form itself.
 */
namespace SysConfigApp
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The small wait window shown while a file uploads; Message is the progress text, e.g. "(25%)".
    /// </summary>
    public class FrmWaiting : Form
    {
        private Label label1;
        private Label lblMessage;

        public FrmWaiting()
        {
            InitializeComponent();
        }

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lblMessage = new Label();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "正在上传，请稍候……";
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new Point(20, 45);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "";
            this.ClientSize = new Size(240, 80);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmWaiting";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "请稍候";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
