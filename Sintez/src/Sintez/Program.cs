/*
 * Startup entry point. It registers the .sm file association under the current user's classes key
 * and parses the command line for an optional file, a locale switch and a log switch. It then
 * applies the saved locale as the thread and resource culture and initializes Sentinel protection
 * with a key id from the registry. Finally it runs MainForm and logs out of Sentinel afterwards.
 * The helpers show message boxes owned by MainForm and titled with the application name.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SentinelNET;
using SmProject;
using Microsoft.Win32;

namespace Sintez
{
	static class Program
	{
		#region Св-ва
		/// <summary>
		/// Set only in Main just before Application.Run, so messages shown while parsing arguments
		/// get a null owner.
		/// </summary>
		private static MainForm _mainForm;
		public static MainForm MainForm { get { return _mainForm; } }
		#endregion

		/// <summary>
		/// Главная точка входа для приложения.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// A failure to register the association only shows a warning, and startup continues.
			try
			{
				string extension = ".sm";
				string shellKeyName = "Sintez-M";

				// The quoted %1 makes the shell pass the opened file path as the first argument.
				string openCmd = Application.ExecutablePath.ToLower() + " \"%1\"";
				RegistryKey rkApp = Registry.CurrentUser.OpenSubKey("Software", true).
					OpenSubKey("Classes", true).CreateSubKey(extension);


				rkApp.SetValue("", shellKeyName);

				rkApp = Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("Classes", true).CreateSubKey(shellKeyName);
				RegistryKey rkDefIcon = rkApp.CreateSubKey("DefaultIcon");
				string productName = Application.ProductName;
				// With executable path c:\app\Sintez.exe (17 chars) and product name Sintez (6),
				// 17 - 6 - 4 = 7 keeps "c:\app\", so the icon path becomes
				// c:\app\applications_science.ico.
				string Prefix = openCmd.Remove(Application.ExecutablePath.Length - productName.Length - 4);
				rkDefIcon.SetValue("", Prefix + "applications_science.ico");
				rkApp = rkApp.CreateSubKey("shell");
				rkApp = rkApp.CreateSubKey("open");
				rkApp = rkApp.CreateSubKey("command");
				rkApp.SetValue("", openCmd);
			}
			catch (Exception ex)
			{
				ShowMessageBox(ex.Message);
			}
			String[] args = Environment.GetCommandLineArgs(); 
			String FileName = null;
			String StrLocale = null;
			Boolean Log = false;
			Boolean ErrArg = false;
			// args[0] is the executable, so more than three real arguments skips parsing entirely.
			if (args.Length > 4)
				ShowMessageBox(Properties.Resources.ToManyArguments);
			else
			{ 
			    for (int i=1; i < args.Length; ++i)
			    {
			        if ((args[i].Length > 0) && ((args[i][0]=='-')||(args[i][0]=='/')))
			        {
			            // Compares the two characters after the switch sign with "l:", accepting
			            // forms such as -l:en or /L:ru.
			            if (String.Compare("l:", 0, args[i], 1, 2, StringComparison.OrdinalIgnoreCase)==0)
			            { 
			                if (StrLocale!=null)
			                    ErrArg=true;
			                else 
			                {
					            StrLocale=args[i].Substring(3, args[i].Length-3);
					            if (String.Compare("ru", StrLocale, StringComparison.OrdinalIgnoreCase)==0)
					                StrLocale="ru-RU";
					            else
							        if (String.Compare("en", StrLocale, StringComparison.OrdinalIgnoreCase)==0)
					                    StrLocale="en-US";
					                else 
					                    ErrArg=true;
				            }
				            // Saving the valid locale keeps it for later launches too, because
				            // Locale is read from settings below.
				            if (!ErrArg)
				            {
					            Properties.Settings.Default.Locale=StrLocale;
					            Properties.Settings.Default.Save();
				            }
			            }
			            else 
			            if (String.Compare("log", 0, args[i], 1, 3, StringComparison.OrdinalIgnoreCase)==0)
			                Log=true;
			            else 
					        ErrArg=true;
		            }
			        else 
			        if ((FileName==null) && (args[i].Length > 0))
					    FileName=args[i];
				    else 
					    ErrArg=true;
			        // The first invalid argument is reported and parsing stops; values already
			        // accepted stay in effect.
			        if (ErrArg)
			        {	
					    FormatMessageBox(Properties.Resources.InvalidArgument, args[i]);
			            break;
				    }
			    } 
			}
			// The culture always comes from the saved Locale (default ru-RU). The decimal
			// separator is forced to "." so numbers use a point even under ru-RU.
			Properties.Resources.Culture = new CultureInfo(Properties.Settings.Default.Locale);
			Properties.Resources.Culture.NumberFormat.NumberDecimalSeparator = ".";
			Thread.CurrentThread.CurrentCulture = Properties.Resources.Culture;
			Thread.CurrentThread.CurrentUICulture = Properties.Resources.Culture;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			long protectionKeyId = 0;
			// If this key is missing, the protection key id stays 0.
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\SOLMETOR\Sintez-M\Settings");
			if (key != null)
				protectionKeyId = Convert.ToInt64(key.GetValue("ProtectionKeyId", 0));
           
			Sentinel.InitInstance(ProductId.V2, 60, 300, protectionKeyId, 0);


			// Any exception from building the form or from its message loop is shown as a stop
			// dialog. The finally block logs out of Sentinel in every case.
			try
			{ 
				_mainForm = new MainForm(FileName, Log);
				Application.Run(_mainForm);
			}
			catch (Exception ex)
			{
				ShowMessageBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				Sentinel.Logout();

			}
		}
		#region методы
		public static void  ShowMessageBox(string strText)
		{
			MessageBox.Show(MainForm, strText, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		public static void FormatMessageBox(string format, params object[] args)
		{
			MessageBox.Show(MainForm, String.Format(format, args), Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static DialogResult ShowMessageBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(MainForm, text, Properties.Resources.AppName, buttons, icon);
		}

		public static void ShowMessageBox(string text, MessageBoxIcon icon)
		{
			MessageBox.Show(MainForm, text, Properties.Resources.AppName, MessageBoxButtons.OK, icon);
		}
		/// <summary>
		/// Returns true only when the user presses Yes.
		/// </summary>
		public static bool MessageBoxYesNo(string text)
		{
			return MessageBox.Show(MainForm, text,
					   Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}
		#endregion
	}
}
