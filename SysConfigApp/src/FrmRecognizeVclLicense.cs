/*
 * Lets the user capture an image with a camera form or pick a file, sends the image path to
 * rec.RecognizeVclLicense, and shows the returned fields as labels laid over a template picture.
 * Both image buttons set picPhoto.ImageLocation and then call Recognize. Recognize checks the
 * organization's OCR expiry and keys in SysConfigInfo before calling the service, then stores the
 * result in Cert. On Load, the result labels are moved onto pictureBox1 and their positions
 * adjusted. OK closes the dialog only once Cert is non-null; Cancel closes it at any time.
 */
using System;
using System.Windows.Forms;
using BLL;

namespace SysConfigApp
{
    /// <summary>
    /// Modal dialog. After it returns OK, the caller reads the result from Cert.
    /// </summary>
    public class FrmRecognizeVclLicense : Form
    {
        private System.Windows.Forms.GroupBox groupBox2;
        private Button btn拍照;
        private System.Windows.Forms.Button btn上传;
        private System.Windows.Forms.PictureBox picPhoto;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Label lbl号牌号码;
        private Label lbl住址;
        private Label lbl所有人;
        private Label lbl发证日期;
        private Label lbl注册日期;
        private Label lbl使用性质;
        private Label lbl品牌型号;
        private Label lbl车辆类型;
        private Label lbl发动机号码;
        private Label lbl车辆识别代号;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox groupBox3;
        private PictureBox pictureBox1;

        /// <summary>
        /// One recognizer is created with the form and reused for every recognition attempt.
        /// </summary>
        RecognizeCerts rec = new RecognizeCerts();

        /// <summary>
        /// Only Recognize writes this field, so each successful recognition overwrites the previous
        /// result.
        /// </summary>
        public CertOfVclLicense Cert = null; //行驶证识别结果


