/*
 * Starts the program: sets visual styles and the UI language, hands the command line to
 * ArgsHelper, takes up to two photo paths from Module.args, then shows the context menu, reporting
 * any start-up failure as an error.
 */
using System;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmLanguage.SetLanguage();
            ArgsHelper.ExamineArgsForAlreadyRunning(Environment.GetCommandLineArgs());
            if (Module.args.Length > 1) frmImage.SELECTED_FIRST_IMAGE_FILEPATH = Module.args[1];
            if (Module.args.Length > 2) frmImage.SELECTED_SECOND_IMAGE_FILEPATH = Module.args[2];
            try
            {
                ContextMenuHelper.InitApp();
                ContextMenuHelper.DisplayContextMenu();
            }
            catch (Exception ex)
            {
                Module.ShowError(ex);
            }
        }
    }
}
