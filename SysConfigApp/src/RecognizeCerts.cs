/*
 * Reads an image file and sends its bytes to the Baidu OCR client for ID card, vehicle license or
 * driving license recognition, then copies named fields from the JSON result into a certificate
 * object. The single client is built in the constructor from keys on
 * SysConfigInfo.CurrentEnforceOrgan, so that organ must be set before construction. Each method
 * throws an Exception with a user-facing message when the status or field count is unexpected.
 * Other failures, such as a missing file, an absent field or a malformed date, reach the caller
 * unchanged because every catch only rethrows.
 */
namespace SysConfigApp
{
    using BLL;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Drawing.Imaging;
    using System.IO;


    public class RecognizeCerts
    {
        /// <summary>
        /// Shared by all three recognition methods.
        /// </summary>
        Baidu.Aip.Ocr.Ocr client;

        public RecognizeCerts()
        {
            // The keys are read once, so later changes to the current organ do not affect this
            // instance.
            client = new Baidu.Aip.Ocr.Ocr(SysConfigInfo.CurrentEnforceOrgan.APIKEY, SysConfigInfo.CurrentEnforceOrgan.SECRETKEY);
        }

        #region 身份证

        public CertOfIDCard RecognizeIDCard(string strImgPath)
        {
            try
            {
                var image = File.ReadAllBytes(strImgPath);
                // "front" requests the photo side, which carries the six fields read below.
                var oResult = client.Idcard(image, "front");
                // Every status except "normal" throws, so parsing only runs on a usable image.
                string strStatus = oResult["image_status"].ToString();
                switch (strStatus)
                {
                    case "reversed_side":
                        throw new Exception("未摆正身份证，请摆正后重试！");
                    case "non_idcard":
                        throw new Exception("上传的图片中不包含身份证，请重试！");
                    case "blurred":
                        throw new Exception("身份证模糊，请摆正后重试！");
                    case "over_exposure":
                        throw new Exception("身份证关键字段反光或过曝，请摆正后重试！");
                    case "unknown":
                        throw new Exception("未知状态，请重试！");
                    case "normal":
                        // Six is the number of fields copied below. A result with any other count
                        // is rejected even if those six keys are present.
                        if (Convert.ToInt32(oResult["words_result_num"].ToString()) != 6)
                        {
                            throw new Exception("识别结果数量有误，请重试！" + oResult["words_result_num"].ToString());
                        }
                        break;
                    default:
                        throw new Exception("异常状态，请重试！" + strStatus);
                }
                var oCert = new CertOfIDCard();
                oCert.姓名 = oResult["words_result"]["姓名"]["words"].ToString();
                oCert.性别 = oResult["words_result"]["性别"]["words"].ToString();
                oCert.民族 = oResult["words_result"]["民族"]["words"].ToString();
                string strDate = oResult["words_result"]["出生"]["words"].ToString();
                // Recognized dates come back as eight digits and are reshaped before parsing, e.g.
                // "19900105" becomes "1990-01-05". A string shorter than eight characters makes
                // Substring throw.
                oCert.出生日期 = Convert.ToDateTime(strDate.Substring(0, 4) + "-" + strDate.Substring(4, 2) + "-" + strDate.Substring(6, 2));
                oCert.住址 = oResult["words_result"]["住址"]["words"].ToString();
                oCert.身份证号 = oResult["words_result"]["公民身份号码"]["words"].ToString();
                return oCert;
            }
            catch
            {
                // A bare throw keeps the original stack trace; the catch adds nothing else.
                throw;
            }
        }
        #endregion

        #region 行驶证