        #region 自动生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the controls are built here; the labels are moved onto the template in the Load
        /// handler, after construction.
        /// </summary>
        public FrmRecognizeVclLicense()
        {
            //
            // Windows 窗体设计器支持所必需的
            //

            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose also disposes the form's child controls, so the labels and pictures
            // need no separate cleanup here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       /// <summary>
       /// picPhoto and pictureBox1 share the same offset (18,31) and size (400,300) in two
       /// side-by-side group boxes, and both use Zoom so the image keeps its aspect ratio. The
       /// result labels start at zero width; AutoSize widens each one when Recognize sets its text.
       /// </summary>
       private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn拍照 = new System.Windows.Forms.Button();
            this.btn上传 = new System.Windows.Forms.Button();
            this.lbl注册日期 = new System.Windows.Forms.Label();
            this.lbl发证日期 = new System.Windows.Forms.Label();
            this.lbl号牌号码 = new System.Windows.Forms.Label();
            this.lbl住址 = new System.Windows.Forms.Label();
            this.lbl发动机号码 = new System.Windows.Forms.Label();
            this.lbl车辆识别代号 = new System.Windows.Forms.Label();
            this.lbl使用性质 = new System.Windows.Forms.Label();
            this.lbl品牌型号 = new System.Windows.Forms.Label();
            this.lbl车辆类型 = new System.Windows.Forms.Label();
            this.lbl所有人 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn拍照);
            this.groupBox2.Controls.Add(this.btn上传);
            this.groupBox2.Controls.Add(this.picPhoto);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox2.Size = new System.Drawing.Size(437, 393);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "行驶证照片";
            // 
            // btn拍照
            // 
            this.btn拍照.Location = new System.Drawing.Point(18, 342);
            this.btn拍照.Margin = new System.Windows.Forms.Padding(5);
            this.btn拍照.Name = "btn拍照";
            this.btn拍照.Size = new System.Drawing.Size(194, 40);
            this.btn拍照.TabIndex = 0;
            this.btn拍照.Text = "使用速拍仪拍照并识别";
            this.btn拍照.UseVisualStyleBackColor = true;
            this.btn拍照.Click += new System.EventHandler(this.btn拍照_Click);
            // 
            // btn上传
            // 
            this.btn上传.Location = new System.Drawing.Point(224, 342);
            this.btn上传.Margin = new System.Windows.Forms.Padding(5);
            this.btn上传.Name = "btn上传";
            this.btn上传.Size = new System.Drawing.Size(194, 40);
            this.btn上传.TabIndex = 1;
            this.btn上传.Text = "选择电脑文件识别";
            this.btn上传.UseVisualStyleBackColor = true;
            this.btn上传.Click += new System.EventHandler(this.btn上传_Click);
            // 
            // lbl注册日期
            // 
            this.lbl注册日期.AutoSize = true;
            this.lbl注册日期.BackColor = System.Drawing.Color.Transparent;
            this.lbl注册日期.Location = new System.Drawing.Point(177, 281);
            this.lbl注册日期.Name = "lbl注册日期";
            this.lbl注册日期.Size = new System.Drawing.Size(0, 21);
            this.lbl注册日期.TabIndex = 0;
            // 
            // lbl发证日期
            // 
            this.lbl发证日期.AutoSize = true;
            this.lbl发证日期.BackColor = System.Drawing.Color.Transparent;
            this.lbl发证日期.Location = new System.Drawing.Point(313, 281);
            this.lbl发证日期.Name = "lbl发证日期";
            this.lbl发证日期.Size = new System.Drawing.Size(0, 21);
            this.lbl发证日期.TabIndex = 0;
            // 
            // lbl号牌号码
            // 
            this.lbl号牌号码.AutoSize = true;
            this.lbl号牌号码.BackColor = System.Drawing.Color.Transparent;
            this.lbl号牌号码.Location = new System.Drawing.Point(90, 94);
            this.lbl号牌号码.Name = "lbl号牌号码";
            this.lbl号牌号码.Size = new System.Drawing.Size(0, 21);
            this.lbl号牌号码.TabIndex = 0;
            // 
            // lbl住址
            // 
            this.lbl住址.AutoSize = true;
            this.lbl住址.BackColor = System.Drawing.Color.Transparent;
            this.lbl住址.Location = new System.Drawing.Point(90, 155);
            this.lbl住址.Name = "lbl住址";
            this.lbl住址.Size = new System.Drawing.Size(0, 21);
            this.lbl住址.TabIndex = 0;
            // 
            // lbl发动机号码
            // 
            this.lbl发动机号码.AutoSize = true;
            this.lbl发动机号码.BackColor = System.Drawing.Color.Transparent;
            this.lbl发动机号码.Location = new System.Drawing.Point(201, 249);
            this.lbl发动机号码.Name = "lbl发动机号码";
            this.lbl发动机号码.Size = new System.Drawing.Size(0, 21);
            this.lbl发动机号码.TabIndex = 0;
            // 
            // lbl车辆识别代号
            // 
            this.lbl车辆识别代号.AutoSize = true;
            this.lbl车辆识别代号.BackColor = System.Drawing.Color.Transparent;
            this.lbl车辆识别代号.Location = new System.Drawing.Point(201, 217);
            this.lbl车辆识别代号.Name = "lbl车辆识别代号";
            this.lbl车辆识别代号.Size = new System.Drawing.Size(0, 21);
            this.lbl车辆识别代号.TabIndex = 0;
            // 
            // lbl使用性质
            // 
            this.lbl使用性质.AutoSize = true;
            this.lbl使用性质.BackColor = System.Drawing.Color.Transparent;
            this.lbl使用性质.Location = new System.Drawing.Point(90, 186);
            this.lbl使用性质.Name = "lbl使用性质";
            this.lbl使用性质.Size = new System.Drawing.Size(0, 21);
            this.lbl使用性质.TabIndex = 0;
            // 
            // lbl品牌型号
            // 
            this.lbl品牌型号.AutoSize = true;
            this.lbl品牌型号.BackColor = System.Drawing.Color.Transparent;
            this.lbl品牌型号.Location = new System.Drawing.Point(217, 186);
            this.lbl品牌型号.Name = "lbl品牌型号";
            this.lbl品牌型号.Size = new System.Drawing.Size(0, 21);
            this.lbl品牌型号.TabIndex = 0;
            // 
            // lbl车辆类型
            // 
            this.lbl车辆类型.AutoSize = true;
            this.lbl车辆类型.BackColor = System.Drawing.Color.Transparent;
            this.lbl车辆类型.Location = new System.Drawing.Point(242, 94);
            this.lbl车辆类型.Name = "lbl车辆类型";
            this.lbl车辆类型.Size = new System.Drawing.Size(0, 21);
            this.lbl车辆类型.TabIndex = 0;
            // 
            // lbl所有人
            // 
            this.lbl所有人.AutoSize = true;
            this.lbl所有人.BackColor = System.Drawing.Color.Transparent;
            this.lbl所有人.Location = new System.Drawing.Point(90, 123);
            this.lbl所有人.Name = "lbl所有人";
            this.lbl所有人.Size = new System.Drawing.Size(0, 21);
            this.lbl所有人.TabIndex = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "请从电脑里选择要上传的图片文件";
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Maroon;
            this.btnOK.Location = new System.Drawing.Point(195, 342);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(149, 40);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(345, 342);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 40);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnCancel);
            this.groupBox3.Controls.Add(this.btnOK);
            this.groupBox3.Controls.Add(this.lbl号牌号码);
            this.groupBox3.Controls.Add(this.lbl发证日期);
            this.groupBox3.Controls.Add(this.lbl注册日期);
            this.groupBox3.Controls.Add(this.lbl车辆类型);
            this.groupBox3.Controls.Add(this.lbl所有人);
            this.groupBox3.Controls.Add(this.lbl住址);
            this.groupBox3.Controls.Add(this.lbl使用性质);
            this.groupBox3.Controls.Add(this.lbl品牌型号);
            this.groupBox3.Controls.Add(this.lbl发动机号码);
            this.groupBox3.Controls.Add(this.lbl车辆识别代号);
            this.groupBox3.Controls.Add(this.pictureBox1);
            this.groupBox3.Location = new System.Drawing.Point(455, 8);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox3.Size = new System.Drawing.Size(437, 393);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "识别结果";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = global::SysConfigApp.Properties.Resources.行驶证底图;
            this.pictureBox1.Location = new System.Drawing.Point(18, 31);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(400, 300);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // picPhoto
            // 
            this.picPhoto.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picPhoto.Location = new System.Drawing.Point(18, 31);
            this.picPhoto.Margin = new System.Windows.Forms.Padding(5);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new System.Drawing.Size(400, 300);
            this.picPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPhoto.TabIndex = 5;
            this.picPhoto.TabStop = false;
            // 
            // FrmRecognizeVclLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 410);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRecognizeVclLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "行驶证识别";
            this.Load += new System.EventHandler(this.FrmRecognizeVclLicense_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Load runs after the constructor's InitializeComponent, so every label and pictureBox1
        /// already exist.
        /// </summary>
        private void FrmRecognizeVclLicense_Load(object sender, EventArgs e)
        {
            // Labels are moved onto the template picture so their transparent background shows the
            // picture behind them, not the group box.
            lbl号牌号码.Parent = pictureBox1;
            lbl车辆类型.Parent = pictureBox1;
            lbl所有人.Parent = pictureBox1;
            lbl住址.Parent = pictureBox1;
            lbl使用性质.Parent = pictureBox1;
            lbl品牌型号.Parent = pictureBox1;
            lbl车辆识别代号.Parent = pictureBox1;
            lbl发动机号码.Parent = pictureBox1;
            lbl注册日期.Parent = pictureBox1;
            lbl发证日期.Parent = pictureBox1;

            // Changing Parent keeps the numeric Location, so the designer positions (relative to
            // groupBox3) are shifted by pictureBox1's offset. For example, lbl号牌号码 moves from
            // (90,94) to (72,63), since pictureBox1 sits at (18,31).
            lbl号牌号码.Left -= pictureBox1.Left;
            lbl号牌号码.Top -= pictureBox1.Top;
            lbl车辆类型.Left -= pictureBox1.Left;
            lbl车辆类型.Top -= pictureBox1.Top;
            lbl所有人.Left -= pictureBox1.Left;
            lbl所有人.Top -= pictureBox1.Top;
            lbl住址.Left -= pictureBox1.Left;
            lbl住址.Top -= pictureBox1.Top;
            lbl使用性质.Left -= pictureBox1.Left;
            lbl使用性质.Top -= pictureBox1.Top;
            lbl品牌型号.Left -= pictureBox1.Left;
            lbl品牌型号.Top -= pictureBox1.Top;
            lbl车辆识别代号.Left -= pictureBox1.Left;
            lbl车辆识别代号.Top -= pictureBox1.Top;
            lbl发动机号码.Left -= pictureBox1.Left;
            lbl发动机号码.Top -= pictureBox1.Top;
            lbl注册日期.Left -= pictureBox1.Left;
            lbl注册日期.Top -= pictureBox1.Top;
            lbl发证日期.Left -= pictureBox1.Left;
            lbl发证日期.Top -= pictureBox1.Top;
        }

        private void btn拍照_Click(object sender, EventArgs e)
        {
            // Recognize catches its own recognition errors, so this message mostly covers failures
            // in the camera form.
            try
            {
                // The using block disposes the camera form after its dialog closes, whether or not
                // the user confirmed.
                using (FrmTakePhoto f = new FrmTakePhoto())
                {
                    // Any result other than OK leaves picPhoto, the labels and Cert unchanged.
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // Recognize reads the image path from picPhoto, so the path must be set
                        // before the call.
                        picPhoto.ImageLocation = f.ImgPath;
                        Recognize();
                    }
                }
            }
            catch
            {
                MessageBox.Show("本功能需配备专用速拍仪才能正常使用，请联系系统技术支持单位！", "出错提示", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btn上传_Click(object sender, EventArgs e)
        {
            // Cancelling the file dialog keeps the current image and any earlier result.
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            // Recognize reads this same string back, so it must be set before the call.
            picPhoto.ImageLocation = openFileDialog1.FileName;
            Recognize();
            
        }

        /// <summary>
        /// Problems are reported with message boxes on this form, and the method returns no status.
        /// Callers see success only through Cert and the labels.
        /// </summary>
        private void Recognize()
        {
            // The service stays valid through the expiry day itself. Expiry is checked first, then
            // the keys, then the image path.
            if (SysConfigInfo.CurrentEnforceOrgan.OCR有效期 < DateTime.Today)
            {
                // For example, if OCR有效期 is yesterday, this branch is taken, no service call is
                // made, and Cert keeps its earlier value.
                MessageBox.Show("您单位的增值服务已过期，请联系软件开发单位！", "出错提示",
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (string.IsNullOrWhiteSpace(SysConfigInfo.CurrentEnforceOrgan.APIKEY) ||
                string.IsNullOrWhiteSpace(SysConfigInfo.CurrentEnforceOrgan.SECRETKEY))
            {
                MessageBox.Show("您单位的OCR服务密钥尚未设置，请联系软件开发单位！", "出错提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (string.IsNullOrWhiteSpace(picPhoto.ImageLocation))
            {
                MessageBox.Show("请先使用高拍仪拍摄证件照片，或者直接从本机电脑选择证件照片文件，然后再进行识别！", "出错提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    // Cert is replaced only when the call returns. If it throws, Cert keeps
                    // whatever it held before.
                    Cert = rec.RecognizeVclLicense(picPhoto.ImageLocation);

                    lbl号牌号码.Text = Cert.号牌号码;
                    lbl车辆类型.Text = Cert.车辆类型;
                    lbl所有人.Text = Cert.所有人;
                    lbl住址.Text = Cert.住址;
                    lbl使用性质.Text = Cert.使用性质;
                    lbl品牌型号.Text = Cert.品牌型号;
                    lbl发动机号码.Text = Cert.发动机号码;
                    lbl车辆识别代号.Text = Cert.车辆识别代号;
                    // The dates are shown in the current culture's long date format.
                    lbl注册日期.Text = Cert.注册日期.ToLongDateString();
                    lbl发证日期.Text = Cert.发证日期.ToLongDateString();
                }
                catch (Exception ex)
                {
                    // The exception text is appended directly after the retry prompt.
                    MessageBox.Show("行驶证识别失败，请重试！" + ex.Message, "出错提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cert stays null until one recognition succeeds, and the dialog stays open until
            // then.
            if (Cert == null)
            {
                MessageBox.Show("没有识别结果！", "出错提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK to the
            // caller, which then reads Cert.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cert is not cleared on cancel, so the caller must use the returned DialogResult to
            // tell whether the user accepted the result.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
