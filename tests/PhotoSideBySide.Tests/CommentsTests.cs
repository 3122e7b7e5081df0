/*
 * Checks that text typed under the main photo, and a set ruler scale, are stored per photo in the
 * piccomments table and read back. The tests call frmImage's handlers directly or by reflection
 * rather than through real input, and read the table with MDBAdapter queries. xUnit builds a new
 * instance for each test, so each test gets its own data folder. Forms opened along the way are
 * gathered and closed in Dispose. MDBAdapter's shared connection is closed both before and after
 * each test, so no test reuses another's database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// Comments and ruler scales kept per photo in the piccomments table, through frmImage's own handlers.
    /// </summary>
    public class CommentsTests : IDisposable
    {
        readonly string folder = TestSupport.NewFolder();
        /// <summary>
        /// Every window a test opens, so Dispose can close it even when an assertion fails midway.
        /// </summary>
        readonly List<Form> forms = new List<Form>();

        public CommentsTests()
        {
            // The connection is static: start each test on the database of its own data folder.
            MDBAdapter.CloseConnection();
        }

        public void Dispose()
        {
            foreach (Form f in this.forms) f.Close();
            MDBAdapter.CloseConnection();
        }

        /// <summary>
        /// The window is assigned inside the lambda, so Quiet can also assert that opening showed
        /// no dialog.
        /// </summary>
        frmImage Open(string photo)
        {
            frmImage form = null;
            Quiet(() => form = TestSupport.OpenMainWindow(photo));
            this.forms.Add(form);
            return form;
        }

        /// <summary>
        /// Reads the private text box by its field name; renaming the field makes GetField return
        /// null and every test using this fail.
        /// </summary>
        static TextBox Comments(frmImage form)
        {
            return (TextBox)typeof(frmImage).GetField("txtMainComments", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs the action and checks that it showed no error.
        /// </summary>
        static void Quiet(Action action)
        {
            Assert.Empty(TestSupport.WithDialogs(action));
        }

        /// <summary>
        /// Types the text under the main photo and leaves the box.
        /// </summary>
        static void Type(frmImage form, string text)
        {
            // Setting Text raises no Leave event, so the save handler is called by hand with a
            // null sender.
            Comments(form).Text = text;
            Quiet(() => form.txtMainComments_Leave(null, EventArgs.Empty));
        }

        static DataTable Rows(string photo)
        {
            return MDBAdapter.GetDataTableQuery("select * from [piccomments] where RelativePath='" + MDBAdapter.FixQuotes(IxveZo.PhotoSideBySide.Module.GetRelativePath(photo)) + "'");
        }

        /// <summary>
        /// Depth first: each child comes before its own descendants; the starting control itself is
        /// not yielded.
        /// </summary>
        static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child)) yield return grandchild;
            }
        }

        [Fact]
        public void CommentsComeBackAfterARestartAndEachPhotoKeepsItsOwn()
        {
            string a = TestSupport.Photo(this.folder, "a.png", 40, 30, Color.Red);
            string b = TestSupport.Photo(this.folder, "b.png", 40, 30, Color.Blue);
            frmImage form = Open(a);
            Type(form, "mole on the left arm");
            // Closing the window before the restart below.
            Quiet(form.Close);

            // Start again on the same data folder, as the next run of the program does.
            MDBAdapter.CloseConnection();
            // The new window opens on photo a, just as the first run did, so its comment can be
            // read back.
            frmImage.SELECTED_FIRST_IMAGE_FILEPATH = a;
            frmImage again = new frmImage();
            this.forms.Add(again);
            // DoEvents lets the window's pending show and load messages run before the assertions.
            Quiet(() => { again.Show(); Application.DoEvents(); });
            Assert.Equal("mole on the left arm", Comments(again).Text);
            Assert.Equal("mole on the left arm", again.MainImageArgs.MoleImage.Comments);

            // Info & Comments shows the stored comment, and OK keeps it.
            string shown = null;
            // The callback answers OK to every dialog, but records text only from the info window.
            TestSupport.WithDialogs(() => TestSupport.Handler(again, "tiMainInfoComments_Click"), f =>
            {
                if (f is frmImageInfo) shown = f.Controls["txtComments"].Text;
                return DialogResult.OK;
            });
            Assert.Equal("mole on the left arm", shown);
            // Pressing OK on unchanged text leaves the stored comment as it was.
            Assert.Equal("mole on the left arm", Rows(a).Rows[0]["comments"]);

            Quiet(() => again.LoadPhoto(b, true));
            // Photo b has no row, so the box must be cleared rather than keep a's text.
            Assert.Equal("", Comments(again).Text);
        }

        [Fact]
        public void FirstSaveInsertsTheRowAndLaterSavesUpdateIt()
        {
            string a = TestSupport.Photo(this.folder, "a.png", 40, 30, Color.Red);
            frmImage form = Open(a);
            Type(form, "first");
            Assert.Equal("first", Rows(a).Rows[0]["comments"]);

            Type(form, "second");
            Type(form, "");
            DataTable rows = Rows(a);
            // Three saves leave one row: only the first inserts, and saving an empty string stores
            // "" rather than dropping the row.
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("", rows.Rows[0]["comments"]);
        }

        [Fact]
        public void APathWithAQuoteKeepsItsComments()
        {
            // The file name holds single quotes, which the stored path and the query built in Rows
            // must both survive.
            string a = TestSupport.Photo(this.folder, "o'brien's mole.png", 40, 30, Color.Red);
            frmImage form = Open(a);
            Type(form, "it's healing");
            // The box is cleared without Leave, so the reload below can only refill it from the
            // database.
            Comments(form).Text = "";

            Quiet(() => form.LoadPhoto(a, true));
            Assert.Equal("it's healing", Comments(form).Text);
        }

        [Fact]
        public void ASetRulerScaleIsSavedOnLeaveAndComesBackWhenOpened()
        {
            string a = TestSupport.Photo(this.folder, "a.png", 40, 30, Color.Red);
            frmImage form = Open(a);
            form.MainImageArgs.RulerScale = 2.5m;
            form.MainImageArgs.RulerScaleWasSet = true;
            // The comments did not change: the set scale alone makes the row be written.
            Quiet(() => form.txtMainComments_Leave(null, EventArgs.Empty));

            Quiet(() => form.LoadPhoto(a, true));
            Assert.True(form.MainImageArgs.RulerScaleWasSet);
            Assert.Equal(2.5m, form.MainImageArgs.RulerScale);
        }

        [Fact]
        public void ImportActualSizeScaleCopiesTheScaleOfAnotherPhoto()
        {
            string a = TestSupport.Photo(this.folder, "a.png", 40, 30, Color.Red);
            string b = TestSupport.Photo(this.folder, "b.png", 40, 30, Color.Blue);
            frmImage form = Open(b);
            form.MainImageArgs.RulerScale = 3.25m;
            form.MainImageArgs.RulerScaleWasSet = true;
            Quiet(() => form.txtMainComments_Leave(null, EventArgs.Empty));

            Quiet(() => form.LoadPhoto(a, true));
            // Precondition: photo a has no scale of its own, so a set scale afterwards can only
            // come from the import.
            Assert.False(form.MainImageArgs.RulerScaleWasSet);
            // Mono's dialog deadlocks when closed while it makes thumbnails of the photos in the folder it
            // opens, which is the last one any dialog showed: this one opens in an empty folder.
            ((FileDialog)typeof(frmImage).GetField("openFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).InitialDirectory = TestSupport.NewFolder();
            // Same handler as above, but here the menu item is passed as the sender. The callback
            // types b's path into every plain ComboBox and clicks each button labelled Open.
            List<string> seen = TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiImportActualSizeScaleMain_Click", form.tiImportActualSizeScaleMain), f =>
            {
                // Mono's file dialog: type the name of the other photo and press Open.
                foreach (Control c in All(f)) if (c.GetType() == typeof(ComboBox)) c.Text = b;
                foreach (Control c in All(f)) if (c is Button && c.Text == "Open") ((Button)c).PerformClick();
                return DialogResult.OK;
            });
            // Exactly one dialog text is recorded during the import.
            Assert.Single(seen);
            Assert.True(form.MainImageArgs.RulerScaleWasSet);
            Assert.Equal(3.25m, form.MainImageArgs.RulerScale);
        }

        [Fact]
        public void InfoAndCommentsShowsThePhotoAndHandsTheEditedCommentsBack()
        {
            string a = TestSupport.Photo(this.folder, "a.png", 40, 30, Color.Red);
            frmImage form = Open(a);
            Type(form, "before");

            string shown = null;
            // Other dialogs are accepted untouched; only the info window's comment is read and
            // then replaced.
            List<string> seen = TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiMainInfoComments_Click"), f =>
            {
                if (!(f is frmImageInfo)) return DialogResult.OK;
                shown = f.Controls["txtComments"].Text;
                f.Controls["txtComments"].Text = "after";
                return DialogResult.OK;
            });
            Assert.Equal("before", shown);
            string text = Assert.Single(seen);
            // The recorded dialog text names the file, its 40 x 30 size and its length in bytes,
            // as FileInfo reports it.
            Assert.Contains(a, text);
            Assert.Contains("40 x 30", text);
            Assert.Contains(new FileInfo(a).Length + " bytes", text);
            // The edited text goes back both to the box under the photo and to the stored row.
            Assert.Equal("after", Comments(form).Text);
            Assert.Equal("after", Rows(a).Rows[0]["comments"]);
        }
    }
}
