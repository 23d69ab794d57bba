/*
 * Lists the attachments of one subject kind in a grid bound to a typed table, and lets the user
 * add rows, upload a chosen file or a photo into a row, delete a row and open its stored file.
 * InitControls creates the table, wait form and web client that every other member uses, so it
 * must run first. Adding, deleting and each finished successful upload all end in SaveData(0),
 * which sends only the changed rows to the service and accepts them when it answers "OK". Uploads
 * run asynchronously: the target row travels as the user state and the completion handler saves it
 * or rolls it back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BLL;
using BLL.WebService;
using SysConfig = BLL.WebService.SysConfig;

namespace SysConfigApp
{
    public partial class ucMultiAttachments : BaseUserControl
    {
        /// <summary>
        /// Grid data source; the row states kept here decide what SaveData sends.
        /// </summary>
        private SysConfig.附件DataTable dt附件;
        private 主体种类 enumObjectType;
        private FrmWaiting frmWaiting;
        private System.Net.WebClient myWebClient;

        public ucMultiAttachments()
        {
            InitializeComponent();
        }

        public void InitControls(主体种类 ObjectType)
        {
            enumObjectType = ObjectType;
            dt附件 = new BLL.WebService.SysConfig.附件DataTable();
            frmWaiting = new FrmWaiting();
            myWebClient = new System.Net.WebClient();
            myWebClient.UploadFileCompleted += myWebClient_UploadFileCompleted;
            myWebClient.UploadProgressChanged += myWebClient_UploadProgressChanged;
        }

        /// <summary>
        /// The view button stays visible in either mode, so a read-only control can still open
        /// files.
        /// </summary>
        public void SetControlsEnabledMode(bool bEnabled)
        {
            btn新增附件.Visible = bEnabled;
            btn删除附件.Visible = bEnabled;
            直接上传.Visible = bEnabled;
            拍照上传.Visible = bEnabled;
            dgvList.ReadOnly = !bEnabled;
        }

        void myWebClient_UploadProgressChanged(object sender, System.Net.UploadProgressChangedEventArgs e)
        {
            // Integer percentage, e.g. 512 of 2048 bytes sent shows "(25%)".
            frmWaiting.Message = string.Format("({0}%)", e.BytesSent * 100 / e.TotalBytesToSend);
        }

        /// <summary>
        /// UserState is the row that was passed to UploadFileAsync.
        /// </summary>
        void myWebClient_UploadFileCompleted(object sender, System.Net.UploadFileCompletedEventArgs e)
        {
            frmWaiting.Hide();
            // Only a stored file is saved; after a failure the row goes back to what was saved.
            if (e.Error != null)
            {
                ((SysConfig.附件Row)e.UserState).RejectChanges();
                MessageBox.Show("附件上传失败！" + e.Error.Message, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else SaveData(0);
        }

        /// <summary>
        /// Columns come from the designer and bind by DataPropertyName, so automatic generation is
        /// turned off to keep them from being duplicated.
        /// </summary>
        public void ShowData(int ObjectID)
        {
            dt附件.Clear();
            dt附件.Merge(SysConfigInfo._BnsSysConfig.GetAttachments(enumObjectType, ObjectID));
            dgvList.AutoGenerateColumns = false;
            dgvList.DataSource = dt附件;
        }

        /// <summary>
        /// Rows whose 主体对象ID is still 0 take ObjectID; with 0 they keep 0. If the service answers
        /// anything other than "OK", the changes stay pending and are sent again on the next call.
        /// </summary>
        public void SaveData(int ObjectID)
        {
            // Leaving the current cell and ending the edit pushes any text still in the editor
            // into the row before changes are collected.
            dgvList.CurrentCell = null;
            dgvList.EndEdit();

            // Deleted rows are skipped because reading a field of a deleted row throws.
            foreach (SysConfig.附件Row curRow in dt附件)
                if (curRow.RowState == DataRowState.Deleted)
                {
                }
                else
                {
                    if (curRow.主体对象ID == 0) curRow.主体对象ID = ObjectID;
                }

            string strResult;
            strResult = SysConfigInfo._BnsSysConfig.SaveAttachments((SysConfig.附件DataTable)dt附件.GetChanges());
            if (strResult != "OK")
            {
                MessageBox.Show("保存失败！错误信息为：【" + strResult + "】", "出错提示", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
            else dt附件.AcceptChanges();
        }


        /// <summary>
        /// The new row gets its ID from the service counter and empty text fields, and is saved at
        /// once so an upload can refer to that ID.
        /// </summary>
        private void btn新增附件_Click(object sender, EventArgs e)
        {
            SysConfig.附件Row nRow = dt附件.New附件Row();
            nRow.附件ID = SysConfigInfo._BnsSysConfig.GetCounter("附件");
            nRow.主体种类 = enumObjectType.ToString();
            nRow.主体对象ID = 0;
            nRow.附件说明 = "";
            nRow.附件类型 = "";
            nRow.存储路径 = "";
            dt附件.Add附件Row(nRow);

            SaveData(0);
        }

        private void dgvList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Columns 2 and 3 are the two button columns, in designer order; a RowIndex of -1 is
            // the header.
            if (e.ColumnIndex != 2 && e.ColumnIndex != 3) return;
            // The web client takes one upload at a time.
            if (myWebClient.IsBusy)
            {
                MessageBox.Show("请等待当前附件上传完成！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string strFileFullName = "";
            switch (e.ColumnIndex)
            {
                case 2:
                    if (openFileDialog1.ShowDialog() != DialogResult.OK)
                        return;
                    strFileFullName = openFileDialog1.FileName;
                    break;

                case 3:

                    try
                    {
                        // Any exception here, including while creating the photo form, is reported
                        // as a missing capture device.
                        using (FrmTakePhoto frmPhoto = new FrmTakePhoto())
                        {
                            if (frmPhoto.ShowDialog() != DialogResult.OK) return;
                            strFileFullName = frmPhoto.ImgPath;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("本功能需配备专用速拍仪才能正常使用，请联系系统技术支持单位！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    } 


                    break;
            }

            //控件文件大小判断
            FileInfo oFile = new FileInfo(strFileFullName);
            // The limit is 100,000,000 bytes.
            if (oFile.Length > 100000000)
            {
                MessageBox.Show("请上传小于100M的文件！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DataRowView curRowView = (DataRowView)dgvList.Rows[e.RowIndex].DataBoundItem;
                SysConfig.附件Row curRow = (SysConfig.附件Row)curRowView.Row;
                // For "C:\scan\report.pdf" the description becomes "report" and the type "pdf"; a
                // failed upload undoes both.
                curRow.附件说明 = Path.GetFileNameWithoutExtension(strFileFullName);
                curRow.附件类型 = Path.GetExtension(strFileFullName).Replace(".", "");


                frmWaiting.Show();

                // The upload address is the service URL with its page swapped, e.g. ID 42 and type
                // pdf give ".../AcceptPhotos.aspx?TYPE=附件&ID=42&EXTENSION=pdf".
                Uri URL = new Uri(SysConfigInfo._BnsSysConfig.Url.Replace("/StdService.asmx",
                                                                                               "/AcceptPhotos.aspx?TYPE=附件&ID=" + curRow.附件ID +
                                                                                               "&EXTENSION=" + curRow.附件类型));
                // This returns at once; on completion the wait form hides and the row is saved, or
                // reverted when the upload failed.
                myWebClient.UploadFileAsync(URL, "POST", strFileFullName, curRow);
            }
        }

        private void btn删除附件_Click(object sender, EventArgs e)
        {
            // Full-row selection with MultiSelect off leaves at most one selected row.
            if (dgvList.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择要删除的附件信息！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("附件删除后将无法恢复，确实要删除当前附件吗？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            DataRowView curRowView = (DataRowView)dgvList.SelectedRows[0].DataBoundItem;
            SysConfig.附件Row curRow = (SysConfig.附件Row)curRowView.Row;

            // Delete marks the row, or drops it outright when it was never saved, and SaveData
            // then sends the deletion.
            curRow.Delete();
            SaveData(0);
        }

        private void btn查看附件_Click(object sender, EventArgs e)
        {
            if (dgvList.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择要查看的附件信息！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DataRowView curRowView = (DataRowView)dgvList.SelectedRows[0].DataBoundItem;
            SysConfig.附件Row curRow = (SysConfig.附件Row)curRowView.Row;
            String strDownUrl = curRow.存储路径;
            // An empty storage path falls back to an address built by the service from the ID and
            // type.
            if (strDownUrl == "")
                strDownUrl = SysConfigInfo._BnsSysConfig.GetAttachmentUrl(curRow.附件ID, curRow.附件类型);
            Uri downUri;
            // Only absolute http or https addresses are opened, in the default browser.
            if (!Uri.TryCreate(strDownUrl, UriKind.Absolute, out downUri) ||
                (downUri.Scheme != Uri.UriSchemeHttp && downUri.Scheme != Uri.UriSchemeHttps))
            {
                MessageBox.Show("附件地址无效，无法查看！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            System.Diagnostics.Process.Start(strDownUrl);
        }
    }
}
