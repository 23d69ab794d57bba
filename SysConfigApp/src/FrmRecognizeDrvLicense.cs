/*
 * Gets a driving-licence image either from a capture dialog or from a file on disk, puts its path
 * in picPhoto.ImageLocation, and has Recognize pass that path to rec.RecognizeDrvLicense. The
 * returned fields are written into labels laid over the sample licence picture in pictureBox1.
 * Before calling the service, Recognize checks the organisation's OCR expiry date and API keys.
 * Cert holds the most recent successful result and is public, so it can be read after the dialog
 * closes with OK, which btnOK only allows while Cert is non-null.
 */
using System;
using System.Windows.Forms;

namespace SysConfigApp
{
    public partial class FrmRecognizeDrvLicense : Form
    {
        /// <summary>
        /// One recognizer instance is reused for every recognition this form performs.
        /// </summary>
        private RecognizeCerts rec = new RecognizeCerts();
        /// <summary>
        /// Null until a recognition succeeds, and set back to null when one fails, so a stale
        /// result cannot be confirmed after a failed attempt.
        /// </summary>
        public CertOfDrvLicense Cert = null;

        public FrmRecognizeDrvLicense()
        {
            InitializeComponent();
        }

        private void FrmRecognizeDrvLicense_Load(object sender, EventArgs e)
        {
            // Reparenting the labels makes their transparent BackColor show the licence picture
            // instead of groupBox3.
            lbl驾驶证号码.Parent = pictureBox1;
            lbl姓名.Parent = pictureBox1;
            lbl性别.Parent = pictureBox1;
            lbl国籍.Parent = pictureBox1;
            lbl住址.Parent = pictureBox1;
            lbl出生日期.Parent = pictureBox1;
            lbl初次领证日期.Parent = pictureBox1;
            lbl准驾车型.Parent = pictureBox1;
            lbl有效起始日期.Parent = pictureBox1;
            lbl有效期限.Parent = pictureBox1;
            // The designer positions are relative to groupBox3, so pictureBox1's offset (18, 31)
            // is subtracted to keep each label in the same place on screen; for example, lbl姓名
            // moves from (73, 111) to (55, 80).
            lbl驾驶证号码.Left -= pictureBox1.Left;
            lbl驾驶证号码.Top -= pictureBox1.Top;
            lbl姓名.Left -= pictureBox1.Left;
            lbl姓名.Top -= pictureBox1.Top;
            lbl性别.Left -= pictureBox1.Left;
            lbl性别.Top -= pictureBox1.Top;
            lbl国籍.Left -= pictureBox1.Left;
            lbl国籍.Top -= pictureBox1.Top;
            lbl住址.Left -= pictureBox1.Left;
            lbl住址.Top -= pictureBox1.Top;
            lbl出生日期.Left -= pictureBox1.Left;
            lbl出生日期.Top -= pictureBox1.Top;
            lbl初次领证日期.Left -= pictureBox1.Left;
            lbl初次领证日期.Top -= pictureBox1.Top;
            lbl准驾车型.Left -= pictureBox1.Left;
            lbl准驾车型.Top -= pictureBox1.Top;
            lbl有效起始日期.Left -= pictureBox1.Left;
            lbl有效起始日期.Top -= pictureBox1.Top;
            lbl有效期限.Left -= pictureBox1.Left;
            lbl有效期限.Top -= pictureBox1.Top;
        }

        private void btn拍照_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception, including one from opening the capture dialog, is reported as a
                // missing capture device.
                using (FrmTakePhoto frm = new FrmTakePhoto())
                {
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        picPhoto.ImageLocation = frm.ImgPath;
                        Recognize();
                    }
                }
            }
            catch
            {
                MessageBox.Show("本功能需配备专用速拍仪才能正常使用，请联系系统技术支持单位！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btn上传_Click(object sender, EventArgs e)
        {
            // Cancelling leaves the current photo and the last result as they were.
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

            picPhoto.ImageLocation = openFileDialog1.FileName;
            Recognize();
        }

        private void Recognize()
        {
            // Only the first failing check shows its message; in those cases Cert keeps whatever
            // value it had before.
            if (BLL.SysConfigInfo.CurrentEnforceOrgan.OCR有效期 < DateTime.Today)
            {
                MessageBox.Show("您单位的增值服务已过期，请联系软件开发单位！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (string.IsNullOrWhiteSpace(BLL.SysConfigInfo.CurrentEnforceOrgan.APIKEY)
                || string.IsNullOrWhiteSpace(BLL.SysConfigInfo.CurrentEnforceOrgan.SECRETKEY))
            {
                MessageBox.Show("您单位的OCR服务密钥尚未设置，请联系软件开发单位！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (string.IsNullOrWhiteSpace(picPhoto.ImageLocation))
            {
                MessageBox.Show("请先使用高拍仪拍摄证件照片，或者直接从本机电脑选择证件照片文件，然后再进行识别！",
                    "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    // Exceptions from the service call or from formatting any field are caught
                    // below, where Cert is cleared.
                    Cert = rec.RecognizeDrvLicense(picPhoto.ImageLocation);

                    lbl姓名.Text = Cert.姓名;
                    lbl性别.Text = Cert.性别;
                    lbl出生日期.Text = Cert.出生日期.ToLongDateString();
                    lbl住址.Text = Cert.住址;
                    lbl驾驶证号码.Text = Cert.证号;
                    lbl国籍.Text = Cert.国籍;
                    lbl准驾车型.Text = Cert.准驾车型;
                    lbl初次领证日期.Text = Cert.初次领证日期.ToLongDateString();
                    // Any version value other than "新版" takes the old-format branch, which shows
                    // the expiry field as text.
                    if (Cert.版本 == "新版")
                    {
                        lbl有效起始日期.Text = Cert.新版有效期限.ToLongDateString();
                        lbl有效期限.Text = Cert.新版至.ToLongDateString();
                    }
                    else
                    {
                        lbl有效起始日期.Text = Cert.旧版有效起始日期.ToLongDateString();
                        lbl有效期限.Text = Cert.旧版有效期限;
                    }
                }
                catch (Exception ex)
                {
                    Cert = null;
                    MessageBox.Show("驾驶证识别失败，请重试！" + ex.Message,
                        "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Guards against closing with OK before a successful recognition.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Cert == null)
            {
                MessageBox.Show("没有识别结果！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
