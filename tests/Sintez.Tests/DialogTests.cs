/*
 * Checks that the caption dialogs show and store axis captions, and that several forms and a
 * display-name attribute take their text from the culture set beforehand. The first test puts the
 * saved caption settings into a known state, opens each dialog, reads its text boxes, types a
 * value and presses OK, and then reads the setting back. At the end it empties the settings it
 * touched. The theory sets the culture first and only then builds each form, then compares one
 * caption from each form against the expected text for that language.
 */
using System.Windows.Forms;
using Sintez;
using Sintez.Properties;
using Xunit;

namespace Sintez.Tests
{
    /// <summary>
    /// The caption dialogs, and the forms in the language that Program sets.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void CaptionDialogsShowTheSavedCaptionOrTheDefaultAndStoreWhatIsTyped()
        {
            // Fixes the culture so that the dialog and the Resources lookup below run under the
            // same language, whatever the machine's own culture is.
            Sample.SetCulture("en-US");
            // An empty saved X caption must come up as the default Resources.FreqAxis, while the
            // non-empty Y caption must come up as saved.
            Settings.Default.lX_rs = "";
            Settings.Default.lY_rs = "g";
            // The saved value is read only after the dialog is disposed, so the OK click alone has
            // to store it.
            using (var dialog = new plotLabelsRS()) {
                dialog.Show();
                Assert.Equal(Resources.FreqAxis, Sample.Find<TextBox>(dialog, "textBoxX").Text);
                Assert.Equal("g", Sample.Find<TextBox>(dialog, "textBoxY").Text);
                Sample.Find<TextBox>(dialog, "textBoxX").Text = "f, Hz";
                Sample.Find<Button>(dialog, "buttonOK").PerformClick();
            }
            Assert.Equal("f, Hz", Settings.Default.lX_rs);
            // The same check for the time-history dialog: an empty X caption shows Resources.Time,
            // and this time only Y is typed.
            Settings.Default.lX_th = "";
            using (var dialog = new plotLabelsTH()) {
                dialog.Show();
                Assert.Equal(Resources.Time, Sample.Find<TextBox>(dialog, "textBoxX").Text);
                Sample.Find<TextBox>(dialog, "textBoxY").Text = "a, g";
                Sample.Find<Button>(dialog, "buttonOK").PerformClick();
            }
            Assert.Equal("a, g", Settings.Default.lY_th);
            // Empties every setting the test wrote so that later tests start from the defaults;
            // lX_th is already empty.
            Settings.Default.lX_rs = Settings.Default.lY_rs = Settings.Default.lY_th = "";
        }

        /// <summary>
        /// Each row pairs a locale with the literal texts that the forms must show in it.
        /// </summary>
        [Theory]
        [InlineData("ru-RU", "Ось X:", "Отмена", "&Файл", "Ускорение ZPA")]
        [InlineData("en-US", "X axis:", "Cancel", "&File", "ZPA")]
        public void FormsSpeakTheChosenLanguage(string locale, string axis, string cancel, string file, string zpa)
        {
            Sample.SetCulture(locale);
            using (var labels = new PlotLabelsTh())
                Assert.Equal(axis, Sample.Find<Label>(labels, "labelX").Text);
            using (var main = new MainForm(null, false)) {
                Assert.Equal(file, main.MainMenuStrip.Items["fileMenuItem"].Text);
                // The check dialog is built on three empty trees inside the main form's scope.
                using (var check = new CheckDialog(new TreeView(), new TreeView(), new TreeView()))
                    Assert.Equal(cancel, Sample.Find<Button>(check, "buttonCancel").Text);
            }
            // The display name is looked up by key under the culture set above.
            Assert.Equal(zpa, new LocalizedDisplayNameAttribute("critZPA").DisplayName);
        }
    }
}
