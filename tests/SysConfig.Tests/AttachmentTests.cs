/*
 * Drives the example's two attachment controls through their buttons and grid cells: the multi-row
 * grid (ucMultiAttachments) and the single photo. It then reads the result back from StdService,
 * taking rows from GetAttachments and file bytes from the URL GetAttachmentUrl builds under
 * uploads/. The constructor connects and points CAM_OCX_IMAGE at a picture for camera photos.
 * Dispose undoes that and the redirect and service URL changes that single tests make, so the next
 * test starts from the same setup.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using BLL;
using BLL.WebService;
using BLL.WebService.SysConfig;
using SysConfigApp;
using SysConfigExample;
using Xunit;

namespace SysConfig.Tests
{
    /// <summary>The attachment controls as the example hosts them, against the web service stand-in.</summary>
    public class AttachmentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own owner.
        /// GetAttachments matches on 主体对象ID, and the service's attachment table lives as long as
        /// the server, so rows from earlier tests stay out of this test's queries.
        /// </summary>
        private readonly int owner = new Random().Next(1000, int.MaxValue);
        /// <summary>
        /// Camera photos are later compared byte for byte with this file.
        /// </summary>
        private readonly string photo = Ui.Picture();

        public AttachmentTests()
        {
            Program.Connect(Ui.StdServiceUrl);
            // WithoutACameraTakingAPhotoIsRefused clears this variable again to make the camera
            // missing.
            Environment.SetEnvironmentVariable("CAM_OCX_IMAGE", photo);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CAM_OCX_IMAGE", null);
            // UploadAttachmentFilePostsBesideTheServiceAndAnswersAFailuresMessage points the
            // service URL at a missing folder, so the URL is put back here.
            SysConfigInfo._BnsSysConfig.Url = Ui.StdServiceUrl;
            // A prefix passed to RegisterPrefix stays registered for the whole process. With
            // Target null, the creator passes every request on to its own URI.
            UploadPage.Redirect.Target = null;
        }

        /// <summary>While Target is set, requests to the upload page go there instead.</summary>
        sealed class UploadPage : IWebRequestCreate
        {
            /// <summary>
            /// One shared instance, so the creator registered for the upload page is the same
            /// object whose Target a test sets.
            /// </summary>
            public static readonly UploadPage Redirect = new UploadPage();
            public Uri Target;

            public WebRequest Create(Uri uri)
            {
                // When Target is set, the request's own path is dropped and the whole request goes
                // to Target.
                return WebRequest.CreateHttp(Target ?? uri);
            }
        }

        static byte[] Served(附件Row row)
        {
            // GetAttachmentUrl resolves uploads/附件ID.附件类型 against the service's own request URL.
            // That is where AcceptPhotos saved the posted file under its ID and extension, so this
            // downloads exactly what was uploaded.
            return new WebClient().DownloadData(SysConfigInfo._BnsSysConfig.GetAttachmentUrl(row.附件ID, row.附件类型));
        }

        /// <summary>Clicks a button cell as the mouse would: the cell becomes current, then its content is clicked.</summary>
        static void CellClick(ucMultiAttachments attachments, int column, int row)
        {
            DataGridView grid = Ui.Field<DataGridView>(attachments, "dgvList");
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // OnCellContentClick is protected, so reflection raises the grid's CellContentClick as
            // a mouse click would. In these tests, column 2 is clicked with a file dialog answered
            // and column 3 with the camera dialog.
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        static void WaitForUpload(ucMultiAttachments attachments)
        {
            // The upload counts as finished once the control's frmWaiting form is hidden again.
            Ui.WaitFor(() => !Ui.Field<FrmWaiting>(attachments, "frmWaiting").Visible);
        }

        [Fact]
        public void MultiAttachmentsUploadAFileAndAPhotoAndSaveThemForTheOwner()
        {
            // The file's name without extension is expected back as the row's 附件说明.
            string file = Path.Combine(Path.GetTempPath(), "说明.txt");
            File.WriteAllText(file, Guid.NewGuid().ToString());
            using (Form form = Ui.Shown(Program.MultiForm(owner)))
            {
                ucMultiAttachments attachments = (ucMultiAttachments)form.Controls[0];
                Ui.Click(attachments, "btn新增附件");
                Ui.Click(attachments, "btn新增附件");
                using (new Modals(Modals.Open(file)))
                    CellClick(attachments, 2, 0);
                // This wait is needed before the second cell is clicked.
                // AnUploadInProgressHoldsBackTheNextAndAFailedOneIsReportedAndNotSaved shows that
                // a click during an upload is refused.
                WaitForUpload(attachments);
                using (new Modals(dialog => Ui.Click(dialog, "btn拍照")))
                    CellClick(attachments, 3, 1);
                WaitForUpload(attachments);
                form.Close();
            }
            附件DataTable saved = SysConfigInfo._BnsSysConfig.GetAttachments(主体种类.案件, owner);
            // Rows come back in the order they were added. The file row carries 附件说明 "说明" and type
            // txt; the camera row carries only jpg. So the expected strings are "说明 txt" and
            // "jpg".
            Assert.Equal(new[] { "说明 txt", "jpg" }, saved.Rows.Cast<附件Row>().Select(r => (r.附件说明 == "说明" ? "说明 " : "") + r.附件类型));
            Assert.Equal(File.ReadAllBytes(file), Served(saved[0]));
            Assert.Equal(File.ReadAllBytes(photo), Served(saved[1]));
            // Reopening shows both rows, which proves that closing the form saved them.
            using (Form form = Ui.Shown(Program.MultiForm(owner)))
                Assert.Equal(2, Ui.Field<DataGridView>(form.Controls[0], "dgvList").Rows.Count);
        }

        [Fact]
        public void AnUploadInProgressHoldsBackTheNextAndAFailedOneIsReportedAndNotSaved()
        {
            // This listener is started but never accepts, so the upload's connection just waits in
            // its backlog. The first upload is therefore still running when the second cell is
            // clicked; Stop then drops the connection and the upload fails.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // The upload page sits beside the service: same URL with AcceptPhotos.aspx in place of
            // StdService.asmx.
            WebRequest.RegisterPrefix(Ui.StdServiceUrl.Replace("StdService.asmx", "AcceptPhotos.aspx"), UploadPage.Redirect);
            UploadPage.Redirect.Target = new Uri("http://" + silent.LocalEndpoint + "/");
            using (Form form = Ui.Shown(Program.MultiForm(owner)))
            {
                ucMultiAttachments attachments = (ucMultiAttachments)form.Controls[0];
                Ui.Click(attachments, "btn新增附件");
                Ui.Click(attachments, "btn新增附件");
                using (Modals modals = new Modals(Modals.Open(Ui.Picture())))
                {
                    CellClick(attachments, 2, 0);
                    CellClick(attachments, 3, 1);
                    silent.Stop();
                    WaitForUpload(attachments);
                    // Splitting at the first '！' keeps only the first sentence of each message, so
                    // any detail appended after it is ignored.
                    Assert.Equal(new[] { "请等待当前附件上传完成！", "附件上传失败！" }, modals.Messages.Select(m => m.Split('！')[0] + "！"));
                }
                // The failed upload left the row's type empty.
                Assert.Equal("", Ui.Field<DataGridView>(attachments, "dgvList").Rows[0].Cells["附件类型"].Value);
                form.Close();
            }
            // Both rows are saved with an empty type, so neither upload reached the stored rows.
            Assert.Equal(new[] { "", "" }, SysConfigInfo._BnsSysConfig.GetAttachments(主体种类.案件, owner).Rows.Cast<附件Row>().Select(r => r.附件类型));
        }

        [Fact]
        public void SinglePhotoUploadsAFileThenACameraPhotoAndShowsItAfterARestart()
        {
            string file = Ui.Picture();
            using (Form form = Ui.Shown(Program.SingleForm(owner)))
            {
                using (new Modals(Modals.Open(file)))
                    Ui.Click(form.Controls[0], "btn上传");
                // Right after the upload, the picture box shows the local file.
                Assert.Equal(file, Ui.Field<PictureBox>(form.Controls[0], "picPhoto").ImageLocation);
            }
            附件Row saved = SysConfigInfo._BnsSysConfig.GetAttachments(主体种类.当事人, owner).Rows.Cast<附件Row>().Single();
            Assert.Equal(File.ReadAllBytes(file), Served(saved));
            using (Form form = Ui.Shown(Program.SingleForm(owner)))
            {
                // After a restart, the same row is shown from the server's URL.
                Assert.Equal(SysConfigInfo._BnsSysConfig.GetAttachmentUrl(saved.附件ID, "jpg"), Ui.Field<PictureBox>(form.Controls[0], "picPhoto").ImageLocation);
                using (new Modals(dialog => Ui.Click(dialog, "btn拍照")))
                    Ui.Click(form.Controls[0], "btn高拍仪");
            }
            // Only [0] is read, and it now serves the camera's photo.
            Assert.Equal(File.ReadAllBytes(photo), Served(SysConfigInfo._BnsSysConfig.GetAttachments(主体种类.当事人, owner)[0]));
        }

        [Fact]
        public void SaveDataGivesNewRowsTheOwnerAndKeepsDeletedRowsOut()
        {
            int deleted;
            using (Form form = Ui.Shown(Program.MultiForm(owner)))
            {
                DataGridView grid = Ui.Field<DataGridView>(form.Controls[0], "dgvList");
                for (int i = 0; i < 3; i++)
                    Ui.Click(form.Controls[0], "btn新增附件");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // The middle row's ID is taken before deletion so its absence can be checked
                // later.
                deleted = ((附件Row)((System.Data.DataRowView)grid.Rows[1].DataBoundItem).Row).附件ID;
                // The first delete is answered No and must leave all three rows; the second is
                // answered Yes.
                using (new Modals(Modals.Answer(DialogResult.No), Modals.Answer(DialogResult.Yes)))
                {
                    Ui.Click(form.Controls[0], "btn删除附件");
                    Assert.Equal(3, grid.Rows.Count);
                    Ui.Click(form.Controls[0], "btn删除附件");
                }
                form.Close();
            }
            附件DataTable saved = SysConfigInfo._BnsSysConfig.GetAttachments(主体种类.案件, owner);
            Assert.Equal(2, saved.Count);
            // Owner 0 is searched as well, so the deleted row cannot have been saved under a
            // default owner either.
            Assert.DoesNotContain(deleted, saved.Rows.Cast<附件Row>().Concat(SysConfigInfo._BnsSysConfig.GetAttachments(主体种类.案件, 0).Rows.Cast<附件Row>()).Select(r => r.附件ID));
        }

        [Fact]
        public void UploadAttachmentFilePostsBesideTheServiceAndAnswersAFailuresMessage()
        {
            int id = SysConfigInfo._BnsSysConfig.GetCounter("附件");
            Assert.Equal("OK", SysConfigInfo.UploadAttachmentFile(id, photo, "jpg"));
            Assert.Equal(File.ReadAllBytes(photo), new WebClient().DownloadData(SysConfigInfo._BnsSysConfig.GetAttachmentUrl(id, "jpg")));
            SysConfigInfo._BnsSysConfig.Url = Ui.StdServiceUrl.Replace("/StdService.asmx", "/missing/StdService.asmx");
            Assert.Equal("The remote server returned an error: (404) Not Found.", SysConfigInfo.UploadAttachmentFile(id, photo, "jpg"));
        }

        [Fact]
        public void AFileOver100MBIsRefused()
        {
            string big = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            // SetLength makes the file one byte over 100,000,000 without writing any data.
            using (FileStream stream = File.Create(big))
                stream.SetLength(100000001);
            using (Form form = Ui.Shown(Program.MultiForm(owner)))
            {
                ucMultiAttachments attachments = (ucMultiAttachments)form.Controls[0];
                Ui.Click(attachments, "btn新增附件");
                using (Modals modals = new Modals(Modals.Open(big)))
                {
                    CellClick(attachments, 2, 0);
                    Assert.Equal(new[] { "请上传小于100M的文件！" }, modals.Messages);
                }
                // The refusal comes before any upload starts: the type stays empty and the wait
                // form is never shown.
                Assert.Equal("", Ui.Field<DataGridView>(attachments, "dgvList").Rows[0].Cells["附件类型"].Value);
                Assert.False(Ui.Field<FrmWaiting>(attachments, "frmWaiting").Visible);
            }
            File.Delete(big);
        }

        [Fact]
        public void ViewAndDeleteNeedASelectedRowAndViewOpensOnlyHttpAddresses()
        {
            using (Form form = Ui.Shown(Program.MultiForm(owner)))
            {
                DataGridView grid = Ui.Field<DataGridView>(form.Controls[0], "dgvList");
                Ui.Click(form.Controls[0], "btn新增附件");
                grid.ClearSelection();
                using (Modals modals = new Modals())
                {
                    Ui.Click(form.Controls[0], "btn查看附件");
                    Ui.Click(form.Controls[0], "btn删除附件");
                    ((附件Row)((System.Data.DataRowView)grid.Rows[0].DataBoundItem).Row).存储路径 = "/bin/sh";
                    grid.Rows[0].Selected = true;
                    Ui.Click(form.Controls[0], "btn查看附件");
                    Assert.Equal(new[] { "请先选择要查看的附件信息！", "请先选择要删除的附件信息！", "附件地址无效，无法查看！" }, modals.Messages);
                }
            }
        }

        [Fact]
        public void WithoutACameraTakingAPhotoIsRefused()
        {
            // Without this variable, both controls are expected to find no camera.
            Environment.SetEnvironmentVariable("CAM_OCX_IMAGE", null);
            using (Form single = Ui.Shown(Program.SingleForm(owner)))
            using (Form multi = Ui.Shown(Program.MultiForm(owner)))
            using (Modals modals = new Modals())
            {
                Ui.Click(single.Controls[0], "btn高拍仪");
                Ui.Click(multi.Controls[0], "btn新增附件");
                CellClick((ucMultiAttachments)multi.Controls[0], 3, 0);
                Assert.Equal(Enumerable.Repeat("本功能需配备专用速拍仪才能正常使用，请联系系统技术支持单位！", 2), modals.Messages);
            }
            // Nothing was saved for the single control's 当事人 owner.
            Assert.Equal(0, SysConfigInfo._BnsSysConfig.GetAttachments(主体种类.当事人, owner).Count);
        }
    }
}
