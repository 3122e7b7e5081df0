/*
 * Exercises the settings dialog, the language choice and text translation through frmImage and the
 * shared settings store. xUnit builds a new instance for each test, so the fields capture the UI
 * culture and three stored settings before every test, and Dispose writes them back and saves
 * them. This lets each test change the thread culture and Settings.Default without the change
 * reaching the next test. Dialogs are driven by callbacks passed to TestSupport.WithDialogs, which
 * get the dialog's form and return the DialogResult to answer with.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;
using Settings = IxveZo.PhotoSideBySide.Properties.Settings;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// Tools → Settings, the choice of language and the translation of UI texts.
    /// </summary>
    public class SettingsLanguageTests : IDisposable
    {
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
        private readonly string language = Settings.Default.Language;
        private readonly bool msgActualSizeScale = Settings.Default.MsgActualSizeScale;
        private readonly int maxRecentImages = Settings.Default.MaxRecentImages;

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = this.culture;
            Settings.Default.Language = this.language;
            Settings.Default.MsgActualSizeScale = this.msgActualSizeScale;
            Settings.Default.MaxRecentImages = this.maxRecentImages;
            // Saving matters because the first test saves through the dialog; without it, a later
            // Reload or a new Settings instance would read that test's values and not the restored
            // ones.
            Settings.Default.Save();
        }

        private static void OpenSettings(frmImage form, Func<Form, DialogResult> answer)
        {
            TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiToolsSettings_Click"), answer);
        }

        private static T Find<T>(Form f, string name) where T : Control
        {
            // The search goes through nested containers as well, and the first match is used; a
            // name with no match makes the indexing throw, so a renamed control fails loudly.
            return (T)f.Controls.Find(name, true)[0];
        }

        [Fact]
        public void SettingsAreSavedOnOkAndLeftOnCancel()
        {
            frmImage form = TestSupport.OpenMainWindow();
            // Set before the dialog opens so that its checkbox has to reflect the stored value,
            // which the assertion on actualSizeShown checks.
            Settings.Default.MsgActualSizeScale = true;
            // These start as the opposite of the expected values, so a callback that never ran or
            // read nothing fails the assertions.
            bool zoomShown = true, actualSizeShown = false;
            string detailsShown = null;
            OpenSettings(form, f =>
            {
                zoomShown = Find<CheckBox>(f, "chkShowMessageOnZoom").Checked;
                actualSizeShown = Find<CheckBox>(f, "chkMsgActualSizeScale").Checked;
                Find<TextBox>(f, "txtPersonalDetails").Text = "Dr. A. Test, Main Street 1";
                Find<CheckBox>(f, "chkShowMessageOnCrop").Checked = false;
                Find<CheckBox>(f, "chkMsgActualSizeScale").Checked = false;
                Find<NumericUpDown>(f, "nudMaxRecentImages").Value = 7;
                return DialogResult.OK;
            });
            // The second opening must show what the first OK stored, and its edits must be dropped
            // by Cancel, as the values read after the reload confirm: the details text and 7, not
            // "changed" and 9.
            OpenSettings(form, f =>
            {
                detailsShown = Find<TextBox>(f, "txtPersonalDetails").Text;
                Find<TextBox>(f, "txtPersonalDetails").Text = "changed";
                Find<NumericUpDown>(f, "nudMaxRecentImages").Value = 9;
                return DialogResult.Cancel;
            });
            form.Close();
            Assert.False(zoomShown);
            Assert.True(actualSizeShown);
            Assert.Equal("Dr. A. Test, Main Street 1", detailsShown);

            // settings.xml is read again, as the next start does.
            SettingsHelper.Initialize();
            // Reload drops the in-memory values and reads the saved store again, so the assertions
            // see what was persisted rather than what was only set.
            Settings.Default.Reload();
            Assert.Equal("Dr. A. Test, Main Street 1", SettingsHelper.PersonalDetails);
            Assert.False(SettingsHelper.ShowMessageOnCrop);
            Assert.False(SettingsHelper.ShowMessageOnZoomInZoomOut);
            Assert.False(Settings.Default.MsgActualSizeScale);
            Assert.Equal(7, Settings.Default.MaxRecentImages);
        }

        [Fact]
        public void SettingsKeepTheirValuesAcrossStarts()
        {
            // A fresh store: Mono keeps user.config below XDG_DATA_HOME.
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", TestSupport.NewFolder());
            try
            {
                Settings first = new Settings();
                first.Language = "de-DE";
                first.Save();
                // The next start reads the settings, sets none of them and saves on close.
                Settings second = new Settings();
                Assert.Equal("de-DE", second.Language);
                second.Save();
                Settings third = new Settings();
                Assert.Equal("de-DE", third.Language);
                // VersionURL is never set, so after two saves it must still hold its declared
                // default.
                Assert.Equal(third.Properties["VersionURL"].DefaultValue, third.VersionURL);
            }
            finally
            {
                // Restored even when an assertion fails; a null value from the start clears the
                // variable again.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            }
        }

        [Fact]
        public void SetLanguageReportsOnlyAChange()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            Settings.Default.Language = "de-DE";
            // The culture is en-US and the setting de-DE, so the first call has something to
            // change and reports true; the second finds them equal and reports false.
            Assert.True(frmLanguage.SetLanguage());
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.False(frmLanguage.SetLanguage());
        }

        [Fact]
        public void TextsAreTranslatedWhenTheFileHasThem()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            frmImage form = TestSupport.OpenMainWindow();
            ComboBox zoom = (ComboBox)typeof(frmImage).GetField("cmbZoomMain", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
            form.Close();
            Assert.Contains("An Fenster anpassen", zoom.Items.Cast<object>().Select(i => i.ToString()));
            // A text with no entry comes back as it was passed.
            Assert.Equal("No entry for this text", TranslateHelper.Translate("No entry for this text"));
        }

        [Fact]
        public void MenusShowTheLanguageTheProgramStartsIn()
        {
            foreach (string[] expected in new[] {
                new[] { "de-DE", "Datei", "Erstes Foto", "Ansicht", "Hilfe" },
                new[] { "el-GR", "Αρχείο", "Πρώτη φωτογραφία", "Προβολή", "Βοήθεια" },
                new[] { "en-US", "File", "First Photo", "View", "Help" } })
            {
                // The language is applied before the window is built, so the menus take their
                // texts from the culture it starts in.
                Settings.Default.Language = expected[0];
                frmLanguage.SetLanguage();
                frmImage form = TestSupport.OpenMainWindow();
                ToolStripItemCollection menus = form.Controls.OfType<MenuStrip>().First().Items;
                // Items 0, 1, 3 and 9 of the first menu strip are compared with the expected words
                // in that order.
                string[] shown = { menus[0].Text, menus[1].Text, menus[3].Text, menus[9].Text };
                form.Close();
                Assert.Equal(expected.Skip(1), shown);
            }
        }
    }
}
