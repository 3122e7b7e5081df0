using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// Photos made for a test, and the main window as the program opens it behind the licence check.
    /// </summary>
    public static class TestSupport
    {
        /// <summary>
        /// The program loads its data files from Application.StartupPath, which in a test run is the
        /// test host's folder: the files shipped beside the program are put there too.
        /// </summary>
        static TestSupport()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                string name = Path.GetFileName(file);
                string target = Path.Combine(Application.StartupPath, name);
                if (!File.Exists(target) && (name == "belbenexLanguageDownloader.exe" || !name.EndsWith(".exe") && !name.EndsWith(".dll") && !name.EndsWith(".pdb") && !name.EndsWith(".config")))
                    File.Copy(file, target);
            }
        }

        /// <summary>
        /// A fresh folder whose name has a capital, as most real photo folders (~/Pictures) do.
        /// </summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Psbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Writes a photo filled with one colour, its left half in the second colour when one is given.
        /// </summary>
        public static string Photo(string folder, string name, int width, int height, Color color, Color? left = null)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(color);
                    if (left.HasValue) g.FillRectangle(new SolidBrush(left.Value), 0, 0, width / 2, height);
                }
                bmp.Save(path, Module.String2ImageFormat(path));
            }
            return path;
        }

        /// <summary>
        /// Points the program's data folder at a new folder with the help messages turned off,
        /// then opens the main window with the photos given, as Program.Main hands them on.
        /// </summary>
        public static frmImage OpenMainWindow(string first = "", string second = "")
        {
            string data = NewFolder();
            SettingsHelper.DBDirectory = data;
            SettingsHelper.DBFilepath = Path.Combine(data, "Photo Side-by-Side.mdb");
            File.WriteAllText(Path.Combine(data, "settings.xml"),
                "<Settings><ShowMessageOnZoomInZoomOut>false</ShowMessageOnZoomInZoomOut><ShowMessageOnCrop>false</ShowMessageOnCrop><PersonalDetails></PersonalDetails></Settings>");
            IxveZo.PhotoSideBySide.Properties.Settings.Default.CheckWeek = false;
            frmImage.SELECTED_FIRST_IMAGE_FILEPATH = first;
            frmImage.SELECTED_SECOND_IMAGE_FILEPATH = second;
            // The pointer is put in the screen's corner, away from the photos, as earlier tests move it.
            Cursor.Position = new Point(0, 0);
            frmImage form = new frmImage();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Runs the action; every dialog or message box it opens is handed to answer (which may
        /// set controls) and then closed with the result answer returns. Returns the texts that
        /// the dialogs showed, title and labels included.
        /// </summary>
        public static List<string> WithDialogs(Action action, Func<Form, DialogResult> answer = null)
        {
            List<string> seen = new List<string>();
            HashSet<Form> before = new HashSet<Form>();
            foreach (Form f in Application.OpenForms) before.Add(f);
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(CollectionOf(Application.OpenForms)))
                {
                    if (before.Contains(f) || !f.Visible || !f.Modal) continue;
                    before.Add(f);
                    seen.Add(AllText(f));
                    f.DialogResult = answer == null ? DialogResult.OK : answer(f);
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>
        /// Runs one of the form's own event handlers, as a click on its control does.
        /// </summary>
        public static object Handler(object target, string name, object sender = null, EventArgs e = null)
        {
            object result = target.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                .Invoke(target, new object[] { sender, e ?? EventArgs.Empty });
            Application.DoEvents();
            return result;
        }

        private static IEnumerable<Form> CollectionOf(FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        public static string AllText(Control c)
        {
            string text = c.Text;
            // Mono's message box paints its text instead of holding it in a label.
            var field = c.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (field != null) text += "\n" + field.GetValue(c);
            foreach (Control child in c.Controls) text += "\n" + AllText(child);
            return text;
        }
    }
}
