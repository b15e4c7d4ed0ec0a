using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Application;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Packages;
using Garletor.Desktop.Studio.Main;
using Garletor.ProjectApi;
using Xunit;

namespace Garletor.Tests.Start
{
	/// <summary>
	/// The start path: one instance per user serves ApplicationService, later launches hand their
	/// argument to it, and the main window acts on the argument. Run under xvfb-run.
	/// </summary>
	public class StartTests
	{
		private static string ExePath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Garletor.Desktop.Studio.Application.exe"); }
		}

		private static Process Launch(string argument)
		{
			// The path is quoted because the base directory may contain spaces.
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + ExePath + "\" " + argument);
			info.UseShellExecute = false;
			return Process.Start(info);
		}

		[Fact]
		public void ASecondLaunchReachesTheFirstInstanceAndEnds()
		{
			Process first = Launch("preload");
			try
			{
				// The user name's slashes and backslashes become dots so the name stays one
				// segment of the service URL.
				string url = "ipc://Synergy_" + Environment.UserName.Replace('\\', '.').Replace('/', '.') + "/ApplicationService";
				ApplicationService service = (ApplicationService)Activator.GetObject(typeof(ApplicationService), url);
				DateTime until = DateTime.Now.AddSeconds(90);
				// This polls for up to 90 s until the first instance answers. Once time runs out
				// or the first process has exited, the filter lets the exception through and the
				// test fails instead of looping.
				while (true)
				{
					try
					{
						service.Test();
						break;
					}
					catch (Exception) when (DateTime.Now < until && !first.HasExited)
					{
						Thread.Sleep(500);
					}
				}
				// A preload launch waits here until a later launch hands over an argument.
				Assert.False(service.ContinueAfterPreloading);

				Process second = Launch("notes.txt");
				// The second launch must pass its argument to the running instance and end by
				// itself, without staying open.
				Assert.True(second.WaitForExit(60000), "The second launch did not hand over and end.");
				Assert.Equal(0, second.ExitCode);
				Assert.True(service.ContinueAfterPreloading);
				Assert.False(first.HasExited);
			}
			finally
			{
				// The first instance is killed so it cannot outlive the test and answer a later
				// test's launch.
				if (!first.HasExited)
					first.Kill();
			}
		}

		/// <summary>
		/// Runs the action with a watcher that records and closes every window it opens, so a
		/// modal dialog ends instead of blocking the test.
		/// </summary>
		private static List<Form> RunClosingDialogs(Form owner, MethodInvoker action)
		{
			List<Form> opened = new List<Form>();
			// A Windows Forms timer ticks on the UI thread, so it still fires while a modal dialog
			// runs its own message loop.
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				timer.Interval = 200;
				timer.Tick += delegate
				{
					// This copies OpenForms first because closing a form while enumerating would
					// change the collection.
					foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
					{
						// The opened list keeps a dialog that is still closing from being recorded
						// or closed again on a later tick.
						if (form != owner && !opened.Contains(form))
						{
							opened.Add(form);
							form.Close();
						}
					}
				};
				timer.Start();
				action();
			}
			return opened;
		}

		private static MainForm CreateMainForm()
		{
			UserSettings.Load();
			MachineSettings.Load();
			ViewManager.Current = new ViewManager();
			MainForm form = new MainForm();
			AppUtil.MainForm = form;
			return form;
		}

		[Fact]
		public void TheMainWindowOpensAPackageFileAndIgnoresOtherFiles()
		{
			using (MainForm form = CreateMainForm())
			{
				// The extension is upper-case, so the match must ignore case.
				string package = Path.Combine(Path.GetTempPath(), "Handed Over" + FileTypes.ProjectPackageFileExtension.ToUpper());

				List<Form> opened = RunClosingDialogs(form, delegate { form.HandleCommandLineParameter(package); });
				OpenPackageWizard wizard = Assert.IsType<OpenPackageWizard>(Assert.Single(opened));
				Assert.Equal(package, wizard.Data.PackageFilePath);

				// A file of another type (and, without the file-based translation licence, a
				// project file) opens nothing and reports no error.
				Assert.Empty(RunClosingDialogs(form, delegate { form.HandleCommandLineParameter("notes.txt"); }));
				Assert.Empty(RunClosingDialogs(form, delegate { form.HandleCommandLineParameter("Project" + FileTypes.ProjectFileExtension); }));
			}
		}

		[Fact]
		public void TheOptionsDialogSavesAChangedOptionThatTheNextStartReads()
		{
			UserSettings.Load();
			int original = ApplicationOptions.LeadTime;
			// The test picks a value that differs from the stored one, so the save has something
			// to change.
			int leadTime = original == 20 ? 21 : 20;
			try
			{
				using (OptionsDialog dialog = new OptionsDialog())
				{
					dialog.Pages.Add(new StartViewOptionsPropertyPage());
					dialog.Show();
					((NumericUpDown)dialog.Controls.Find("_numericUpDownLeadtime", true)[0]).Value = leadTime;
					((Button)dialog.Controls.Find("_okButton", true)[0]).PerformClick();
				}
				UserSettings.Save();

				// The next start loads the saved settings.
				ApplicationOptions.LeadTime = 2;
				UserSettings.Load();
				Assert.Equal(leadTime, ApplicationOptions.LeadTime);
			}
			finally
			{
				// This restores the user's setting even if an assertion failed.
				ApplicationOptions.LeadTime = original;
				UserSettings.Save();
			}
		}
	}
}
