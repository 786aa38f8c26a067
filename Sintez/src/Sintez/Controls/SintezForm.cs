using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Sintez.Controls
{
	/// <summary>
	/// A form with a help page: F1 (with KeyPreview, from any of its controls) or the title bar's
	/// help button shows the page named by HelpTopic, from the Help folder beside the program.
	/// </summary>
	public class SintezForm : Form
	{
		readonly string _helpTopic;

		/// <summary>
		/// helpTopic is the page of a form whose topic never changes; a form whose topic does
		/// overrides HelpTopic instead.
		/// </summary>
		public SintezForm(string helpTopic)
		{
			_helpTopic = helpTopic;
		}

		protected virtual string HelpTopic
		{
			get { return _helpTopic; }
		}

		void ShowHelp()
		{
			Help.ShowHelp(this, Path.Combine(Application.StartupPath, "Help", HelpTopic));
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1) {
				ShowHelp();
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		protected override void OnHelpButtonClicked(CancelEventArgs e)
		{
			ShowHelp();
			e.Cancel = true;
			base.OnHelpButtonClicked(e);
		}
	}
}
