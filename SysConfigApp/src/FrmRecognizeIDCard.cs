/*
 * Lets the user photograph or pick an ID card image, sends its path to RecognizeCerts, and shows
 * the returned fields as labels laid over a card background picture. Both image sources set
 * picPhoto.ImageLocation and then call Recognize, which first checks the organ's OCR expiry date
 * and keys. The result is kept in Cert, and the OK button requires it before closing with
 * DialogResult.OK, so a caller reads Cert after ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace SysConfigApp
{
    public partial class FrmRecognizeIDCard : Form
    {
        RecognizeCerts rec = new RecognizeCerts();
        /// <summary>
        /// Set only by Recognize and reset to null when recognition fails, so a failed retry cannot
        /// be confirmed with an earlier result.
        /// </summary>
        public CertOfIDCard Cert = null;

        public FrmRecognizeIDCard()
        {
            InitializeComponent();
        }

        private void FrmRecognizeIDCard_Load(object sender, EventArgs e)
        {
            // Making the labels children of pictureBox1 lets their transparent background show the
            // card image rather than the group box.
            lbl姓名.Parent = pictureBox1; lbl性别.Parent = pictureBox1; lbl民族.Parent = pictureBox1;
            lbl出生日期_年.Parent = pictureBox1; lbl出生日期_月.Parent = pictureBox1; lbl出生日期_日.Parent = pictureBox1;
            lbl住址.Parent = pictureBox1; lbl身份证号码.Parent = pictureBox1;
            // Designer positions are relative to groupBox3, so the picture box's offset (18, 31)
            // is subtracted; lbl姓名 moves from (93, 88) to (75, 57) and stays over the same spot.
            lbl姓名.Left -= pictureBox1.Left; lbl姓名.Top -= pictureBox1.Top;
            lbl性别.Left -= pictureBox1.Left; lbl性别.Top -= pictureBox1.Top;
            lbl民族.Left -= pictureBox1.Left; lbl民族.Top -= pictureBox1.Top;
            lbl出生日期_年.Left -= pictureBox1.Left; lbl出生日期_年.Top -= pictureBox1.Top;
            lbl出生日期_月.Left -= pictureBox1.Left; lbl出生日期_月.Top -= pictureBox1.Top;
            lbl出生日期_日.Left -= pictureBox1.Left; lbl出生日期_日.Top -= pictureBox1.Top;
            lbl住址.Left -= pictureBox1.Left; lbl住址.Top -= pictureBox1.Top;
            lbl身份证号码.Left -= pictureBox1.Left; lbl身份证号码.Top -= pictureBox1.Top;
        }

        private void btn拍照_Click(object sender, EventArgs e)
        {
            // Any exception from opening or using the camera form is reported as the special
            // capture device being missing.
            try
            {
                using (FrmTakePhoto frm = new FrmTakePhoto())
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        picPhoto.ImageLocation = frm.ImgPath;
                        Recognize();
                    }
                }
            }
            catch
            {
                MessageBox.Show("本功能需配备专用速拍仪才能正常使用，请联系系统技术支持单位！",
                    "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btn上传_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            picPhoto.ImageLocation = openFileDialog1.FileName;
            Recognize();
        }

        private void Recognize()
        {
            // The comparison is strict, so an expiry date equal to today still passes.
            if (BLL.SysConfigInfo.CurrentEnforceOrgan.OCR有效期 < DateTime.Today)
            {
                MessageBox.Show("您单位的增值服务已过期，请联系软件开发单位！", "出错提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrWhiteSpace(BLL.SysConfigInfo.CurrentEnforceOrgan.APIKEY) ||
                string.IsNullOrWhiteSpace(BLL.SysConfigInfo.CurrentEnforceOrgan.SECRETKEY))
            {
                MessageBox.Show("您单位的OCR服务密钥尚未设置，请联系软件开发单位！", "出错提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Reached only if ImageLocation is blank, for example when the capture form returned
            // an empty path.
            if (string.IsNullOrWhiteSpace(picPhoto.ImageLocation))
            {
                MessageBox.Show("请先使用高拍仪拍摄证件照片，或者直接从本机电脑选择证件照片文件，然后再进行识别！", "出错提示",
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // RecognizeIDCard receives the file path held in ImageLocation, not the loaded
                // image.
                Cert = rec.RecognizeIDCard(picPhoto.ImageLocation);
                lbl姓名.Text = Cert.姓名; lbl性别.Text = Cert.性别; lbl民族.Text = Cert.民族;
                lbl出生日期_年.Text = Cert.出生日期.Year.ToString();
                lbl出生日期_月.Text = Cert.出生日期.Month.ToString();
                lbl出生日期_日.Text = Cert.出生日期.Day.ToString();
                lbl住址.Text = Cert.住址; lbl身份证号码.Text = Cert.身份证号;
            }
            catch(Exception ex)
            {
                Cert = null;
                MessageBox.Show("身份证识别失败，请重试！"+ ex.Message, "出错提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Cert == null)
            {
                MessageBox.Show("没有识别结果！", "出错提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult closes the modal form and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
