using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Wizard page for showing the preview of the contents of a package being opened.
	/// </summary>
	public class OpenPackageWizardPreviewPage : WizardInteriorPage
	{
		private string _previewReportFilePath;
		private string _messagePath;
		private bool _isValid;
		private bool _reportLoaded;

		private IContainer components = null;
		private WebBrowser _webBrowser;
		private Label packageDetailsLabel;
		private BorderPanel borderPanel1;

		/// <summary>
		/// Constructs an <see cref="OpenPackageWizardPreviewPage"/>.
		/// </summary>
		public OpenPackageWizardPreviewPage()
		{
			InitializeComponent();
		}

		public OpenPackageWizardData Data
		{
			get { return ((OpenPackageWizard)Wizard).Data; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// The loading page is shown first; its Navigated event starts building the preview.
			SetReportLoadingMessage(string.Format(StringResources.OpenPackagePreviewPage_OpeningPackage, Path.GetFileName(Data.PackageFilePath)));
		}

		/// <summary>
		/// Sets a message to be shown until the report is completely loaded (if a larger report, etc).
		/// </summary>
		/// <param name="message"></param>
		public void SetReportLoadingMessage(string message)
		{
			_messagePath = Path.Combine(Path.GetTempPath(), "ReportLoading" + this.GetHashCode() + ".html");
			using (StreamWriter writer = new StreamWriter(_messagePath, false, System.Text.Encoding.Unicode))
			{
				writer.WriteLine(string.Format("<html><head><title>{0}</title></head><body><table width=\"100%\" height=\"100%\" style=\"font-family:Tahoma;font-size:12pt;font-weight:bold;color: #005941;text-align:center;\"><tr><td valign=\"center\">", message));
				writer.WriteLine(message);
				writer.WriteLine("</td></tr></table></body></html>");
			}
			
			_webBrowser.Navigate("file://" + _messagePath);
		}

        /// <summary>
        /// Runs in a seperate thread.
        /// Saves the preview report to a temporary file so the UI thread stays responsive.
        /// </summary>
        private void SavePreviewReport()
        {
            if (!Data.PackagePreviewInfo.IsDisposed)
            {
                try
                {
                    // A fresh GUID name keeps the file from clashing with other previews.
                    _previewReportFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".html");
                    Data.PackagePreviewInfo.SavePreviewReport(_previewReportFilePath);
                }
                catch (Exception ex)
                {
                    AppUtil.HandleException(AppUtil.MainForm, ex);
                }
            }
        }

        /// <summary>
        /// Invoked in the UI thread.
        /// </summary>
        private void AfterSavingPreviewReport()
        {
            // Next or Cancel may dispose the preview while the worker runs; after that the result
            // is dropped.
            if (!Data.PackagePreviewInfo.IsDisposed)
            {
                _reportLoaded = true;

                _webBrowser.Navigate("file://" + _previewReportFilePath);

                // Next is enabled only when the package preview is valid.
                _isValid = Data.PackagePreviewInfo.IsValid;

                Wizard.UpdateButtonState();
            }
        }

		public override bool HasNextPage
		{
			get { return _isValid; }
		}

		public override void Next()
		{
			Data.PackagePreviewInfo.Dispose();
		}

		public override void Cancel()
		{
			Data.PackagePreviewInfo.Dispose();
		}

		private void _webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			// Until the report has loaded, every navigation is of the loading page.
			if (!_reportLoaded)
			{
				// Remove the "loading..." message before loading the report.
				File.Delete(_messagePath);

				// Save the preview report in a seperate thread to keep the UI responsive.
                if (_previewReportFilePath == null && !Data.PackagePreviewInfo.IsDisposed)
				{
					// Starts only once: the null path check stops a second navigation from saving
					// again.
					AsyncWorker worker = new AsyncWorker(this, new AsyncWorkerStart(SavePreviewReport), new AsyncWorkerStart(AfterSavingPreviewReport));
					worker.Start();
				}
				return;
			}

			_webBrowser.ObjectForScripting = new ReportControlObjectForScripting(Data);

			// The report is already shown, so its temp file is removed.
			if (_previewReportFilePath != null && File.Exists(_previewReportFilePath))
			{
				File.Delete(_previewReportFilePath);
			}
		}

		/// <summary>
		/// Displays the online help for this wizard page.
		/// </summary>
		public override void Help()
		{
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_PREVIEWING_A_PACKAGE_BEFORE_OPENING);
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OpenPackageWizardPreviewPage));
			_webBrowser = new WebBrowser();
			packageDetailsLabel = new Label();
			borderPanel1 = new BorderPanel();
			_bodyPanel.SuspendLayout();
			borderPanel1.SuspendLayout();
			SuspendLayout();

			_bodyPanel.Controls.Add(borderPanel1);
			_bodyPanel.Controls.Add(packageDetailsLabel);

			resources.ApplyResources(_webBrowser, "_webBrowser");
			_webBrowser.MinimumSize = new Size(20, 20);
			_webBrowser.Name = "_webBrowser";
			_webBrowser.Navigated += new WebBrowserNavigatedEventHandler(_webBrowser_Navigated);

			resources.ApplyResources(packageDetailsLabel, "packageDetailsLabel");
			packageDetailsLabel.Name = "packageDetailsLabel";

			resources.ApplyResources(borderPanel1, "borderPanel1");
			borderPanel1.Controls.Add(_webBrowser);
			borderPanel1.Name = "borderPanel1";

			Image = ImageResources.package_open;
			Name = "OpenPackageWizardPreviewPage";
			resources.ApplyResources(this, "$this");
			_bodyPanel.ResumeLayout(false);
			_bodyPanel.PerformLayout();
			borderPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}

		[System.Runtime.InteropServices.ComVisible( true )]
		public class ReportControlObjectForScripting
		{
			OpenPackageWizardData _data;
			/// <summary>
			/// Constructs a <see cref="ReportControlObjectForScripting"/>.
			/// </summary>
			/// <param name="data">The wizard data of the package being shown in the WebControl.</param>
			public ReportControlObjectForScripting(OpenPackageWizardData data)
			{
			  _data = data;
			}
            
			/// <summary>
			/// Causes the Studio to open the file with this id. Called from JavaScript.
			/// </summary>
			/// <param name="guidString">An Id that identifies the file.</param>
			public void OpenFile(string guidString)
			{
                try
                {
                    Guid guid = new Guid(guidString);

                    // We extract the file to a new path that doesn't conflict with existing files.
                    string extractFilePath = Path.Combine(Path.GetTempPath(), guid.ToString());
                    // Each file is extracted to a temp path named by its GUID.
                    string extractedFilePath = _data.PackagePreviewInfo.ExtractPackageFile(guid, extractFilePath);

                    // Make sure that this file is read only.
                    File.SetAttributes(extractedFilePath, FileAttributes.ReadOnly);

                    OpenFileManager.GetInstance().OpenFile(extractedFilePath);
                }
                catch (Exception ex)
                {
                    AppUtil.HandleException(ex);
                }
			}
		}
	}
}
