namespace BLL.WebService.SysConfig
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>The client of the business web service StdService.asmx; its address is in Url.</summary>
    [WebServiceBinding(Name = "StdServiceSoap", Namespace = "http://tempuri.org/")]
    public class StdService : SoapHttpClientProtocol
    {
        /// <summary>The 案由, 违章事实 and enforcement organ rows.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetSysDB")]
        public SysDB GetSysDB()
        {
            return (SysDB)Invoke("GetSysDB", new object[0])[0];
        }

        /// <summary>The next unused ID of the table.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetCounter")]
        public int GetCounter(string 表名)
        {
            return (int)Invoke("GetCounter", new object[] { 表名 })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/SaveFacts")]
        public string SaveFacts(违章事实DataTable 违章事实)
        {
            return (string)Invoke("SaveFacts", new object[] { 违章事实 })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAttachments")]
        public 附件DataTable GetAttachments(主体种类 主体种类, int 主体对象ID)
        {
            return (附件DataTable)Invoke("GetAttachments", new object[] { 主体种类, 主体对象ID })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/SaveAttachments")]
        public string SaveAttachments(附件DataTable 附件)
        {
            return (string)Invoke("SaveAttachments", new object[] { 附件 })[0];
        }

        /// <summary>The http address at which the uploaded file is served.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetAttachmentUrl")]
        public string GetAttachmentUrl(int 附件ID, string 附件类型)
        {
            return (string)Invoke("GetAttachmentUrl", new object[] { 附件ID, 附件类型 })[0];
        }
    }
}
