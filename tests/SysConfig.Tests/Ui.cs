using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SysConfig.Tests
{
    /// <summary>
    /// Answers, in order, the modal windows that open while it lives, and records the text of each
    /// message box. A window with no answer left is closed.
    /// </summary>
    sealed class Modals : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<Action<Form>> answers;
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public Modals(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || !seen.Add(form)) continue;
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

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    static class Ui
    {
        /// <summary>Read once: Mono's configuration stops answering once the screens have run.</summary>
        public static readonly string StdServiceUrl = ConfigurationManager.AppSettings["StdServiceUrl"];

        /// <summary>A private field of a form or control, such as one of its child controls.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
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
