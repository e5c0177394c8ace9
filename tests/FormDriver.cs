using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace GalneRa.Tests
{
    /// <summary>
    /// Drives the program's forms as a learner would: starts the main window on a fresh copy of
    /// the shipped database, shows forms, fills their boxes and clicks their handlers.
    /// </summary>
    static class FormDriver
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static FrmUKeMain StartMain()
        {
            string data = Path.Combine(Path.GetDirectoryName(typeof(FrmUKeMain).Assembly.Location), "Data");
            File.Delete(Path.Combine(data, "Topic.mdb"));
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) f.Dispose();
            PublicCls.Bool_XZZT = false;
            FrmUKeMain main = new FrmUKeMain();
            // The question archives are read from a copy whose folder's name holds a hyphen, as an
            // install folder's may.
            main.DataPath = Path.Combine(Path.GetTempPath(), "galnera-data" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                string copy = main.DataPath + file.Substring(data.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return main;
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Members).GetValue(form);
        }

        public static string Text(object form, string name)
        {
            return Get<Control>(form, name).Text;
        }

        public static void Type(object form, string name, string text)
        {
            Get<Control>(form, name).Text = text;
        }

        public static void Click(object form, string handler, EventArgs e = null)
        {
            form.GetType().GetMethod(handler, Members).Invoke(form, new object[] { null, e ?? EventArgs.Empty });
        }

        public static T Open<T>() where T : Form
        {
            foreach (Form f in Application.OpenForms)
                if (f is T && f.Visible) return (T)f;
            return null;
        }

        /// <summary>
        /// Runs the action and answers the first message box it shows; returns that box's
        /// caption, or null when none was shown.
        /// </summary>
        public static string AnswerMessageBox(Action action)
        {
            string caption = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        caption = f.Text;
                        timer.Stop();
                        f.Close();
                        return;
                    }
            };
            timer.Start();
            action();
            timer.Stop();
            return caption;
        }
    }
}
