namespace BLL
{
    using System;
    using System.Net;
    using System.Text;
    using BLL.WebService.SysConfig;

    /// <summary>
    /// What the screens share: the business web service's client, the data set filled from it
    /// and the enforcement organ the user works for. The enclosing application sets them up.
    /// </summary>
    public static class SysConfigInfo
    {
        public static StdService _BnsSysConfig = new StdService();

        public static SysDB _sysdb = new SysDB();

        public static 执法机关Row CurrentEnforceOrgan;

        /// <summary>
        /// Posts the file to the upload page beside the web service and returns its answer ("OK"),
        /// or the error's message when the upload fails.
        /// </summary>
        public static string UploadAttachmentFile(int 附件ID, string fileName, string extension)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    byte[] answer = client.UploadFile(_BnsSysConfig.Url.Replace("/StdService.asmx",
                        "/AcceptPhotos.aspx?TYPE=附件&ID=" + 附件ID + "&EXTENSION=" + extension), "POST", fileName);
                    return Encoding.UTF8.GetString(answer);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
