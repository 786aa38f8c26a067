/*
 * A dialog for editing the X and Y axis captions: it pre-fills each text box from the stored
 * setting, using a resource default when the setting is empty, and OK writes both boxes back to
 * the settings and closes.
 */
using System;
using System.Windows.Forms;

namespace Sintez
{
    public partial class plotLabelsTH : Form
    {
        public plotLabelsTH()
        {
            InitializeComponent();
            // An empty stored caption counts as unset, so the resource default is shown instead.
            if (Properties.Settings.Default.lX_th != "")
                textBoxX.Text = Properties.Settings.Default.lX_th;
            else
                textBoxX.Text = Properties.Resources.Time;
            if (Properties.Settings.Default.lY_th != "")
                textBoxY.Text = Properties.Settings.Default.lY_th;
            else
                textBoxY.Text = Properties.Resources.AccAxis;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Values are copied into the settings object unvalidated, so an empty box stores an
            // empty string and the default reappears next time.
            Properties.Settings.Default.lX_th = textBoxX.Text;
            Properties.Settings.Default.lY_th = textBoxY.Text;
            Close();
        }
    }
}
