using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
namespace clipmon32.Tests
{
    /// <summary>
    /// Drives the program's windows under Xvfb.
    /// </summary>
    static class Ui
    {
        public static string Plist
        {
            get { return Path.Combine(SDK.Utility.AppDataPath, "Clipboard.NET.plist"); }
        }

        /// <summary>
        /// Starts the main window as Program does, from no saved preferences unless kept is true.
        /// </summary>
        public static uxWindow Start(bool kept = false)
        {
            if (!kept)
                File.Delete(Plist);
            uxWindow window = new uxWindow();
            window.Show();
            Pump(300);
            return window;
        }

        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        public static bool PumpUntil(Func<bool> done, int ms = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        public static void Click(object owner, string menuItem)
        {
            Get<ToolStripMenuItem>(owner, menuItem).PerformClick();
        }

        /// <summary>
        /// Copies text from another program, as a user's copy would.
        /// </summary>
        public static void CopyElsewhere(string text)
        {
            ProcessStartInfo start = new ProcessStartInfo("xsel", "-b -i") { UseShellExecute = false, RedirectStandardInput = true };
            using (Process xsel = Process.Start(start))
            {
                xsel.StandardInput.Write(text);
                xsel.StandardInput.Close();
                xsel.WaitForExit();
            }
        }

        public static void Key(string keys)
        {
            XdoTool("key " + keys);
        }

        /// <summary>
        /// Clicks the control with the mouse, so the click reaches the running loop as the user's does;
        /// PerformClick from a timer runs inside Mono's GetMessage, before the loop looks at the result.
        /// </summary>
        public static void MouseClick(Control control)
        {
            System.Drawing.Point point = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            XdoTool(string.Format("mousemove {0} {1} click 1", point.X, point.Y));
        }

        private static void XdoTool(string arguments)
        {
            using (Process xdotool = Process.Start("xdotool", arguments))
                xdotool.WaitForExit();
        }

        /// <summary>
        /// Runs open, which shows a modal window, and hands that window to act once it is up.
        /// </summary>
        public static void WhileModal(Action open, Action<Form> act)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible);
                    if (dialog == null)
                        return;
                    timer.Stop();
                    act(dialog);
                };
                timer.Start();
                open();
            }
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
                foreach (Control control in new[] { child }.Concat(All(child)))
                    yield return control;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
