/*
 * A Windows Forms control that shows one photo attachment for an object and replaces it, either
 * with a file picked from disk or with a picture taken in a document-camera dialog. InitControls
 * sets the object type and creates the table, wait form and web client. ShowData then loads the
 * object's attachment rows, adds a new row with a counter-issued ID when none exist, and points
 * the picture box at the first row's URL. Each button uploads the file under that first row's ID.
 * It then writes the name and type into the row and saves the pending changes, accepting them only
 * when the save returns "OK".
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;

namespace SysConfigApp
{
    /// <summary>
    /// Shows and replaces a single photo attachment for one object. Only the first attachment row
    /// is ever used.
    /// </summary>
    public class ucSingleAttachment : BaseUserControl
    {
        /// <summary>
        /// Every action reads and writes index 0, so ShowData must have run and left at least one
        /// row before either button is clicked.
        /// </summary>
        private BLL.WebService.SysConfig.附件DataTable dt附件;
        /// <summary>
        /// Set by InitControls; used as the owner kind when loading and creating rows, and in the
        /// caption and error messages.
        /// </summary>
        private BLL.WebService.主体种类 enumObjectType;
        private FrmWaiting frmWaiting;
        private WebClient myWebClient;

        private GroupBox groupBox2;
        private Button btn高拍仪;
        private Button btn上传;
        private PictureBox picPhoto;
        private OpenFileDialog openFileDialog1;
        private IContainer components = null;

        /// <summary>
        /// 实例化新控件
        /// </summary>
        public ucSingleAttachment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before ShowData. It creates the table, the wait form and the upload client
        /// these methods rely on.
        /// </summary>
        public void InitControls(BLL.WebService.主体种类 ObjectType)
        {
            enumObjectType = ObjectType;
            dt附件 = new BLL.WebService.SysConfig.附件DataTable();
            frmWaiting = new FrmWaiting();

            // Its progress and completion events update and hide the wait form.
            myWebClient = new WebClient();
            myWebClient.UploadFileCompleted += new UploadFileCompletedEventHandler(myWebClient_UploadFileCompleted);
            myWebClient.UploadProgressChanged += new UploadProgressChangedEventHandler(myWebClient_UploadProgressChanged);
        }

        /// <summary>
        /// 设置控件启用状态
        /// </summary>
        /// <param name="bEnabled"></param>
        public void SetControlsEnabledMode(bool bEnabled)
        {
            // Only the two upload buttons are switched; double-clicking the photo to open it stays
            // available either way.
            btn高拍仪.Enabled = bEnabled;
            btn上传.Enabled = bEnabled;
        }

        /// <summary>
        /// 文件上传进度
        /// </summary>
        void myWebClient_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            // Integer percentage. For example, 512 of 2048 bytes shows "(25%)".
            frmWaiting.Message = string.Format("({0}%)", (e.BytesSent * 100 / e.TotalBytesToSend));
        }

        /// <summary>
        /// 文件上传完成
        /// </summary>
        void myWebClient_UploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            // Hides the wait form whether the upload succeeded or failed.
            frmWaiting.Hide();
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="ObjectID"></param>
        public void ShowData(int ObjectID)
        {
            // Clearing first drops any rows and pending edits left from a previously shown object,
            // so index 0 belongs to ObjectID.
            dt附件.Clear();
            dt附件.Merge(BLL.SysConfigInfo._BnsSysConfig.GetAttachments(enumObjectType, ObjectID));

            // When nothing is stored, a new row with a fresh ID gives the upload a target. It
            // stays pending as an added row until SaveAttachments succeeds.
            if (dt附件.Count == 0)
            {
                BLL.WebService.SysConfig.附件Row row = dt附件.New附件Row();
                // The ID is issued by the business layer before any file exists. Both upload paths
                // can then name the file by this ID even though the row is not saved yet.
                row.附件ID = BLL.SysConfigInfo._BnsSysConfig.GetCounter("附件");
                row.主体种类 = enumObjectType.ToString();
                row.主体对象ID = ObjectID;
                row.附件说明 = "";
                row.附件类型 = "";
                row.存储路径 = "";

                dt附件.Add附件Row(row);
            }

            groupBox2.Text = enumObjectType.ToString() + "照片（双击可放大）";
            // For a newly added row the type is still empty, so the URL is built from the ID and
            // an empty type.
            picPhoto.ImageLocation = BLL.SysConfigInfo._BnsSysConfig.GetAttachmentUrl(dt附件[0].附件ID, dt附件[0].附件类型);
        }

        //显示附加照片
        private void picPhoto_DoubleClick(object sender, EventArgs e)
        {
            // After an upload this holds a local path, otherwise the server URL; Process.Start
            // opens either with the system's default handler.
            if (!string.IsNullOrEmpty(picPhoto.ImageLocation))
                Process.Start(picPhoto.ImageLocation);
        }

        private void btn上传_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the row and the photo unchanged.
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

            // The file is uploaded before the row is saved. If the upload fails, the row is left
            // untouched. The type is the extension without its dot, so "a.JPG" gives "JPG".
            string res = BLL.SysConfigInfo.UploadAttachmentFile(dt附件[0].附件ID, openFileDialog1.FileName,
                Path.GetExtension(openFileDialog1.FileName).Replace(".", ""));

            if (res != "OK")
            {
                MessageBox.Show(enumObjectType.ToString() + "照片上传失败！" + res, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The description is the bare file name, so "C:\pics\a.JPG" stores "a".
            dt附件[0].附件说明 = Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
            dt附件[0].附件类型 = Path.GetExtension(openFileDialog1.FileName).Replace(".", "");
            // GetChanges sends only added or edited rows. If the save fails, those changes remain
            // pending and go out with the next save.
            res = BLL.SysConfigInfo._BnsSysConfig.SaveAttachments((BLL.WebService.SysConfig.附件DataTable)dt附件.GetChanges());

            if (res != "OK")
            {
                MessageBox.Show("保存失败！错误信息为：【" + res + "】", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Accepting changes after a successful save keeps them from being sent again.
                dt附件.AcceptChanges();
                // Shows the local file instead of reloading it from the server.
                picPhoto.ImageLocation = openFileDialog1.FileName;
            }
        }

        //速拍仪拍照上传
        private void btn高拍仪_Click(object sender, EventArgs e)
        {
            // The catch wraps the dialog, the upload and the save. Any exception in them shows the
            // document-camera message rather than its own error.
            try
            {
                using (FrmTakePhoto frm = new FrmTakePhoto())
                {
                    // Only an OK result goes on; ImgPath is the file the dialog produced, and its
                    // extension becomes the attachment type.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        string res = BLL.SysConfigInfo.UploadAttachmentFile(dt附件[0].附件ID, frm.ImgPath,
                        Path.GetExtension(frm.ImgPath).Replace(".", ""));

                        if (res != "OK")
                        {
                            MessageBox.Show(enumObjectType.ToString() + "照片上传失败！" + res, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // As in the file-upload path, the row changes only after the upload
                        // returned "OK".
                        dt附件[0].附件说明 = Path.GetFileNameWithoutExtension(frm.ImgPath);
                        dt附件[0].附件类型 = Path.GetExtension(frm.ImgPath).Replace(".", "");
                        res = BLL.SysConfigInfo._BnsSysConfig.SaveAttachments((BLL.WebService.SysConfig.附件DataTable)dt附件.GetChanges());

                        if (res != "OK")
                        {
                            MessageBox.Show("保存失败！错误信息为：【" + res + "】", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // Accepting only on success leaves a failed save's edits pending for
                            // the next attempt.
                            dt附件.AcceptChanges();
                            // Shows the captured local file rather than fetching it back from the
                            // server.
                            picPhoto.ImageLocation = frm.ImgPath;
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("本功能需配备专用速拍仪才能正常使用，请联系系统技术支持单位！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here before the base class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the group box fills the control and holds a 400×300 zoomed picture box
        /// with the two buttons below it. It also wires the click and double-click handlers. The
        /// group box caption set here is replaced by ShowData.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new GroupBox();
            this.btn高拍仪 = new Button();
            this.btn上传 = new Button();
            this.picPhoto = new PictureBox();
            this.openFileDialog1 = new OpenFileDialog();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.picPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn高拍仪);
            this.groupBox2.Controls.Add(this.btn上传);
            this.groupBox2.Controls.Add(this.picPhoto);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(0, 0);
            this.groupBox2.Margin = new Padding(5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(5);
            this.groupBox2.Size = new Size(437, 393);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "附件照片（双击图片可放大显示）";
            // 
            // btn高拍仪
            // 
            this.btn高拍仪.Location = new Point(18, 342);
            this.btn高拍仪.Margin = new Padding(5);
            this.btn高拍仪.Name = "btn高拍仪";
            this.btn高拍仪.Size = new Size(194, 40);
            this.btn高拍仪.TabIndex = 2;
            this.btn高拍仪.Text = "速拍仪拍照上传";
            this.btn高拍仪.UseVisualStyleBackColor = true;
            this.btn高拍仪.Click += new EventHandler(this.btn高拍仪_Click);
            // 
            // btn上传
            // 
            this.btn上传.Location = new Point(224, 342);
            this.btn上传.Margin = new Padding(5);
            this.btn上传.Name = "btn上传";
            this.btn上传.Size = new Size(194, 40);
            this.btn上传.TabIndex = 1;
            this.btn上传.Text = "选择电脑文件上传";
            this.btn上传.UseVisualStyleBackColor = true;
            this.btn上传.Click += new EventHandler(this.btn上传_Click);
            // 
            // picPhoto
            // 
            this.picPhoto.BorderStyle = BorderStyle.Fixed3D;
            this.picPhoto.Location = new Point(18, 31);
            this.picPhoto.Margin = new Padding(5);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new Size(400, 300);
            this.picPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPhoto.TabIndex = 5;
            this.picPhoto.TabStop = false;
            this.picPhoto.DoubleClick += new EventHandler(this.picPhoto_DoubleClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "请从电脑里选择要上传的图片文件";
            // 
            // ucSingleAttachment
            // 
            this.AutoScaleDimensions = new SizeF(10F, 21F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(5);
            this.Name = "ucSingleAttachment";
            this.Size = new Size(437, 393);
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)(this.picPhoto)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
