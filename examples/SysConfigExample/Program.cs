using System;
using System.Drawing;
using System.Windows.Forms;
using AxPPAXSignToolLib;

namespace SysConfigExample
{
    /// <summary>
    /// Does the enclosing application's part and opens the screen named by the first argument.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            switch (args.Length > 0 ? args[0] : "")
            {
                case "sign":
                    Application.Run(SignForm());
                    break;
                default:
                    Console.WriteLine("usage: SysConfigExample sign");
                    break;
            }
        }

        /// <summary>Hosts the signature pad as a caller would, reporting what each call throws.</summary>
        static Form SignForm()
        {
            var form = new Form { Text = "签名", ClientSize = new Size(420, 300) };
            var sign = new AxPPAXSignTool { Location = new Point(10, 10), Size = new Size(400, 220) };
            var status = new Label { Location = new Point(10, 270), AutoSize = true };
            var btnClear = new Button { Text = "清除", Location = new Point(10, 238) };
            var btnSave = new Button { Text = "保存", Location = new Point(100, 238) };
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
                report(() => { sign.SetCanvasSize(400, 220); sign.SetPenColor(0, 0, 0); sign.SetPenWidth(2); });
            };
            btnClear.Click += (s, e) => report(() => sign.Clear());
            btnSave.Click += (s, e) => report(() => sign.SaveToFile());
            return form;
        }
    }
}
