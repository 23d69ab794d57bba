// Stand-in for the upload page AcceptPhotos.aspx: stores the posted file where the web server
// serves it (the ignored folder uploads/) and answers "OK".
namespace StdServiceStub
{
    using System;
    using System.IO;
    using System.Web.UI;

    public class AcceptPhotos : Page
    {
        public const string Folder = "uploads/";

        protected override void OnLoad(EventArgs e)
        {
            string folder = Server.MapPath("~/" + Folder);
            Directory.CreateDirectory(folder);
            Request.Files[0].SaveAs(Path.Combine(folder, Request.QueryString["ID"] + "." + Request.QueryString["EXTENSION"]));
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("OK");
        }
    }
}
