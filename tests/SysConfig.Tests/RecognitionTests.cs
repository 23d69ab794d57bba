/*
 * Drives the three recognition dialogs, the ucRecognizeCerts panel and RecognizeCerts directly,
 * while OcrCloud answers the SDK's requests in-process. OcrCloud returns a token for the OAuth
 * path; for a recognition it returns one words_result entry per 字段=值 line in the posted JPEG's
 * comment segments. The constructor connects to StdService and starts OcrCloud; Start returns at
 * once once a listener exists, so calling it for each test is harmless. Tests that expect a result
 * call BuyOcrService first, and the tests about refusal do not.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BLL;
using OcrCloudStub;
using SysConfigApp;
using SysConfigExample;
using Xunit;

namespace SysConfig.Tests
{
    /// <summary>
    /// Certificate recognition behind the OCR service check, with Baidu's SDK sent to the cloud's
    /// stand-in. Only these tests buy the service, by setting the organ's date and keys themselves.
    /// </summary>
    public class RecognitionTests : IDisposable
    {
        /// <summary>
        /// Card fields in OcrCloud's 字段=值 form. Answer keys each words_result entry by the text
        /// before '='. A line image_status=… sets the ID card's status instead of adding a field.
        /// </summary>
        static readonly string[] IDCard = { "姓名=张三", "性别=男", "民族=汉", "出生=19900102", "住址=北京市东城区一条街1号", "公民身份号码=110101199001021234" };
        static readonly string[] VclLicense = { "号牌号码=京A12345", "车辆类型=小型轿车", "所有人=张三", "住址=北京市东城区一条街1号", "使用性质=非营运",
            "品牌型号=某牌SV7000", "车辆识别代号=LSV1234567890", "发动机号码=E12345", "注册日期=20150304", "发证日期=20150305" };
        static readonly string[] DrvLicense = { "证号=110101199001021234", "姓名=张三", "性别=男", "国籍=中国", "住址=北京市东城区一条街1号",
            "出生日期=19900102", "初次领证日期=20100506", "准驾车型=C1", "有效期限=20160506", "至=20260506" };

        public RecognitionTests()
        {
            Program.Connect(Ui.StdServiceUrl);
            OcrCloud.Start();
        }

        public void Dispose()
        {
            // Tests that photograph set this variable themselves, so it is cleared after each one.
            Environment.SetEnvironmentVariable("CAM_OCX_IMAGE", null);
        }

        /// <summary>The test's own purchase of the OCR service: valid through today, with keys.</summary>
        static void BuyOcrService()
        {
            // A date of today counts as valid, as the summary says.
            SysConfigInfo.CurrentEnforceOrgan.OCR有效期 = DateTime.Today;
            SysConfigInfo.CurrentEnforceOrgan.APIKEY = "test api key";
            SysConfigInfo.CurrentEnforceOrgan.SECRETKEY = "test secret key";
        }

        [Fact]
        public void IDCardDialogRecognisesAChosenPictureAndHandsOnTheCert()
        {
            BuyOcrService();
            using (FrmRecognizeIDCard form = Ui.Shown(new FrmRecognizeIDCard()))
            {
                using (new Modals(Modals.Open(Ui.Card(IDCard))))
                    Ui.Click(form, "btn上传");
                Ui.Click(form, "btnOK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // 出生 19900102 is read as a date, 1990-01-02.
                Assert.Equal(new object[] { "张三", "男", "汉", new DateTime(1990, 1, 2), "北京市东城区一条街1号", "110101199001021234" },
                    new object[] { form.Cert.姓名, form.Cert.性别, form.Cert.民族, form.Cert.出生日期, form.Cert.住址, form.Cert.身份证号 });
                // The month label shows 1, without a leading zero.
                Assert.Equal("1", Ui.Field<Label>(form, "lbl出生日期_月").Text);
            }
        }

        [Fact]
        public void VclLicenseDialogRecognisesACameraPhotoAndHandsOnTheCert()
        {
            BuyOcrService();
            // The camera's photo is this card picture, so the camera path is recognised too.
            Environment.SetEnvironmentVariable("CAM_OCX_IMAGE", Ui.Card(VclLicense));
            using (FrmRecognizeVclLicense form = Ui.Shown(new FrmRecognizeVclLicense()))
            {
                using (new Modals(dialog => Ui.Click(dialog, "btn拍照")))
                    Ui.Click(form, "btn拍照");
                Ui.Click(form, "btnOK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The two dates are formatted back as yyyyMMdd, so every field must equal the text
                // after '=' in the same order.
                Assert.Equal(VclLicense.Select(l => l.Split('=')[1]), new[] { form.Cert.号牌号码, form.Cert.车辆类型, form.Cert.所有人, form.Cert.住址,
                    form.Cert.使用性质, form.Cert.品牌型号, form.Cert.车辆识别代号, form.Cert.发动机号码, form.Cert.注册日期.ToString("yyyyMMdd"), form.Cert.发证日期.ToString("yyyyMMdd") });
            }
        }

        [Fact]
        public void DrvLicenseDialogRecognisesTheNewLayoutAndHandsOnTheCert()
        {
            BuyOcrService();
            using (FrmRecognizeDrvLicense form = Ui.Shown(new FrmRecognizeDrvLicense()))
            {
                using (new Modals(Modals.Open(Ui.Card(DrvLicense))))
                    Ui.Click(form, "btn上传");
                Ui.Click(form, "btnOK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // With 有效期限 and 至 both present, the cert is the 新版 layout and both dates are
                // parsed.
                Assert.Equal(new object[] { "新版", "110101199001021234", "C1", new DateTime(2010, 5, 6), new DateTime(2016, 5, 6), new DateTime(2026, 5, 6) },
                    new object[] { form.Cert.版本, form.Cert.证号, form.Cert.准驾车型, form.Cert.初次领证日期, form.Cert.新版有效期限, form.Cert.新版至 });
            }
        }

        [Fact]
        public void PanelPhotographsAndRaisesTheRecognisedCard()
        {
            BuyOcrService();
            Environment.SetEnvironmentVariable("CAM_OCX_IMAGE", Ui.Card(IDCard));
            CertOfIDCard cert = null;
            using (Form form = Ui.Shown(Program.CertsForm()))
            {
                ucRecognizeCerts panel = (ucRecognizeCerts)form.Controls[0];
                // The panel opens its camera when shown, before any click.
                Assert.Equal("高拍仪打开成功", Ui.Field<Label>(panel, "lblMessage").Text);
                panel.UserControlRecognizeIDCard += (s, e) => cert = e;
                Ui.Click(panel, "btn身份证识别");
                form.Close();
            }
            // The handler ran during the click, so cert is filled once the form is closed.
            Assert.Equal("110101199001021234", cert.身份证号);
        }

        [Theory]
        [InlineData("image_status=reversed_side", "未摆正身份证，请摆正后重试！")]
        [InlineData("image_status=blurred", "身份证模糊，请摆正后重试！")]
        [InlineData("image_status=over_exposure", "身份证关键字段反光或过曝，请摆正后重试！")]
        [InlineData("image_status=unknown", "未知状态，请重试！")]
        [InlineData("image_status=other", "异常状态，请重试！other")]
        [InlineData("", "上传的图片中不包含身份证，请重试！")]
        [InlineData("-住址", "识别结果数量有误，请重试！5")]
        public void AnIDCardIsReadOnlyWhenNormalWithSixFields(string change, string message)
        {
            BuyOcrService();
            // "" sends no lines, so Answer finds no words and no status and reports non_idcard.
            // "-住址" drops one line, leaving five fields. Any other change appends a status line,
            // which replaces normal.
            string[] lines = change == "" ? new string[0]
                : change.StartsWith("-") ? IDCard.Where(l => !l.StartsWith(change.Substring(1))).ToArray()
                : IDCard.Concat(new[] { change }).ToArray();
            // Trace for "image_status=other": Answer returns status other with six words, and the
            // expected message ends with the unknown status itself.
            Assert.Equal(message, Assert.ThrowsAny<Exception>(() => new RecognizeCerts().RecognizeIDCard(Ui.Card(lines))).Message);
        }

        [Fact]
        public void TheOldDrivingLicenceLayoutKeepsItsPeriodAsTextAndDatesMustBeYyyyMMdd()
        {
            BuyOcrService();
            // The first eight 新版 lines, through 准驾车型, plus a start date and a period of "6年" with
            // no 至. This is the 旧版 layout.
            string[] old = DrvLicense.Take(8).Concat(new[] { "有效起始日期=20100506", "有效期限=6年" }).ToArray();
            CertOfDrvLicense cert = new RecognizeCerts().RecognizeDrvLicense(Ui.Card(old));
            // The period stays text, and 新版至 keeps DateTime's default.
            Assert.Equal(new object[] { "旧版", new DateTime(2010, 5, 6), "6年", DateTime.MinValue }, new object[] { cert.版本, cert.旧版有效起始日期, cert.旧版有效期限, cert.新版至 });
            old[5] = "出生日期=1990";
            // old[5] is 出生日期. Four digits instead of yyyyMMdd make the read throw.
            Assert.Throws<ArgumentOutOfRangeException>(() => new RecognizeCerts().RecognizeDrvLicense(Ui.Card(old)));
        }

        [Fact]
        public void AFailedRecognitionLeavesNoCertToHandOn()
        {
            BuyOcrService();
            using (FrmRecognizeIDCard form = Ui.Shown(new FrmRecognizeIDCard()))
            using (Modals modals = new Modals(Modals.Open(Ui.Card(IDCard)), Modals.Open(Ui.Picture())))
            {
                Ui.Click(form, "btn上传");
                Ui.Click(form, "btn上传");
                Ui.Click(form, "btnOK");
                // The second picture has no card text, so it failed and cleared the cert the first
                // upload had produced.
                Assert.Null(form.Cert);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                // The failure message carries the service's reason after its own sentence.
                Assert.Equal(new[] { "身份证识别失败，请重试！上传的图片中不包含身份证，请重试！", "没有识别结果！" }, modals.Messages);
            }
        }

        [Fact]
        public void TheServiceIsCheckedBeforeItsKeys()
        {
            string card = Ui.Card(DrvLicense);
            using (FrmRecognizeDrvLicense form = Ui.Shown(new FrmRecognizeDrvLicense()))
            using (Modals modals = new Modals(Modals.Open(card), Modals.Answer(DialogResult.OK), Modals.Open(card)))
            {
                Ui.Click(form, "btn上传");
                // Only the date is bought here; the keys are left unset.
                SysConfigInfo.CurrentEnforceOrgan.OCR有效期 = DateTime.Today;
                Ui.Click(form, "btn上传");
                Ui.Click(form, "btnOK");
                // The expiry message comes first, then the missing-key message once the date is
                // valid. So the service date is checked before the keys.
                Assert.Equal(new[] { "您单位的增值服务已过期，请联系软件开发单位！", "您单位的OCR服务密钥尚未设置，请联系软件开发单位！", "没有识别结果！" }, modals.Messages);
            }
        }

        [Fact]
        public void ThePanelsCameraClosesWhenItsFormDisposesIt()
        {
            Environment.SetEnvironmentVariable("CAM_OCX_IMAGE", Ui.Card(IDCard));
            ucRecognizeCerts panel = new ucRecognizeCerts();
            AxCam_OcxLib.AxCam_Ocx camera = Ui.Field<AxCam_OcxLib.AxCam_Ocx>(panel, "axCam_Ocx1");
            using (Ui.Shown(new Form { Controls = { panel } }))
            {
                panel.InitControls();
                // A return of 0 means the camera captured while the form was shown.
                Assert.Equal(0, camera.CaptureImage(Ui.Picture()));
            }
            // After the form is disposed, the same call returns -1: the panel closed its camera
            // along with the form.
            Assert.Equal(-1, camera.CaptureImage(Ui.Picture()));
        }

        [Fact]
        public void PanelRefusesWithoutTheServiceAndWithoutAnOpenCamera()
        {
            Environment.SetEnvironmentVariable("CAM_OCX_IMAGE", Ui.Card(IDCard));
            using (Form form = Ui.Shown(Program.CertsForm()))
            using (Modals modals = new Modals())
            {
                Ui.Click(form.Controls[0], "btn身份证识别");
                // Without the service bought, the panel refuses before photographing.
                Assert.Equal(new[] { "身份证识别失败，请重试！您单位的增值服务已过期！" }, modals.Messages);
                form.Close();
            }
            // With no camera image set, the panel must find no camera.
            Environment.SetEnvironmentVariable("CAM_OCX_IMAGE", null);
            BuyOcrService();
            using (Form form = Ui.Shown(Program.CertsForm()))
            using (Modals modals = new Modals())
            {
                ucRecognizeCerts panel = (ucRecognizeCerts)form.Controls[0];
                Assert.Equal("本机未连接任何速拍仪", Ui.Field<Label>(panel, "lblMessage").Text);
                Assert.False(Ui.Field<Button>(panel, "btn行驶证识别").Enabled);
                // The button is disabled, so its handler is invoked by reflection to check that it
                // still refuses on its own.
                typeof(ucRecognizeCerts).GetMethod("btn行驶证识别_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(panel, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { "行驶证识别失败，请重试！高拍仪未开启，无法拍照" }, modals.Messages);
                form.Close();
            }
        }
    }
}
