using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Garletor.ProjectApi;
using System.ComponentModel;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// A control for viewing <see cref="IReport"/> instances.
	/// </summary>
	public class ReportControl : UserControl
	{
		private IReport _report;
        private string _mhtReport;
        private bool _reportLoaded = false;
		private IContainer components = null;
		private WebBrowser _webBrowser;

		/// <summary>
		/// Constructs a <see cref="ReportControl"/>
		/// </summary>
		public ReportControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the <see cref="IReport"/> to show in this control.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		public IReport Report
		{
			get { return _report; }
			set 
			{ 
				_report = value;

                _reportLoaded = false;

				if (_report != null)
				{
                    try
                    {
                        // The file name comes from the report GUID, so setting the same report
                        // again overwrites its earlier temp file.
                        _mhtReport = Path.Combine(Path.GetTempPath(), _report.Guid.ToString() + ".html");
                        // The first available format is used; this assumes the report offers at
                        // least one.
                        _report.SaveAs(_mhtReport, _report.AvailableFormats[0]);
                        // Set before navigating so DocumentCompleted knows a real report, not a
                        // message or error page, has loaded.
                        _reportLoaded = true;

                        _webBrowser.Navigate("file://" + _mhtReport);
                    }
                    catch (Exception ex)
                    {
                        // The error page is written to the same GUID-based path, and assigning it
                        // to _mhtReport lets DocumentCompleted delete it as well.
                        _mhtReport = WriteErrorPage(ex);
                        _webBrowser.Navigate("file://" + _mhtReport);
                    }
				}
                else
                {
                    _webBrowser.Navigate("about:blank");
                }
			}
		}

		/// <summary>
		/// Shows the print dialog of the document in the browser, allowing to print the shown document.
		/// </summary>
		public void Print()
		{
			_webBrowser.ShowPrintDialog();
		}

		/// <summary>
		/// Shows the page setup dialog of the document in the browser, allowing to configure the print setup.
		/// </summary>
		public void ShowPageSetupDialog()
		{
			_webBrowser.ShowPageSetupDialog();
		}

		/// <summary>
		/// Shows the print preview dialog of the document in the browser, allowing to preview the printing.
		/// </summary>
		public void ShowPrintPreviewDialog()
		{
			_webBrowser.ShowPrintPreviewDialog();
		}

		/// <summary>
		/// Shows the save as dialog to allow saving the shown report to a different location or formats.
		/// </summary>
		public void ShowSaveAsDialog()
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
	            ReportFormat[] formats = _report.AvailableFormats;

	            dlg.Filter = CreateReportFormatsFileFilter(formats);
				dlg.Title = StringResources.ReportControl_SaveReportAsOpenFileDialog_Title;

				if (dlg.ShowDialog(AppUtil.DefaultOwnerForm) == DialogResult.OK)
				{
					try
					{
						// FilterIndex is 1-based and the filter lists the formats in array order,
						// so index minus one picks the chosen format.
						_report.SaveAs(dlg.FileName, formats[dlg.FilterIndex - 1]);
					}
					catch (Exception e)
					{
						Garletor.Desktop.Common.MessageHelper.ShowError(this, e, StringResources.ReportControl_ErrorSavingReport);
					}
				}
			}
		}

		/// <summary>
		/// Joins each format's filter with '|', giving the single string SaveFileDialog.Filter
		/// expects.
		/// </summary>
		private string CreateReportFormatsFileFilter(ReportFormat[] formats)
		{
			StringBuilder fileFilterBuilder = new StringBuilder();

			for (int i = 0; i < formats.Length; i++)
			{
				fileFilterBuilder.Append(formats[i].FileFilter);

				if (i < formats.Length - 1)
				{
					fileFilterBuilder.Append('|');
				}
			}

			return fileFilterBuilder.ToString();
		}

        /// <summary>
        /// Sets a message to be shown until the report is completely loaded (if a larger report, etc).
        /// </summary>
        /// <param name="message"></param>
        public void SetReportLoadingMessage(string message)
        {
            // The hash code keeps each control's loading page at its own temp path.
            string messageFile = Path.Combine(Path.GetTempPath(), "ReportLoading" + this.GetHashCode() + ".html");
            using (StreamWriter writer = File.CreateText(messageFile))
            {
                writer.WriteLine(string.Format("<html><head><title>{0}</title></head><body><table width=\"100%\" height=\"100%\"><tr><td valign=\"center\" halign=\"center\">", message));
                writer.WriteLine(message);
                writer.WriteLine("</td></tr></table></body></html>");
            }

            // Clears the flag so the scripting object is not attached to the loading page.
            _reportLoaded = false;

            _webBrowser.Navigate("file://" + messageFile);
        }

		private string WriteErrorPage(Exception ex)
		{
			string mhtErrorFile = Path.Combine(Path.GetTempPath(), _report.Guid.ToString() + ".html");
			using (StreamWriter writer = File.CreateText(mhtErrorFile))
			{
				writer.WriteLine("<html><head><title>Error generating verification report</title></head><body><p style=\"font:Verdana 10pt;color:red\"><pre>");
                writer.WriteLine(StringResources.ReportControl_ErrorDisplayingReport);
				writer.WriteLine(ex.ToString());
				writer.WriteLine("</pre></p></body></html>");
			}
			return mhtErrorFile;
		}

        private void _webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The scripting object is attached only to a successfully saved report.
            if (_reportLoaded)
            {
                _webBrowser.ObjectForScripting = new ReportControlObjectForScripting(_report);
            }
            if (File.Exists(_mhtReport))
            {
                // The file is already loaded in the browser, so it is deleted; a failed delete is
                // ignored.
                try { File.Delete(_mhtReport); } catch { }
            }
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportControl));
			_webBrowser = new WebBrowser();
			SuspendLayout();

			_webBrowser.AllowWebBrowserDrop = false;
			resources.ApplyResources(_webBrowser, "_webBrowser");
			_webBrowser.IsWebBrowserContextMenuEnabled = false;
			_webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			_webBrowser.Name = "_webBrowser";
			_webBrowser.WebBrowserShortcutsEnabled = false;
			_webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(_webBrowser_DocumentCompleted);

			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_webBrowser);
			Name = "ReportControl";

			ResumeLayout(false);
		}
	}

	/// <summary>
	/// An object to pass in as <see cref="ReportControl"/> <see cref="System.Windows.Forms.WebBrowser.ObjectForScripting"/> to bind to
	/// the script making reports interactive and allow opening files etc.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ReportControlObjectForScripting
	{
		private IReport _report;
        
		/// <summary>
		/// Constructs a <see cref="ReportControlObjectForScripting"/>.
		/// </summary>
		/// <param name="report">The <see cref="IReport"/> being shown in the control.</param>
		public ReportControlObjectForScripting(IReport report)
		{
			_report = report;
		}

        /// <summary>
        /// Open the file in the Editor (if it is opened) and highlight the segments with tagErrors.
        /// </summary>
        /// <param name="guidString"></param>
        public void OpenFileWithSTagVerification(string guidString)
        {
            Guid guid = new Guid(guidString);

            IProjectFile file = _report.Task.Project.GetProjectFile(guid);
            if (file != null)
            {
                OpenFileManager.GetInstance().OpenFile(file);
            }

            // And also open the tag verification RTF auxiliary file if it exists.
            ITranslatableFile translatableFile = file as ITranslatableFile;
            if (translatableFile != null)
            {
                foreach (IAuxiliaryFile auxFile in translatableFile.AuxiliaryFiles)
                {
                    // Only the first auxiliary file of this type is opened.
                    if (auxFile.FileTypeName == "STaggerVerifyRtf")
                    {
                        FileUtil.OpenFile(auxFile.LocalFilePath);
                        break;
                    }
                }
            }
        }

		/// <summary>
		/// Causes the Studio to open the file with this id.
		/// </summary>
		/// <param name="guidString">The file id.</param>
		public void OpenFile(string guidString)
		{
			Guid guid = new Guid(guidString);

			IProjectFile file = _report.Task.Project.GetProjectFile(guid);
			if (file != null)
			{
				OpenFileManager.GetInstance().OpenFile(file);
			}
		}
	}
}
