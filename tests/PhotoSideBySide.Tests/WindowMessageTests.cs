/*
 * Tests that paths sent to an already open main window by a copy-data window message load into
 * that window. SendPaths packs the string into the message structure and calls the form's
 * protected WndProc directly. After each message, the test checks which path became the main image
 * and which became the compare image.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    public class WindowMessageTests
    {
        // Delivers WM_COPYDATA as Windows would: the structure in unmanaged memory, its address in LParam.
        private static void SendPaths(frmImage form, string data)
        {
            MessageHelper.COPYDATASTRUCT cds = new MessageHelper.COPYDATASTRUCT();
            cds.lpData = data;
            // Byte count of the UTF-16 text plus its terminating null. For example, a 10-character
            // path gives (10 + 1) * 2 = 22.
            cds.cbData = (data.Length + 1) * 2;
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            try
            {
                Marshal.StructureToPtr(cds, ptr, false);
                Message m = Message.Create(form.Handle, 0x4A, IntPtr.Zero, ptr);
                object[] args = { m };
                // WndProc is protected, so reflection reaches it. The buffer is freed once this
                // call returns, so the form reads the data within the call.
                typeof(frmImage).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            }
            finally { Marshal.FreeHGlobal(ptr); }
        }

        [Fact]
        public void PathsHandedToTheRunningWindowOpenInIt()
        {
            string dir = TestSupport.NewFolder();
            string a = TestSupport.Photo(dir, "a.png", 40, 30, Color.Red);
            string b = TestSupport.Photo(dir, "b.png", 40, 30, Color.Green);
            string c = TestSupport.Photo(dir, "c.png", 40, 30, Color.Blue);
            frmImage form = TestSupport.OpenMainWindow();
            try
            {
                SendPaths(form, a);
                Assert.Equal(a, form.MainImageArgs.Filepath);
                Assert.Null(form.CompareImageArgs);

                // A second single path fills the compare slot and leaves the main image unchanged.
                SendPaths(form, b);
                Assert.Equal(a, form.MainImageArgs.Filepath);
                Assert.Equal(b, form.CompareImageArgs.Filepath);

                // Two quoted paths in one message replace both images: the first becomes main, the
                // second compare.
                SendPaths(form, "\"" + c + "\" \"" + a + "\"");
                Assert.Equal(c, form.MainImageArgs.Filepath);
                Assert.Equal(a, form.CompareImageArgs.Filepath);

                // The static list holds every path opened during the test.
                foreach (string path in new[] { a, b, c })
                    Assert.Contains(path, frmImage.OpenedImageFilepaths);
            }
            finally { form.Close(); }
        }
    }
}
