namespace SysConfigApp
{
    partial class FrmRecognizeDrvLicense
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn拍照 = new System.Windows.Forms.Button();
            this.btn上传 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbl驾驶证号码 = new System.Windows.Forms.Label();
            this.lbl住址 = new System.Windows.Forms.Label();
            this.lbl有效起始日期 = new System.Windows.Forms.Label();
            this.lbl初次领证日期 = new System.Windows.Forms.Label();
            this.lbl有效期限 = new System.Windows.Forms.Label();
            this.lbl出生日期 = new System.Windows.Forms.Label();
            this.lbl准驾车型 = new System.Windows.Forms.Label();
            this.lbl国籍 = new System.Windows.Forms.Label();
            this.lbl性别 = new System.Windows.Forms.Label();
            this.lbl姓名 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnOK.Location = new System.Drawing.Point(195, 342);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(149, 40);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            this.groupBox2.Text = "驾驶证照片";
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
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(345, 342);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 40);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbl驾驶证号码
            // 
            this.lbl驾驶证号码.AutoSize = true;
            this.lbl驾驶证号码.BackColor = System.Drawing.Color.Transparent;
            this.lbl驾驶证号码.Location = new System.Drawing.Point(181, 89);
            this.lbl驾驶证号码.Name = "lbl驾驶证号码";
            this.lbl驾驶证号码.Size = new System.Drawing.Size(0, 21);
            this.lbl驾驶证号码.TabIndex = 0;
            // 
            // lbl住址
            // 
            this.lbl住址.BackColor = System.Drawing.Color.Transparent;
            this.lbl住址.Location = new System.Drawing.Point(82, 137);
            this.lbl住址.Name = "lbl住址";
            this.lbl住址.Size = new System.Drawing.Size(314, 41);
            this.lbl住址.TabIndex = 0;
            // 
            // lbl有效起始日期
            // 
            this.lbl有效起始日期.AutoSize = true;
            this.lbl有效起始日期.BackColor = System.Drawing.Color.Transparent;
            this.lbl有效起始日期.Location = new System.Drawing.Point(119, 279);
            this.lbl有效起始日期.Name = "lbl有效起始日期";
            this.lbl有效起始日期.Size = new System.Drawing.Size(0, 21);
            this.lbl有效起始日期.TabIndex = 0;
            // 
            // lbl初次领证日期
            // 
            this.lbl初次领证日期.AutoSize = true;
            this.lbl初次领证日期.BackColor = System.Drawing.Color.Transparent;
            this.lbl初次领证日期.Location = new System.Drawing.Point(206, 217);
            this.lbl初次领证日期.Name = "lbl初次领证日期";
            this.lbl初次领证日期.Size = new System.Drawing.Size(0, 21);
            this.lbl初次领证日期.TabIndex = 0;
            // 
            // lbl有效期限
            // 
            this.lbl有效期限.AutoSize = true;
            this.lbl有效期限.BackColor = System.Drawing.Color.Transparent;
            this.lbl有效期限.Location = new System.Drawing.Point(263, 279);
            this.lbl有效期限.Name = "lbl有效期限";
            this.lbl有效期限.Size = new System.Drawing.Size(0, 21);
            this.lbl有效期限.TabIndex = 0;
            // 
            // lbl出生日期
            // 
            this.lbl出生日期.AutoSize = true;
            this.lbl出生日期.BackColor = System.Drawing.Color.Transparent;
            this.lbl出生日期.Location = new System.Drawing.Point(185, 193);
            this.lbl出生日期.Name = "lbl出生日期";
            this.lbl出生日期.Size = new System.Drawing.Size(0, 21);
            this.lbl出生日期.TabIndex = 0;
            // 
            // lbl准驾车型
            // 
            this.lbl准驾车型.AutoSize = true;
            this.lbl准驾车型.BackColor = System.Drawing.Color.Transparent;
            this.lbl准驾车型.Location = new System.Drawing.Point(185, 249);
            this.lbl准驾车型.Name = "lbl准驾车型";
            this.lbl准驾车型.Size = new System.Drawing.Size(0, 21);
            this.lbl准驾车型.TabIndex = 0;
            // 
            // lbl国籍
            // 
            this.lbl国籍.AutoSize = true;
            this.lbl国籍.BackColor = System.Drawing.Color.Transparent;
            this.lbl国籍.Location = new System.Drawing.Point(324, 111);
            this.lbl国籍.Name = "lbl国籍";
            this.lbl国籍.Size = new System.Drawing.Size(0, 21);
            this.lbl国籍.TabIndex = 0;
            // 
            // lbl性别
            // 
            this.lbl性别.AutoSize = true;
            this.lbl性别.BackColor = System.Drawing.Color.Transparent;
            this.lbl性别.Location = new System.Drawing.Point(238, 111);
            this.lbl性别.Name = "lbl性别";
            this.lbl性别.Size = new System.Drawing.Size(0, 21);
            this.lbl性别.TabIndex = 0;
            // 
            // lbl姓名
            // 
            this.lbl姓名.AutoSize = true;
            this.lbl姓名.BackColor = System.Drawing.Color.Transparent;
            this.lbl姓名.Location = new System.Drawing.Point(73, 111);
            this.lbl姓名.Name = "lbl姓名";
            this.lbl姓名.Size = new System.Drawing.Size(0, 21);
            this.lbl姓名.TabIndex = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "请从电脑里选择要上传的图片文件";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnOK);
            this.groupBox3.Controls.Add(this.btnCancel);
            this.groupBox3.Controls.Add(this.lbl驾驶证号码);
            this.groupBox3.Controls.Add(this.lbl国籍);
            this.groupBox3.Controls.Add(this.lbl姓名);
            this.groupBox3.Controls.Add(this.lbl性别);
            this.groupBox3.Controls.Add(this.lbl住址);
            this.groupBox3.Controls.Add(this.lbl出生日期);
            this.groupBox3.Controls.Add(this.lbl初次领证日期);
            this.groupBox3.Controls.Add(this.lbl有效期限);
            this.groupBox3.Controls.Add(this.lbl有效起始日期);
            this.groupBox3.Controls.Add(this.lbl准驾车型);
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
            this.pictureBox1.Image = global::SysConfigApp.Properties.Resources.驾驶证底图;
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
            // FrmRecognizeDrvLicense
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
            this.Name = "FrmRecognizeDrvLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "驾驶证识别";
            this.Load += new System.EventHandler(this.FrmRecognizeDrvLicense_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btn拍照;
        private System.Windows.Forms.Button btn上传;
        private System.Windows.Forms.PictureBox picPhoto;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lbl驾驶证号码;
        private System.Windows.Forms.Label lbl住址;
        private System.Windows.Forms.Label lbl出生日期;
        private System.Windows.Forms.Label lbl性别;
        private System.Windows.Forms.Label lbl姓名;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lbl有效起始日期;
        private System.Windows.Forms.Label lbl初次领证日期;
        private System.Windows.Forms.Label lbl有效期限;
        private System.Windows.Forms.Label lbl准驾车型;
        private System.Windows.Forms.Label lbl国籍;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
