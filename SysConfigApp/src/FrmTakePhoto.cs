/*
 * Shows the document camera's preview and captures one JPEG. The constructor opens the camera and
 * throws when no device has the expected name, when 1024*768 is missing or when the open fails. 拍照
 * writes a time-named file to the temp folder and sets DialogResult.OK, and FormClosed always
 * closes the camera.
 */
namespace SysConfigApp
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Takes one photo with the document camera. The camera opens when the form is made, which
    /// throws where none opens; after DialogResult.OK, ImgPath names the JPEG file taken.
    /// </summary>
    public class FrmTakePhoto : Form
    {
        public string ImgPath;
        private AxCam_OcxLib.AxCam_Ocx axCam_Ocx1;
        private Button btn拍照;
        private Button btnCancel;

        public FrmTakePhoto()
        {
            InitializeComponent();
            OpenCamera();
        }

        /// <summary>
        /// Opens the camera with the calls ucRecognizeCerts.InitControls makes: the first
        /// "USB Camera\n", its format (yuyv where supported), 1024*768, JPEG output.
        /// </summary>
        private void OpenCamera()
        {
            int camID = 0, f = 0, r = 0, devCount = axCam_Ocx1.GetDevCount();
            while (camID < devCount && axCam_Ocx1.GetDevFriendName(camID) != "USB Camera\n") camID++;
            if (camID == devCount) throw new Exception("本机未连接专用速拍仪");
            for (int i = 0, formatCount = axCam_Ocx1.GetFormatCount(camID); i < formatCount; i++) f += axCam_Ocx1.GetFormatNumber(i);
            // f is the sum of the reported format numbers. For example, formats 1 and 2 give f=3,
            // so openFormat=1 and supportFormat=1. If only format 2 is reported, f=2, so
            // openFormat=0 and supportFormat=2.
            int openFormat = f == 1 || f == 3 ? 1 : 0, supportFormat = f == 2 ? 2 : openFormat;
            int count = axCam_Ocx1.GetResolutionCount(camID, supportFormat);
            while (r < count && axCam_Ocx1.GetResolution(r) != "1024*768") r++;
            // The check of r == count runs first, so CAM_Open is not called when 1024*768 was not
            // listed.
            if (r == count || axCam_Ocx1.CAM_Open(camID, openFormat, 1024, 768) != 0) throw new Exception("高拍仪打开失败");
            axCam_Ocx1.SetFileType(1);
            axCam_Ocx1.SetJpgQuanlity(100);
            axCam_Ocx1.SetImageColorMode(0);
            axCam_Ocx1.SetAutoCut(1);
        }

        private void btn拍照_Click(object sender, EventArgs e)
        {
            // The file name has a resolution of one second, taken from the current time.
            ImgPath = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg");
            axCam_Ocx1.CaptureImage(ImgPath);
            DialogResult = DialogResult.OK;
        }

        private void FrmTakePhoto_FormClosed(object sender, FormClosedEventArgs e)
        {
            axCam_Ocx1.CAM_Close();
        }

        private void InitializeComponent()
        {
            this.axCam_Ocx1 = new AxCam_OcxLib.AxCam_Ocx();
            this.btn拍照 = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.axCam_Ocx1.Location = new Point(12, 12);
            this.axCam_Ocx1.Name = "axCam_Ocx1";
            this.axCam_Ocx1.Size = new Size(522, 392);
            this.btn拍照.Location = new Point(300, 414);
            this.btn拍照.Name = "btn拍照";
            this.btn拍照.Size = new Size(133, 40);
            this.btn拍照.Text = "拍照";
            this.btn拍照.Click += new EventHandler(this.btn拍照_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(441, 414);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(93, 40);
            this.btnCancel.Text = "取消";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(546, 466);
            this.Controls.Add(this.axCam_Ocx1);
            this.Controls.Add(this.btn拍照);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTakePhoto";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "速拍仪拍照";
            this.FormClosed += new FormClosedEventHandler(this.FrmTakePhoto_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
