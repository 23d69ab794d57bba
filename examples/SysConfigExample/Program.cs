/*
 * Runs one screen of the application by hand. Main reads a screen name and an optional ID from the
 * arguments. It opens the signature pad without a server, and for every other known screen it
 * first calls Connect, which loads the shared web service client and data set that the screens
 * read. Each builder returns a form hosting one control, wired so that results print to the
 * console as name=value lines and attachments save on close.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using AxPPAXSignToolLib;
using BLL;
using BLL.WebService;
using BLL.WebService.SysConfig;
using SysConfigApp;

namespace SysConfigExample
{
    /// <summary>
    /// Does the enclosing application's part and opens the screen named by the first argument.
    /// </summary>
    public static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string screen = args.Length > 0 ? args[0] : "";
            // A missing screen name becomes "" and leads to the usage line. A second argument must
            // parse as an int, otherwise int.Parse throws FormatException before any screen opens.
            // Without a second argument, id is 1.
            int id = args.Length > 1 ? int.Parse(args[1]) : 1;
            if (screen == "sign")
            {
                Application.Run(SignForm());
                return;
            }
            // The name is checked before Connect, so an unknown name prints the usage line without
            // contacting the service.
            if (Array.IndexOf(new[] { "facts", "idcard", "vcl", "drv", "certs", "multi", "single" }, screen) < 0)
            {
                Console.WriteLine("usage: SysConfigExample facts [案由ID] | idcard | vcl | drv | certs | multi [对象ID] | single [对象ID] | sign");
                return;
            }
            // Reads the address from the StdServiceUrl appSettings key. A missing key yields null,
            // which Connect assigns to Url as it is.
            Connect(ConfigurationManager.AppSettings["StdServiceUrl"]);
            switch (screen)
            {
                case "facts":
                    // Without an explicit ID, the first 案由 row loaded by Connect is used. An empty
                    // 案由 table makes Rows[0] throw IndexOutOfRangeException.
                    Application.Run(FactsForm(args.Length > 1 ? id : SysConfigInfo._sysdb.案由[0].案由ID));
                    break;
                case "idcard":
                    FrmRecognizeIDCard idcard = new FrmRecognizeIDCard();
                    if (idcard.ShowDialog() == DialogResult.OK) Print(idcard.Cert);
                    break;
                case "vcl":
                    FrmRecognizeVclLicense vcl = new FrmRecognizeVclLicense();
                    if (vcl.ShowDialog() == DialogResult.OK) Print(vcl.Cert);
                    break;
                case "drv":
                    FrmRecognizeDrvLicense drv = new FrmRecognizeDrvLicense();
                    if (drv.ShowDialog() == DialogResult.OK) Print(drv.Cert);
                    break;
                case "certs":
                    Application.Run(CertsForm());
                    break;
                case "multi":
                    Application.Run(MultiForm(id));
                    break;
                case "single":
                    Application.Run(SingleForm(id));
                    break;
            }
        }

        /// <summary>
        /// What the application does before it opens a screen: points the web service client at
        /// the server, fills the data set from it and sets the current enforcement organ.
        /// </summary>
        public static void Connect(string url)
        {
            SysConfigInfo._BnsSysConfig.Url = url;
            // Clear runs before Merge, so a second Connect replaces the rows instead of merging
            // into old ones. Merge fills the existing typed tables by matching on table name.
            SysConfigInfo._sysdb.Clear();
            SysConfigInfo._sysdb.Merge(SysConfigInfo._BnsSysConfig.GetSysDB());
            // The first 执法机关 row becomes the current organ. With no rows, the indexer throws.
            SysConfigInfo.CurrentEnforceOrgan = SysConfigInfo._sysdb.执法机关[0];
        }

        public static FrmFacts FactsForm(int 案由ID)
        {
            // Rows.Find looks up the 案由ID primary key and returns null for an unknown ID, so dr案由
            // can be null.
            return new FrmFacts { dr案由 = (案由Row)SysConfigInfo._sysdb.案由.Rows.Find(案由ID) };
        }

        /// <summary>The recognition panel; its events print the result, and closing closes the camera.</summary>
        public static Form CertsForm()
        {
            ucRecognizeCerts certs = new ucRecognizeCerts();
            certs.UserControlRecognizeIDCard += (s, cert) => Print(cert);
            certs.UserControlRecognizeVclLicense += (s, cert) => Print(cert);
            certs.UserControlRecognizeDrvLicense += (s, cert) => Print(cert);
            Form form = Host(certs, "证件识别");
            // InitControls runs on Load rather than at construction, so it happens only once the
            // form is about to show.
            form.Load += (s, e) => certs.InitControls();
            form.FormClosed += (s, e) => certs.Dispose();
            return form;
        }

        /// <summary>A case's attachments, saved when the form closes as the owner's save would.</summary>
        public static Form MultiForm(int 对象ID)
        {
            ucMultiAttachments attachments = new ucMultiAttachments();
            attachments.InitControls(主体种类.案件);
            attachments.ShowData(对象ID);
            attachments.SetControlsEnabledMode(true);
            Form form = Host(attachments, "附件");
            // SaveData runs on FormClosing, before the form's controls are disposed, with the same
            // 对象ID that ShowData loaded.
            form.FormClosing += (s, e) => attachments.SaveData(对象ID);
            return form;
        }

        /// <summary>A party's photo.</summary>
        public static Form SingleForm(int 对象ID)
        {
            ucSingleAttachment photo = new ucSingleAttachment();
            photo.InitControls(主体种类.当事人);
            photo.ShowData(对象ID);
            photo.SetControlsEnabledMode(true);
            return Host(photo, "照片");
        }

        static Form Host(Control control, string title)
        {
            // ClientSize is taken from the control's size before Dock is set to Fill. The form
            // opens at the control's designed size, and after that the control follows the form.
            Form form = new Form { Text = title, ClientSize = control.Size };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            return form;
        }

        static void Print(object cert)
        {
            foreach (var property in cert.GetType().GetProperties())
            {
                // Prints every public property of the object's runtime type, whatever class the
                // dialog or event hands over.
                Console.WriteLine(property.Name + "=" + property.GetValue(cert, null));
            }
        }

        /// <summary>Hosts the signature pad as a caller would, reporting what each call throws.</summary>
        public static Form SignForm()
        {
            var form = new Form { Text = "签名", ClientSize = new Size(420, 300) };
            var sign = new AxPPAXSignTool { Location = new Point(10, 10), Size = new Size(400, 220) };
            var status = new Label { Location = new Point(10, 270), AutoSize = true };
            var btnClear = new Button { Text = "清除", Location = new Point(10, 238) };
            var btnSave = new Button { Text = "保存", Location = new Point(100, 238) };
            // report runs one call and puts "OK" or the exception's type and text in the status
            // label, so an exception from a control call does not escape the event handler.
            Action<Action> report = call =>
            {
                try { call(); status.Text = "OK"; }
                catch (Exception ex) { status.Text = ex.GetType().Name + " " + ex; }
            };
            form.Controls.AddRange(new Control[] { btnClear, btnSave, status });
            form.Shown += (s, e) =>
            {
                // Mono has no COM: creating the control's handle throws, so it is placed once the
                // form shows and stays an empty box whose calls throw InvalidActiveXStateException.
                try { form.Controls.Add(sign); }
                catch (NotSupportedException) { }
                // Sets the canvas to the control's 400x220 size and the pen to black RGB (0,0,0)
                // at width 2, just after the control is added.
                report(() => { sign.SetCanvasSize(400, 220); sign.SetPenColor(0, 0, 0); sign.SetPenWidth(2); });
            };
            btnClear.Click += (s, e) => report(() => sign.Clear());
            btnSave.Click += (s, e) => report(() => sign.SaveToFile());
            return form;
        }
    }
}
