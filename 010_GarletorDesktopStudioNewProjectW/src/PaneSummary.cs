/*
 * Builds an HTML summary of the new project each time this wizard page is shown, and displays it
 * in an embedded browser. It follows the wizard's page chain from the start page through NextPage
 * and reads the summaryItems of every page that implements IWizardPane. Each string item becomes a
 * row in a two-column info table, a bullet in a list, or a heading. The page is written to a
 * temporary file named after the project Guid, and the browser is pointed at that file. Back, Next
 * and Cancel delete the file before leaving, and the Save and Print buttons hand the loaded report
 * to the browser's own dialogs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
    /// <summary>
    /// The summary pane's summary page
    /// </summary>
    internal class PaneSummary : WizardInteriorPage
    {
        #region Fields
        IApplication _app;
        /// <summary>
        /// Full path of the report written by the last OnShow; it stays null until OnShow first
        /// runs, and DeleteTempFile checks for that.
        /// </summary>
        string _tempFile;
        #endregion

        #region Construction
        
        public PaneSummary(Wizard w, IApplication app)
            : base(w)
        {
            // OnShow and Cancel both cast Wizard to NewProjectWizard, so any other wizard type is
            // rejected here with an ArgumentException.
            if (!(w is NewProjectWizard))
                throw new ArgumentException();
           
           _app = app;

            // Required by the WinForms designer:
            InitializeComponent();

            Title = StringResources.PaneSummary_Title;
            SubTitle = StringResources.PaneSummary_Subtitle;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Called by the wizard when the user reaches this wizard page
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();

            // Info rows from every page are gathered in infoItems and emitted together in one
            // table above all the headings and lists, whatever order they arrived in.
            StringBuilder infoItems = new StringBuilder();
            StringBuilder items = new StringBuilder();


            WizardPage page = Wizard.StartPage;

            while (page != null)
            {

                if (page is IWizardPane)
                {

                    // Reset for each page, so a bullet list never runs on from one page's items
                    // into the next page's.
                    bool listStarted = false;

                    foreach (var summaryItem in (page as IWizardPane).summaryItems)
                    {
                        // Items that are not strings are skipped.
                        string item = summaryItem as string;

                        if (item != null)
                        {
                            int posColon;
                            // An item becomes an info row only if it does not start with a tab and
                            // contains an ASCII or full-width colon that is not its last
                            // character. For example, "Name: Demo" gives the row "Name" / "Demo",
                            // while "Files:" fails the test and becomes a heading.
                            if ((item[0] != '\t') &&
                                (item.IndexOfAny(new[] { ':', '：' }) != -1) &&
                                (posColon = item.IndexOfAny(new[] { ':', '：' })) != item.Length - 1)
                            {
                                // The text before the colon goes in the InfoItem cell and the text
                                // after it in the InfoData cell, each trimmed.
                                infoItems.Append("<tr><td class=\"InfoItem\">");
                                infoItems.Append(item.Substring(0, posColon).Trim());
                                infoItems.Append("</td><td class=\"InfoData\">");
                                infoItems.Append(item.Substring(posColon + 1).Trim());
                                infoItems.Append("</td></tr>");
                            }
                            else if (item[0] == '\t')
                            {
                                // The first tab item after a heading, or at the start of a page,
                                // opens the list; later tab items add to it.
                                if (!listStarted)
                                {
                                    items.Append("<ul class=\"InfoList\">");
                                    listStarted = true;
                                }

                                items.Append("<li>");
                                // Only the single leading tab is dropped; any further tabs stay in
                                // the item text.
                                items.Append(item.Substring(1));
                                items.Append("</li>");
                            }
                            else
                            {
                                // A heading closes any open list, so each list belongs to the
                                // heading before it.
                                if (listStarted)
                                {
                                    items.Append("</ul>");
                                    listStarted = false;
                                }

                                items.Append("<h2>");
                                items.Append(item);
                                items.Append("</h2>");
                            }
                        }
                    }
                    // Closes a list left open by the page's last item.
                    if (listStarted)
                    {
                        items.Append("</ul>");
                    }
                }

                page = page.NextPage;
            }

            string reportResourcesPath =
                Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                             "ReportResources");

            StringBuilder sb = new StringBuilder();
            sb.Append("<html><head>");
            sb.Append(String.Format("<title>{0}</title>", StringResources.PaneSummary_SummaryTitle));
            sb.Append(
                String.Format("<link rel=\"stylesheet\" href=\"file:///{0}\" type=\"text/css\" />",
                              Path.Combine(reportResourcesPath, "css", "reports.css")));
            sb.Append("</head><body>");
            sb.Append(String.Format(
                    "<table width=\"100%\"><tr><td align=\"left\"><h1>{0}</h1></td>" +
                        "<td align=\"right\"><img src=\"file:///{1}\" alt=\"{2}\"></td></tr></table>",
                        StringResources.PaneSummary_SummaryTitle,
                        Path.Combine(reportResourcesPath, "images", "SynergyPower.jpg"),
                        StringResources.PaneSummary_ReportPoweredByAltText));

            // The info table is written only if at least one info row was found.
            if (infoItems.Length > 0)
            {
                sb.Append("<table class=\"InfoList\">");
                sb.Append(infoItems);
                sb.Append("</table>");
            }

            sb.Append(items);
            sb.Append("</body></html>");

            // The file name depends only on the project Guid, so each call overwrites the same
            // file (append is false). The text is written as UTF-16 (Encoding.Unicode).
            _tempFile = Path.Combine(Path.GetTempPath(), ((NewProjectWizard)Wizard).Project.Guid + ".html");
            using (StreamWriter sw = new StreamWriter(_tempFile, false, Encoding.Unicode))
            {
                sw.WriteLine(sb.ToString());
            }

            _webBrowser.Navigate("file://" + _tempFile);
        }

        /// <summary>
        /// Deletes the previously created temporary HTML file
        /// </summary>
        private void DeleteTempFile()
        {
            // Does nothing before the first OnShow or if the file is already gone.
            if (_tempFile != null && File.Exists(_tempFile))
                File.Delete(_tempFile);
        }

        #endregion
        #region WizardInteriorPage implementation

        /// <summary>
        /// Called by the wizard to find out whether this page allows backwards navigation
        /// </summary>
        /// <returns>true always</returns>
        public override bool CanBack()
        {
            return true;
        }

        /// <summary>
        /// Called by the wizard to validate backwards navigation to this page
        /// </summary>
        /// <returns>true always</returns>
        public override bool ValidateBack()
        {
            return true;
        }

        /// <summary>
        /// Called by the wizard to validate forwards navigation to this page
        /// </summary>
        /// <returns>true always</returns>
        public override bool ValidateNext()
        {
            return true;
        }

        /// <summary>
        /// Lets the wizard know whether the Finish button may be enabled
        /// </summary>
        /// <returns>false always</returns>
        public override bool CanFinish()
        {
            // This page never offers Finish.
            return false;
        }

        /// <summary>
        /// Lets the wizard know whether the wizard may finish
        /// </summary>
        /// <returns>false always</returns>
        public override bool ValidateFinish()
        {
            return false;
        }

        /// <summary>
        /// Lets the wizard know whether the wizard may be cancelled
        /// </summary>
        /// <returns>true always</returns>
        public override bool CanCancel()
        {
            return true;
        }

        /// <summary>
        /// Called when the wizard is cancelled
        /// </summary>
        public override void Cancel()
        {
            // The report file is removed before the wizard itself is cancelled.
            DeleteTempFile();
            (Wizard as NewProjectWizard).Cancel(true);
        }

        public override void Back()
        {
            // The file is removed when leaving the page; OnShow writes it again on return.
            DeleteTempFile();
            base.Back();
        }

        public override void Next()
        {
            DeleteTempFile();
            base.Next();
        }
        #endregion
        #region Help support

        public override void Help()
        {
            Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_REVIEWING_PROJECT_SUMMARY);
        }
        #endregion

        #region Wizard-generated code

        private Label _labelSummary;
        private TableLayoutPanel _tableLayoutPanel;
        private WebBrowser _webBrowser;
        private Button _buttonSave;
        private Button _buttonPrint;
        private Panel _webBrowserPanel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaneSummary));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._labelSummary = new System.Windows.Forms.Label();
            this._webBrowser = new System.Windows.Forms.WebBrowser();
            this._buttonSave = new System.Windows.Forms.Button();
            this._buttonPrint = new System.Windows.Forms.Button();
            this._webBrowserPanel = new System.Windows.Forms.Panel();
            this._bodyPanel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this._webBrowserPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bodyPanel
            // 
            this._bodyPanel.Controls.Add(this._tableLayoutPanel);
            resources.ApplyResources(this._bodyPanel, "_bodyPanel");
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._labelSummary, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonSave, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._buttonPrint, 2, 2);
            this._tableLayoutPanel.Controls.Add(this._webBrowserPanel, 0, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _labelSummary
            // 
            resources.ApplyResources(this._labelSummary, "_labelSummary");
            this._tableLayoutPanel.SetColumnSpan(this._labelSummary, 3);
            this._labelSummary.Name = "_labelSummary";
            // 
            // _webBrowser
            // 
            this._webBrowser.AllowWebBrowserDrop = false;
            resources.ApplyResources(this._webBrowser, "_webBrowser");
            this._webBrowser.IsWebBrowserContextMenuEnabled = false;
            this._webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this._webBrowser.Name = "_webBrowser";
            this._webBrowser.ScriptErrorsSuppressed = true;
            this._webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // _buttonSave
            // 
            resources.ApplyResources(this._buttonSave, "_buttonSave");
            this._buttonSave.Name = "_buttonSave";
            this._buttonSave.UseVisualStyleBackColor = true;
            this._buttonSave.Click += new System.EventHandler(this._buttonSave_Click);
            // 
            // _buttonPrint
            // 
            resources.ApplyResources(this._buttonPrint, "_buttonPrint");
            this._buttonPrint.Name = "_buttonPrint";
            this._buttonPrint.UseVisualStyleBackColor = true;
            this._buttonPrint.Click += new System.EventHandler(this._buttonPrint_Click);
            // 
            // _webBrowserPanel
            // 
            resources.ApplyResources(this._webBrowserPanel, "_webBrowserPanel");
            this._webBrowserPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._tableLayoutPanel.SetColumnSpan(this._webBrowserPanel, 3);
            this._webBrowserPanel.Controls.Add(this._webBrowser);
            this._webBrowserPanel.Name = "_webBrowserPanel";
            // 
            // PaneSummary
            // 
            this.Image = global::Garletor.Desktop.Studio.NewProjectWizard.ImageResources.New_Project;
            this.Name = "PaneSummary";
            resources.ApplyResources(this, "$this");
            this._bodyPanel.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._webBrowserPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void _buttonSave_Click(object sender, EventArgs e)
        {
            // Save and Print act on whatever report the browser currently shows.
            _webBrowser.ShowSaveAsDialog();
        }

        private void _buttonPrint_Click(object sender, EventArgs e)
        {
            _webBrowser.ShowPrintDialog();
        }

        #endregion
    }
}
