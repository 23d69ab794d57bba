/*
 * A Windows Forms control that drives a camera ActiveX control, captures a photo to a JPEG file
 * beside the executable, and hands that file to a RecognizeCerts object for ID card, vehicle
 * licence or driving licence recognition, raising an event with the result. InitControls must run
 * first: it creates the recognizer, finds the camera, negotiates format and resolution, opens the
 * device, and only then enables the three buttons and sets CamIsReady. Each button click checks
 * authorisation, captures, recognises and raises its event, and any exception ends in a message
 * box. CamIsReady is shared by TakePhoto and both Dispose methods, so the camera is closed only
 * after a successful open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SysConfigApp
{
    public class ucRecognizeCerts : UserControl
    {
        /// <summary>
        /// Stays null until InitControls runs; the buttons that use it are enabled only at the end
        /// of that method, after it has been created.
        /// </summary>
        RecognizeCerts rec;
        private int SupportFormat; //支持的格式，0为rgb565,1为yuyv,2为mjpeg
        private int OpenFormat; //协商的图片格式，0为rgb565,1为yuyv

        private GroupBox groupBox1;
        private Label lblMessage;
        private AxCam_OcxLib.AxCam_Ocx axCam_Ocx1;
        private Button btn行驶证识别;
        private Button btn身份证识别;
        private Button btn驾驶证识别;
        private IContainer components = null;

        /// <summary>
        /// Every capture overwrites this one file, and recognition reads it straight back, so a
        /// click always works on the latest photo.
        /// </summary>
        string ImgPath;
        bool CamIsReady = false;
        int CamID = 0;
        string strCamDev = "";
        string strResolution = "";

        /// <summary>
        /// 实例化新控件
        /// </summary>
        public ucRecognizeCerts()
        {
            ImgPath = Application.StartupPath + "\\CaptureImg.jpg";
            InitializeComponent();
            CamIsReady = false;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        public void InitControls()
        {
            int CamCount;
            rec = new RecognizeCerts();
            // CamCount is reused below, first for the resolution count and then for the return
            // code of CAM_Open.
            CamCount = axCam_Ocx1.GetDevCount();

            if (CamCount == 0)
            {
                lblMessage.Text = "本机未连接任何速拍仪";
                return;
            }
            else
            {
                //遍历设备查找速拍仪 
                strCamDev = "";
                for (int i = 0; i < CamCount; i++)
                {
                    // The friendly name must match exactly, trailing newline included, and the
                    // first matching device wins.
                    if (axCam_Ocx1.GetDevFriendName(i) == "USB Camera\n")
                    {
                        strCamDev = axCam_Ocx1.GetDevFriendName(i);
                        CamID = i;
                        break;
                    }
                }

                if (strCamDev == "")
                {
                    lblMessage.Text = "本机未连接专用速拍仪";
                    return;
                }

                int f = 0;
                int FormatcodeCount;

                //查看支持的图像格式，1=yuyv,2=mjpeg,3=yuyv+mjpeg
                FormatcodeCount = axCam_Ocx1.GetFormatCount(CamID);
                for (int i = 0; i < FormatcodeCount; i++)
                {
                    // The format codes are summed, so 1 and 2 together give 3. For example, a
                    // camera reporting only code 2 gives f = 2, which opens with format 0 and
                    // lists resolutions for format 2. Any other sum matches no case and leaves
                    // both fields as they were.
                    f += axCam_Ocx1.GetFormatNumber(i);
                }
                switch (f)
                {
                    case 1: //只支持yuyv 
                        {
                            OpenFormat = 1;
                            SupportFormat = 1;
                        } break;
                    case 2: //只支持mjpeg   
                        {
                            OpenFormat = 0;
                            SupportFormat = 2;
                        } break;
                    case 3: //二者皆支持
                        {
                            OpenFormat = 1;
                            SupportFormat = 1;
                        } break;
                }

                //当前焦距分辨率在速拍仪支持的范围内 
                strResolution = "";
                // Resolutions are listed for SupportFormat, not OpenFormat, so an MJPEG-only
                // camera is queried with 2 but opened with 0.
                CamCount = axCam_Ocx1.GetResolutionCount(CamID, SupportFormat);
                for (int i = 0; i < CamCount; i++)
                {
                    if (axCam_Ocx1.GetResolution(i) == "1024*768")
                    {
                        strResolution = axCam_Ocx1.GetResolution(i);
                        break;
                    }
                }

                if (strResolution == "")
                {
                    lblMessage.Text = "速拍仪不支持1024*768分辨率";
                    return;
                }


                //打开速拍仪并设置参数 
                int DemandWidth;
                int DemandHeight;

                // For "1024*768", n = 4, so Substring(0, 4) gives "1024" and Substring(5, 3) gives
                // "768".
                int n = strResolution.LastIndexOf("*");
                //切字符串 
                DemandWidth = Convert.ToInt32(strResolution.Substring(0, n));
                DemandHeight = Convert.ToInt32(strResolution.Substring(n + 1, strResolution.Length - (n + 1)));

                //打开速拍仪 
                CamCount = axCam_Ocx1.CAM_Open(CamID, OpenFormat, DemandWidth, DemandHeight);
                // A return of 0 is treated as success. Any other value leaves the buttons disabled
                // and CamIsReady false.
                if (CamCount == 0)
                {
                    axCam_Ocx1.SetFileType(1);
                    axCam_Ocx1.SetJpgQuanlity(100);
                    axCam_Ocx1.SetImageColorMode(0);
                    axCam_Ocx1.SetAutoCut(1);

                    lblMessage.Text = "高拍仪打开成功";
                    // These lines are the only place the buttons are enabled, so clicks cannot
                    // arrive before the camera is open.
                    btn驾驶证识别.Enabled = true;
                    btn行驶证识别.Enabled = true;
                    btn身份证识别.Enabled = true;

                    CamIsReady = true;
                }
                else
                {
                    lblMessage.Text = "高拍仪打开失败";
                    MessageBox.Show("高拍仪打开失败！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// 重新释放资源
        /// </summary>
        public new void Dispose()
        {
            // This hides the base Dispose rather than overriding it. Dispose(bool), the path a
            // parent form takes, closes the camera too, unless this has closed it already.
            if (CamIsReady) axCam_Ocx1.CAM_Close();
            CamIsReady = false;
            axCam_Ocx1.Dispose();
        }

        /// <summary>
        /// 检查授权情况
        /// </summary>
        private void CheckAuth()
        {
            // With no current organisation set, both checks are skipped and recognition goes
            // ahead.
            if (BLL.SysConfigInfo.CurrentEnforceOrgan != null)
            {
                if (BLL.SysConfigInfo.CurrentEnforceOrgan.OCR有效期 < DateTime.Today)
                {
                    lblMessage.Text = "您单位的增值服务已过期！";
                    // The label text is reused as the exception message, which the click handler
                    // appends to its own failure prompt.
                    throw new Exception(lblMessage.Text);
                }
                if (string.IsNullOrWhiteSpace(BLL.SysConfigInfo.CurrentEnforceOrgan.APIKEY) || string.IsNullOrWhiteSpace(BLL.SysConfigInfo.CurrentEnforceOrgan.SECRETKEY))
                {
                    lblMessage.Text = "您单位的OCR服务密钥尚未设置！";
                    throw new Exception(lblMessage.Text);
                }
            }
        }

        /// <summary>
        /// 拍照
        /// </summary>
        private void TakePhoto()
        {
            // This guard also covers a camera that has been released by Dispose, which clears
            // CamIsReady.
            if (!CamIsReady)
            {
                lblMessage.Text = "高拍仪未开启，无法拍照";
                throw new Exception(lblMessage.Text);
            }
            axCam_Ocx1.CaptureImage(ImgPath);
        }

        private void btn身份证识别_Click(object sender, EventArgs e)
        {
            try
            {
                CheckAuth();
                TakePhoto();
                // The event is raised without a null check, so the owner must subscribe before
                // clicking. Otherwise the exception lands in the catch below and is reported as a
                // recognition failure.
                UserControlRecognizeIDCard(sender, rec.RecognizeIDCard(ImgPath));
            }
            catch (Exception ex)
            {
                e = null;
                MessageBox.Show("身份证识别失败，请重试！" + ex.Message, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btn行驶证识别_Click(object sender, EventArgs e)
        {
            try
            {
                CheckAuth();
                TakePhoto();
                // Same order as the ID card handler: authorisation first, so an expired or keyless
                // organisation never triggers a capture.
                UserControlRecognizeVclLicense(sender, rec.RecognizeVclLicense(ImgPath));
            }
            catch (Exception ex)
            {
                e = null;
                MessageBox.Show("行驶证识别失败，请重试！" + ex.Message, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btn驾驶证识别_Click(object sender, EventArgs e)
        {
            try
            {
                CheckAuth();
                TakePhoto();
                // CheckAuth, TakePhoto and recognition all throw into the one catch, so the user
                // sees a single failure message whichever step failed.
                UserControlRecognizeDrvLicense(sender, rec.RecognizeDrvLicense(ImgPath));
            }
            catch (Exception ex)
            {
                e = null;
                MessageBox.Show("驾驶证识别失败，请重试！" + ex.Message, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Each delegate carries the recognised certificate object. The sender passed on is the
        /// clicked button, not this control.
        /// </summary>
        public delegate void RecognizeIDCard(object sender, CertOfIDCard e);
        public event RecognizeIDCard UserControlRecognizeIDCard;

        public delegate void RecognizeVclLicense(object sender, CertOfVclLicense e);
        public event RecognizeVclLicense UserControlRecognizeVclLicense;

        public delegate void RecognizeDrvLicense(object sender, CertOfDrvLicense e);
        public event RecognizeDrvLicense UserControlRecognizeDrvLicense;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Closes the camera only if it was opened and not already closed by the public
            // Dispose.
            if (disposing && CamIsReady) axCam_Ocx1.CAM_Close();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All three buttons start disabled, and the camera preview is anchored on
        /// every side so it resizes with the control.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucRecognizeCerts));
            this.groupBox1 = new GroupBox();
            this.btn驾驶证识别 = new Button();
            this.btn行驶证识别 = new Button();
            this.btn身份证识别 = new Button();
            this.lblMessage = new Label();
            this.axCam_Ocx1 = new AxCam_OcxLib.AxCam_Ocx();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.axCam_Ocx1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn驾驶证识别);
            this.groupBox1.Controls.Add(this.btn行驶证识别);
            this.groupBox1.Controls.Add(this.btn身份证识别);
            this.groupBox1.Controls.Add(this.lblMessage);
            this.groupBox1.Controls.Add(this.axCam_Ocx1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(684, 398);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "证件文字识别";
            // 
            // btn驾驶证识别
            // 
            this.btn驾驶证识别.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn驾驶证识别.Enabled = false;
            this.btn驾驶证识别.ForeColor = Color.Maroon;
            this.btn驾驶证识别.Location = new Point(543, 58);
            this.btn驾驶证识别.Margin = new Padding(5);
            this.btn驾驶证识别.Name = "btn驾驶证识别";
            this.btn驾驶证识别.Size = new Size(133, 40);
            this.btn驾驶证识别.TabIndex = 1;
            this.btn驾驶证识别.Text = "驾驶证识别";
            this.btn驾驶证识别.UseVisualStyleBackColor = true;
            this.btn驾驶证识别.Click += new EventHandler(this.btn驾驶证识别_Click);
            // 
            // btn行驶证识别
            // 
            this.btn行驶证识别.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn行驶证识别.Enabled = false;
            this.btn行驶证识别.ForeColor = Color.Maroon;
            this.btn行驶证识别.Location = new Point(543, 109);
            this.btn行驶证识别.Margin = new Padding(5);
            this.btn行驶证识别.Name = "btn行驶证识别";
            this.btn行驶证识别.Size = new Size(133, 40);
            this.btn行驶证识别.TabIndex = 2;
            this.btn行驶证识别.Text = "行驶证识别";
            this.btn行驶证识别.UseVisualStyleBackColor = true;
            this.btn行驶证识别.Click += new EventHandler(this.btn行驶证识别_Click);
            // 
            // btn身份证识别
            // 
            this.btn身份证识别.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn身份证识别.Enabled = false;
            this.btn身份证识别.ForeColor = Color.Maroon;
            this.btn身份证识别.Location = new Point(543, 160);
            this.btn身份证识别.Margin = new Padding(5);
            this.btn身份证识别.Name = "btn身份证识别";
            this.btn身份证识别.Size = new Size(133, 40);
            this.btn身份证识别.TabIndex = 3;
            this.btn身份证识别.Text = "身份证识别";
            this.btn身份证识别.UseVisualStyleBackColor = true;
            this.btn身份证识别.Click += new EventHandler(this.btn身份证识别_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new Point(9, 35);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(37, 21);
            this.lblMessage.TabIndex = 6;
            this.lblMessage.Text = "123";
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // axCam_Ocx1
            // 
            this.axCam_Ocx1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.axCam_Ocx1.Enabled = true;
            this.axCam_Ocx1.Location = new Point(13, 59);
            this.axCam_Ocx1.Name = "axCam_Ocx1";
            this.axCam_Ocx1.OcxState = ((AxHost.State)(resources.GetObject("axCam_Ocx1.OcxState")));
            this.axCam_Ocx1.Size = new Size(522, 333);
            this.axCam_Ocx1.TabIndex = 0;
            // 
            // ucRecognizeCerts
            // 
            this.AutoScaleDimensions = new SizeF(10F, 21F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(5);
            this.Name = "ucRecognizeCerts";
            this.Size = new Size(684, 398);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.axCam_Ocx1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
