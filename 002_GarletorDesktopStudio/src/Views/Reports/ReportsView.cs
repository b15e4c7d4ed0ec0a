/*
 * Shows the reports of the current project in a side bar and a content area. A background
 * AsyncWorker gathers the reports of every automatic task, then a UI-thread callback gives them to
 * the side bar and picks a selection. The side bar's selection decides what is shown: a selected
 * report goes to the report control, and no selection shows the side bar's child reports in a
 * list. The print, preview, page setup and save-as commands are enabled only while a report is
 * selected, and each one forwards to the report control. Reloads run on a project change, on
 * RefreshView and on the static ReportsChanged event. A selection asked for during a load waits in
 * _activeReport until the load is done.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;
namespace Garletor.Desktop.Studio.Views.Reports
{
    public class ReportsView : Common.ViewBase
    {
        private System.ComponentModel.IContainer components;
        private Common.ReportControl _reportControl;
		private CommandBarButton _printCommandBarButton;
        private System.Windows.Forms.MenuStrip _reportMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem _reportToolStripMenuItem; 
		private CommandBarButton _pageSetupCommandBarButton;
		private CommandBarButton _printPreviewCommandBarButton;
		private CommandBarButton _saveAsCommandBarButton;
        private SingleActiveControlContainer _singleActiveControlContainer;
        private Studio.Common.ReportListControl _reportListControl;
        private System.Windows.Forms.Label _labelEmpty;
        private ReportsViewSideBarControl _reportsViewSideBarControl;
        /// <summary>
        /// Rebuilt as a new list on every load by OnLoadReports, then copied into the side bar by
        /// OnReportsLoadedImpl.
        /// </summary>
        private List<IReport> _reports;
        /// <summary>
        /// False from the start of a reload until its results reach the side bar; ActiveReport
        /// checks it to decide whether to defer a selection.
        /// </summary>
        private bool _reportsLoaded;
        /// <summary>
        /// A pending selection, applied once after a load and then set back to null.
        /// </summary>
        private IReport _activeReport;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Common.ServerManager.ReportsChanged -= ServerManager_ReportsChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsView));
            this._reportControl = new Studio.Common.ReportControl();
            this._printCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._reportMenuStrip = new System.Windows.Forms.MenuStrip();
            this._reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._pageSetupCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._printPreviewCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._saveAsCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._singleActiveControlContainer = new Garletor.Desktop.Common.SingleActiveControlContainer();
            this._labelEmpty = new System.Windows.Forms.Label();
            this._reportListControl = new Studio.Common.ReportListControl();
            this._contentPanel.SuspendLayout();
            this._reportMenuStrip.SuspendLayout();
            this._singleActiveControlContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // _contentPanel
            //
            this._contentPanel.BackColor = System.Drawing.Color.White;
            this._contentPanel.Controls.Add(this._singleActiveControlContainer);
            this._contentPanel.Controls.Add(this._reportMenuStrip);
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            //
            // _reportControl
            //
            resources.ApplyResources(this._reportControl, "_reportControl");
            this._reportControl.Name = "_reportControl";
            //
            // _printCommandBarButton
            //
            this._printCommandBarButton.Enabled = false;
            this._printCommandBarButton.HelpId = ((uint)(0u));
            this._printCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_printCommandBarButton.Icon")));
            this._printCommandBarButton.Image = null;
            this._printCommandBarButton.IsDropDown = false;
            this._printCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._printCommandBarButton.MergeIndex = -1;
            this._printCommandBarButton.Shortcut = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
            this._printCommandBarButton.ShowToolBarText = false;
            this._printCommandBarButton.StatusLine = null;
            this._printCommandBarButton.Tag = null;
            resources.ApplyResources(this._printCommandBarButton, "_printCommandBarButton");
            this._printCommandBarButton.Visible = true;
            this._printCommandBarButton.Click += _printCommandBarButton_Click;
            //
            // _reportMenuStrip
            //
            this._reportMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._reportToolStripMenuItem});
            resources.ApplyResources(this._reportMenuStrip, "_reportMenuStrip");
            this._reportMenuStrip.Name = "_reportMenuStrip";
            this._reportMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this._reportMenuStrip_ItemClicked);
            //
            // _reportToolStripMenuItem
            // 
            this._reportToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._reportToolStripMenuItem.Name = "_reportToolStripMenuItem";
            resources.ApplyResources(this._reportToolStripMenuItem, "_reportToolStripMenuItem");
            //
            // _pageSetupCommandBarButton
            //
            this._pageSetupCommandBarButton.Enabled = false;
            this._pageSetupCommandBarButton.HelpId = ((uint)(0u));
            this._pageSetupCommandBarButton.Icon = null;
            this._pageSetupCommandBarButton.Image = null;
            this._pageSetupCommandBarButton.IsDropDown = false;
            this._pageSetupCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._pageSetupCommandBarButton.MergeIndex = -1;
            this._pageSetupCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._pageSetupCommandBarButton.ShowToolBarText = false;
            this._pageSetupCommandBarButton.StatusLine = null;
            this._pageSetupCommandBarButton.Tag = null;
            resources.ApplyResources(this._pageSetupCommandBarButton, "_pageSetupCommandBarButton");
            this._pageSetupCommandBarButton.Visible = true;
            this._pageSetupCommandBarButton.Click += _pageSetupCommandBarButton_Click;
            //
            // _printPreviewCommandBarButton
            //
            this._printPreviewCommandBarButton.Enabled = false;
            this._printPreviewCommandBarButton.HelpId = ((uint)(0u));
            this._printPreviewCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_printPreviewCommandBarButton.Icon")));
            this._printPreviewCommandBarButton.Image = ((System.Drawing.Image)(resources.GetObject("_printPreviewCommandBarButton.Image")));
            this._printPreviewCommandBarButton.IsDropDown = false;
            this._printPreviewCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._printPreviewCommandBarButton.MergeIndex = -1;
            this._printPreviewCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._printPreviewCommandBarButton.ShowToolBarText = false;
            this._printPreviewCommandBarButton.StatusLine = null;
            this._printPreviewCommandBarButton.Tag = null;
            resources.ApplyResources(this._printPreviewCommandBarButton, "_printPreviewCommandBarButton");
            this._printPreviewCommandBarButton.Visible = true;
            this._printPreviewCommandBarButton.Click += _printPreviewCommandBarButton_Click;
            //
            // _saveAsCommandBarButton
            //
            this._saveAsCommandBarButton.Enabled = false;
            this._saveAsCommandBarButton.HelpId = ((uint)(0u));
            this._saveAsCommandBarButton.Icon = null;
            this._saveAsCommandBarButton.Image = ((System.Drawing.Image)(resources.GetObject("_saveAsCommandBarButton.Image")));
            this._saveAsCommandBarButton.IsDropDown = false;
            this._saveAsCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._saveAsCommandBarButton.MergeIndex = -1;
            this._saveAsCommandBarButton.Shortcut = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this._saveAsCommandBarButton.ShowToolBarText = false;
            this._saveAsCommandBarButton.StatusLine = null;
            this._saveAsCommandBarButton.Tag = null;
            resources.ApplyResources(this._saveAsCommandBarButton, "_saveAsCommandBarButton");
            this._saveAsCommandBarButton.Visible = true;
            this._saveAsCommandBarButton.Click += _saveAsCommandBarButton_Click;
            //
            // _singleActiveControlContainer
            //
            this._singleActiveControlContainer.Controls.Add(this._labelEmpty);
            this._singleActiveControlContainer.Controls.Add(this._reportListControl);
            this._singleActiveControlContainer.Controls.Add(this._reportControl);
            resources.ApplyResources(this._singleActiveControlContainer, "_singleActiveControlContainer");
            this._singleActiveControlContainer.Name = "_singleActiveControlContainer";
            this._singleActiveControlContainer.ThemedBorder = true;
            //
            // _labelEmpty
            //
            resources.ApplyResources(this._labelEmpty, "_labelEmpty");
            this._labelEmpty.Name = "_labelEmpty";
            //
            // _reportListControl
            //
            resources.ApplyResources(this._reportListControl, "_reportListControl");
            this._reportListControl.Name = "_reportListControl";
            this._reportListControl.Reports = null;
            this._reportListControl.UniqueName = "ReportsView_ReportList";
            this._reportListControl.SelectedReportChanged += _reportListControl_SelectedReportChanged;
            //
            // ReportsView
            //
            this.Name = "ReportsView";
            resources.ApplyResources(this, "$this");
            this._contentPanel.ResumeLayout(false);
            this._contentPanel.PerformLayout();
            this._reportMenuStrip.ResumeLayout(false);
            this._reportMenuStrip.PerformLayout();
            this._singleActiveControlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ReportsView()
        {
            this.InitializeComponent();
            this.Init();
        }

        public ReportsView(ViewInfo viewInfo)
            : base(viewInfo)
        {
            this.InitializeComponent();
            this.Init();
        }

        private void Init()
        {
            _reportsViewSideBarControl = new ReportsViewSideBarControl();
            _reportsViewSideBarControl.SelectedReportChanged += _reportsViewSideBarControl_SelectedReportChanged;
            this.SideBarControl = _reportsViewSideBarControl;

            _reportToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            // With MergeAction.Insert, the Report menu goes in at index 2 when this strip is
            // merged into the host menu.
            _reportToolStripMenuItem.MergeIndex = 2;
            _reportToolStripMenuItem.DropDownItems.Add(_printCommandBarButton.CreateToolStripMenuItem());
            _reportToolStripMenuItem.DropDownItems.Add(_printPreviewCommandBarButton.CreateToolStripMenuItem());
            _reportToolStripMenuItem.DropDownItems.Add(_pageSetupCommandBarButton.CreateToolStripMenuItem());
            _reportToolStripMenuItem.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());
            _reportToolStripMenuItem.DropDownItems.Add(_saveAsCommandBarButton.CreateToolStripMenuItem());

            this.MenuStrip = _reportMenuStrip;
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
			_printCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
			// Indices 8, 9 and 10 put the three tool buttons next to each other in the merged tool
			// strip. Page setup is left off the tool strip and is reached only from the menu.
			_printCommandBarButton.MergeIndex = 8;
			_printPreviewCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
			_printPreviewCommandBarButton.MergeIndex = 9;
			_saveAsCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
			_saveAsCommandBarButton.MergeIndex = 10;
			this.ToolStrip.Items.Add(_printCommandBarButton.CreateToolStripItem());
			this.ToolStrip.Items.Add(_printPreviewCommandBarButton.CreateToolStripItem());
			this.ToolStrip.Items.Add(_saveAsCommandBarButton.CreateToolStripItem());

			// The view stays subscribed to this static event until Dispose removes the handler.
			Common.ServerManager.ReportsChanged += ServerManager_ReportsChanged;
            // The first load starts inside the constructor. OnLoadReports itself checks the
            // connection, so this runs even when disconnected.
            UpdateDetails();
        }

        private void UpdateCommands()
        {
            IReport report = _reportsViewSideBarControl.SelectedReport;
            // Every command depends on the side bar selection; with no selection the list is
            // showing and the report control has no report.
            _printCommandBarButton.Enabled = report != null;
			_printPreviewCommandBarButton.Enabled = report != null;
			_pageSetupCommandBarButton.Enabled = report != null;
			_saveAsCommandBarButton.Enabled = report != null;
			_saveAsCommandBarButton.Enabled = report != null;
        }

        public override void OnCurrentProjectChanged()
        {
            base.OnCurrentProjectChanged();
            // When disconnected, a project change does not reload, and the earlier list stays.
            if (Common.ServerManager.IsConnected)
            {
                UpdateDetails();
            }
        }

        public override void RefreshView()
        {
            base.RefreshView();
            UpdateDetails();
        }

        void ServerManager_ReportsChanged()
        {
            // Remembers the current selection so that the reload reselects it instead of falling
            // back to the first report.
            _activeReport = _reportsViewSideBarControl.SelectedReport;
            UpdateDetails();
        }

        private void UpdateDetails()
        {
            // Clears the shown report and marks the data unloaded, so that an ActiveReport set
            // while loading is deferred.
            _reportControl.Report = null;
            _reportsLoaded = false;
            new AsyncWorker(
                this,
                OnLoadReports,
                OnReportsLoaded
                ).Start();
        }

        private void OnLoadReports()
        {
            try
            {
                // A fresh list each run. With no connection or no project it stays empty, and the
                // side bar gets no reports. If an exception is handled partway, the reports added
                // before it are kept.
                _reports = new List<IReport>();
                if (Common.ServerManager.IsConnected && Common.ServerManager.CurrentProject != null)
                {
                    foreach (IAutomaticTask task in Common.ServerManager.CurrentProject.AutomaticTasks)
                    {
                        _reports.AddRange(task.Reports);
                    }
                }
            }
            catch (Exception exception)
            {
                AppUtil.HandleException(AppUtil.MainForm, exception);
            }
        }

        private void OnReportsLoaded()
        {
            // OnReportsLoadedImpl touches controls, so it is run through Invoke on the main form's
            // thread.
            AppUtil.MainForm.Invoke(new System.Threading.ThreadStart(OnReportsLoadedImpl));
        }

        private void OnReportsLoadedImpl()
        {
            _reportsViewSideBarControl.Reports = _reports.ToArray();
            // Shows the empty label until a selection change brings in the list or the report
            // control.
            _singleActiveControlContainer.ActivateControl(_labelEmpty);
            _reportsLoaded = true;
            // For example, if report R was selected when ReportsChanged fired, R is selected
            // again; otherwise the first report is selected.
            if (_activeReport != null)
            {
                _reportsViewSideBarControl.SelectedReport = _activeReport;
                _activeReport = null;
            }
            else
            {
                _reportsViewSideBarControl.SelectFirstReport();
            }
            UpdateCommands();
        }

        void _reportsViewSideBarControl_SelectedReportChanged(object sender, EventArgs e)
        {
            SetSelectedReport(_reportsViewSideBarControl.SelectedReport);
        }

        private void SetSelectedReport(IReport selectedReport)
        {
            // With no report selected, the content area lists the side bar's ChildReports instead
            // of a single report.
            if (selectedReport == null)
            {
                _singleActiveControlContainer.ActivateControl(_reportListControl);
                _reportListControl.Reports = _reportsViewSideBarControl.ChildReports;
            }
            else
            {
                _singleActiveControlContainer.ActivateControl(_reportControl);
                _reportControl.Report = selectedReport;
            }
            UpdateCommands();
        }

		#region UI Event Handlers
        private void _reportMenuStrip_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {

        }

		/// <summary>
		/// The button is enabled only while a report is selected, so the report control then holds
		/// that report.
		/// </summary>
		private void _printCommandBarButton_Click(object sender, EventArgs e)
		{
			_reportControl.Print();
		}

		private void _pageSetupCommandBarButton_Click(object sender, EventArgs e)
		{
			_reportControl.ShowPageSetupDialog();
		}

		private void _printPreviewCommandBarButton_Click(object sender, EventArgs e)
		{
			_reportControl.ShowPrintPreviewDialog();
		}

		private void _saveAsCommandBarButton_Click(object sender, EventArgs e)
		{
			_reportControl.ShowSaveAsDialog();
		}
		#endregion

		public IReport ActiveReport
        {
            set
            {
                // During a load the value is kept and later applied by OnReportsLoadedImpl; once
                // loaded, it goes straight to the side bar.
                if (!_reportsLoaded)
                {
                    _activeReport = value;
                    return;
                }
                _reportsViewSideBarControl.SelectedReport = value;
            }
        }

        private void _reportListControl_SelectedReportChanged(object sender, EventArgs e)
        {
            // A pick in the list is pushed to the side bar, so the side bar stays the one
            // selection that SetSelectedReport and UpdateCommands read.
            _reportsViewSideBarControl.SelectedReport = _reportListControl.SelectedReport;
        }
    }
}
