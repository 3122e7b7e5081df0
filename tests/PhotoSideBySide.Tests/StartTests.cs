/*
 * Opens the main window with no photos through TestSupport, checks that it is visible, then closes
 * it.
 */
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensAndCloses()
        {
            frmImage form = TestSupport.OpenMainWindow();
            Assert.True(form.Visible);
            form.Close();
        }
    }
}
