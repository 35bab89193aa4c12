/*
 * Checks that PrefsForm fills its boxes from the XML at prefsFilePath and that pressing OK writes
 * changes back to that file. The second form is never shown, so the saved values must load when
 * the form is built.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Linkersoft2.Tests
{
    public class PrefsTests
    {
        [Fact]
        public void SavedPreferencesAreInTheFileAndShowAgain()
        {
            // File.WriteAllText does not create folders, so the preferences folder is made first
            // for a fresh profile.
            Directory.CreateDirectory(Path.GetDirectoryName(PrefsForm.prefsFilePath));
            File.WriteAllText(PrefsForm.prefsFilePath, "<LinkerSoftPrefs><DefaultPrinter>(Printing Disabled)</DefaultPrinter><Location>Winnipeg</Location></LinkerSoftPrefs>");
            using (PrefsForm prefs = new PrefsForm())
            {
                prefs.Show();
                Assert.Equal("Winnipeg", prefs.Controls["locationBox"].Text);
                prefs.Controls["locationBox"].Text = "Brandon";
                ((Button)prefs.Controls["okButton"]).PerformClick();
            }
            Assert.Contains("<Location>Brandon</Location>", File.ReadAllText(PrefsForm.prefsFilePath));
            using (PrefsForm prefs = new PrefsForm())
            {
                Assert.Equal("Brandon", prefs.Controls["locationBox"].Text);
                Assert.Equal("(Printing Disabled)", ((ComboBox)prefs.Controls["printerBox"]).SelectedItem);
            }
        }
    }
}
