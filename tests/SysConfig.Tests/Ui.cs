using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SysConfig.Tests
{
    /// <summary>
    /// Answers, in order, the modal windows that open while it lives, and records the text of each
    /// message box. A window with no answer left is closed. A window shown again is answered again
    /// (a file dialog reuses its window).
    /// </summary>
    sealed class Modals : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<Action<Form>> answers;
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Modals(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || !answered.Add(form)) continue;
                    FormClosedEventHandler closed = null;
                    closed = (sender, args) =>
                    {
                        answered.Remove(form);
                        form.FormClosed -= closed;
                    };
                    form.FormClosed += closed;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null) Messages.Add((string)text.GetValue(form));
                    if (this.answers.Count > 0) this.answers.Dequeue()(form);
                    else form.Close();
                }
            };
            timer.Start();
        }

        public static Action<Form> Answer(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        /// <summary>
        /// Answers a file dialog with the file chosen, as its 打开 button does, but without that
        /// button's wait for Mono's thumbnail thread, which can deadlock while the folder loads.
        /// </summary>
        public static Action<Form> Open(string path)
        {
            return form =>
            {
                FileDialog dialog = Ui.Field<FileDialog>(form, "owner");
                dialog.FileName = path;
                typeof(FileDialog).GetField("disable_form_closed_event", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, true);
                form.DialogResult = DialogResult.OK;
            };
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    static class Ui
    {
        /// <summary>Read once, at first use: under Mono, once System.Web is loaded this file is no longer read.</summary>
        public static readonly string StdServiceUrl = ConfigurationManager.AppSettings["StdServiceUrl"];

        /// <summary>A private field of a form or control, such as one of its child controls.</summary>
        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null) type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(object owner, string button)
        {
            Field<Button>(owner, button).PerformClick();
        }

        /// <summary>A small JPEG picture of a colour of its own, in a new file.</summary>
        public static string Picture()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
            using (Bitmap bitmap = new Bitmap(8, 8))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(Color.FromArgb(255, Color.FromArgb(Guid.NewGuid().GetHashCode())));
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            return path;
        }

        /// <summary>A picture of a card: its text goes, as UTF-8 lines, into a JPEG comment segment.</summary>
        public static string Card(params string[] lines)
        {
            string path = Picture();
            byte[] jpeg = File.ReadAllBytes(path);
            byte[] text = Encoding.UTF8.GetBytes(string.Join("\n", lines));
            byte[] segment = new byte[] { 0xFF, 0xFE, (byte)((text.Length + 2) >> 8), (byte)(text.Length + 2) }.Concat(text).ToArray();
            File.WriteAllBytes(path, jpeg.Take(2).Concat(segment).Concat(jpeg.Skip(2)).ToArray());
            return path;
        }

        /// <summary>Lets the form's events run until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 400 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(25);
            }
            Assert.True(condition());
        }

        /// <summary>Shows the form and lets it load and lay out.</summary>
        public static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
