namespace SysConfigApp
{
    partial class ucMultiAttachments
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn新增附件 = new System.Windows.Forms.Button();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.附件说明 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.附件类型 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.直接上传 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.拍照上传 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btn删除附件 = new System.Windows.Forms.Button();
            this.btn查看附件 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // btn新增附件
            // 
            this.btn新增附件.Location = new System.Drawing.Point(3, 2);
            this.btn新增附件.Margin = new System.Windows.Forms.Padding(5);
            this.btn新增附件.Name = "btn新增附件";
            this.btn新增附件.Size = new System.Drawing.Size(104, 30);
            this.btn新增附件.TabIndex = 11;
            this.btn新增附件.Text = "新增附件";
            this.btn新增附件.UseVisualStyleBackColor = true;
            this.btn新增附件.Click += new System.EventHandler(this.btn新增附件_Click);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.附件说明,
            this.附件类型,
            this.直接上传,
            this.拍照上传});
            this.dgvList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvList.Location = new System.Drawing.Point(3, 34);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.RowTemplate.Height = 30;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(644, 154);
            this.dgvList.TabIndex = 10;
            this.dgvList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellContentClick);
            // 
            // 附件说明
            // 
            this.附件说明.DataPropertyName = "附件说明";
            this.附件说明.HeaderText = "附件说明";
            this.附件说明.Name = "附件说明";
            this.附件说明.Width = 280;
            // 
            // 附件类型
            // 
            this.附件类型.DataPropertyName = "附件类型";
            this.附件类型.HeaderText = "附件类型";
            this.附件类型.Name = "附件类型";
            this.附件类型.ReadOnly = true;
            // 
            // 直接上传
            // 
            this.直接上传.HeaderText = "直接上传";
            this.直接上传.Name = "直接上传";
            this.直接上传.Text = "选择文件";
            this.直接上传.UseColumnTextForButtonValue = true;
            // 
            // 拍照上传
            // 
            this.拍照上传.HeaderText = "拍照上传";
            this.拍照上传.Name = "拍照上传";
            this.拍照上传.Text = "高拍仪拍照";
            this.拍照上传.UseColumnTextForButtonValue = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "请从电脑里选择要上传的图片文件";
            // 
            // btn删除附件
            // 
            this.btn删除附件.Location = new System.Drawing.Point(117, 2);
            this.btn删除附件.Margin = new System.Windows.Forms.Padding(5);
            this.btn删除附件.Name = "btn删除附件";
            this.btn删除附件.Size = new System.Drawing.Size(104, 30);
            this.btn删除附件.TabIndex = 11;
            this.btn删除附件.Text = "删除附件";
            this.btn删除附件.UseVisualStyleBackColor = true;
            this.btn删除附件.Click += new System.EventHandler(this.btn删除附件_Click);
            // 
            // btn查看附件
            // 
            this.btn查看附件.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn查看附件.Location = new System.Drawing.Point(543, 2);
            this.btn查看附件.Margin = new System.Windows.Forms.Padding(5);
            this.btn查看附件.Name = "btn查看附件";
            this.btn查看附件.Size = new System.Drawing.Size(104, 30);
            this.btn查看附件.TabIndex = 11;
            this.btn查看附件.Text = "查看附件";
            this.btn查看附件.UseVisualStyleBackColor = true;
            this.btn查看附件.Click += new System.EventHandler(this.btn查看附件_Click);
            // 
            // ucMultiAttachments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn查看附件);
            this.Controls.Add(this.btn删除附件);
            this.Controls.Add(this.btn新增附件);
            this.Controls.Add(this.dgvList);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ucMultiAttachments";
            this.Size = new System.Drawing.Size(649, 191);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn新增附件;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn 附件说明;
        private System.Windows.Forms.DataGridViewTextBoxColumn 附件类型;
        private System.Windows.Forms.DataGridViewButtonColumn 直接上传;
        private System.Windows.Forms.DataGridViewButtonColumn 拍照上传;
        private System.Windows.Forms.Button btn删除附件;
        private System.Windows.Forms.Button btn查看附件;
    }
}