        public CertOfVclLicense RecognizeVclLicense(string strImgPath)
        {
            try
            {
                var image = File.ReadAllBytes(strImgPath);
                var oResult = client.VehicleLicense(image);
                // Ten matches the eight text fields and two dates read below.
                if (Convert.ToInt32(oResult.GetValue("words_result_num").ToString()) != 10)
                {
                    throw new Exception("识别结果数量有误，请重试！" + oResult.GetValue("words_result_num").ToString());
                }
                var oVehicle = new CertOfVclLicense();
                oVehicle.号牌号码 = oResult["words_result"]["号牌号码"]["words"].ToString();
                oVehicle.车辆类型 = oResult["words_result"]["车辆类型"]["words"].ToString();
                oVehicle.所有人 = oResult["words_result"]["所有人"]["words"].ToString();
                oVehicle.住址 = oResult["words_result"]["住址"]["words"].ToString();
                oVehicle.使用性质 = oResult["words_result"]["使用性质"]["words"].ToString();
                oVehicle.品牌型号 = oResult["words_result"]["品牌型号"]["words"].ToString();
                oVehicle.发动机号码 = oResult["words_result"]["发动机号码"]["words"].ToString();
                oVehicle.车辆识别代号 = oResult["words_result"]["车辆识别代号"]["words"].ToString();
                string strDate = oResult["words_result"]["注册日期"]["words"].ToString();
                // Uses the same eight-digit to yyyy-MM-dd reshaping as the ID card birth date.
                oVehicle.注册日期 = Convert.ToDateTime(strDate.Substring(0, 4) + "-" + strDate.Substring(4, 2) + "-" + strDate.Substring(6, 2));
                strDate = oResult["words_result"]["发证日期"]["words"].ToString();
                oVehicle.发证日期 = Convert.ToDateTime(strDate.Substring(0, 4) + "-" + strDate.Substring(4, 2) + "-" + strDate.Substring(6, 2));
                return oVehicle;
            }
            catch
            {
                // Rethrows unchanged, like the ID card method.
                throw;
            }
        }
        #endregion

        #region 驾驶证
        public CertOfDrvLicense RecognizeDrvLicense(string strImgPath)
        {
            try
            {
                var image = File.ReadAllBytes(strImgPath);
                var oResult = client.DrivingLicense(image);
                // The same count of ten is required for both the old and new license layouts
                // handled below.
                if (Convert.ToInt32(oResult.GetValue("words_result_num").ToString()) != 10)
                {
                    throw new Exception("识别结果数量有误，请重试！" + oResult.GetValue("words_result_num").ToString());
                }
                var oDrvLicense = new CertOfDrvLicense();
                oDrvLicense.姓名 = oResult["words_result"]["姓名"]["words"].ToString();
                oDrvLicense.性别 = oResult["words_result"]["性别"]["words"].ToString();
                string strDate = oResult["words_result"]["出生日期"]["words"].ToString();
                oDrvLicense.出生日期 = Convert.ToDateTime(strDate.Substring(0, 4) + "-" + strDate.Substring(4, 2) + "-" + strDate.Substring(6, 2));
                oDrvLicense.住址 = oResult["words_result"]["住址"]["words"].ToString();
                oDrvLicense.证号 = oResult["words_result"]["证号"]["words"].ToString();
                oDrvLicense.国籍 = oResult["words_result"]["国籍"]["words"].ToString();
                oDrvLicense.准驾车型 = oResult["words_result"]["准驾车型"]["words"].ToString();
                strDate = oResult["words_result"]["初次领证日期"]["words"].ToString();
                oDrvLicense.初次领证日期 = Convert.ToDateTime(strDate.Substring(0, 4) + "-" + strDate.Substring(4, 2) + "-" + strDate.Substring(6, 2));
                // The JObject indexer returns null for a missing key, so the absence of 有效起始日期
                // selects the new layout.
                if (oResult["words_result"]["有效起始日期"] == null)
                {
                    oDrvLicense.版本 = "新版";
                    // In the new layout 有效期限 holds a date and 至 holds the end date, so both are
                    // parsed.
                    strDate = oResult["words_result"]["有效期限"]["words"].ToString();
                    oDrvLicense.新版有效期限 = Convert.ToDateTime(strDate.Substring(0, 4) + "-" + strDate.Substring(4, 2) + "-" + strDate.Substring(6, 2));
                    strDate = oResult["words_result"]["至"]["words"].ToString();
                    oDrvLicense.新版至 = Convert.ToDateTime(strDate.Substring(0, 4) + "-" + strDate.Substring(4, 2) + "-" + strDate.Substring(6, 2));
                }
                else
                {
                    oDrvLicense.版本 = "旧版";
                    strDate = oResult["words_result"]["有效起始日期"]["words"].ToString();
                    oDrvLicense.旧版有效起始日期 = Convert.ToDateTime(strDate.Substring(0, 4) + "-" + strDate.Substring(4, 2) + "-" + strDate.Substring(6, 2));
                    // In the old layout 有效期限 is kept as raw text and is not parsed as a date.
                    oDrvLicense.旧版有效期限 = oResult["words_result"]["有效期限"]["words"].ToString();
                }
                return oDrvLicense;
            }
            catch
            {
                // Rethrows unchanged; callers receive both the validation exceptions and any
                // parsing failures.
                throw;
            }
        }
        #endregion
    }
}
