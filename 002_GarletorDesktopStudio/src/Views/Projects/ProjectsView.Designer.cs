using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;
using Garletor.Desktop.Common;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinListView;
using Garletor.Core.Globalization;
using Infragistics.Win.Misc;
using Infragistics.UltraChart.Resources.Appearance;

namespace Garletor.Desktop.Studio.Views.Projects
{
    public partial class ProjectsView : ViewBase
    {
        private IContainer components;

        #region Member variables
        private System.Windows.Forms.SplitContainer _splitContainerProjects;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl _tabControlProject;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage _ultraTabSharedControlsPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl _tabPageSummary;
        private Infragistics.Win.UltraWinListView.UltraListView _listSummary;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl _tabPageStatus;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl _tabPageWordcounts;
        private Garletor.Desktop.Studio.Common.ProjectListControl _dataListProjects;
        private System.Data.DataTable _status;
        private System.Data.DataTable _wordcount;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelStatus;
        private Infragistics.Win.UltraWinChart.UltraChart _ultraChartStatus;
        private List<IProject> _projects;
        private ProjectsSidebarControl _sideBarControl;
        private ProjectFilter _currentFilter;
        private ProjectsContextMenu _projectsContextMenu;
        private Garletor.Desktop.Studio.Common.ProjectLanguagesComboBox _projectLanguagesComboBoxTarget;
        private GroupBox _groupBoxStatusReport;
        private RadioButton _showWordcountStatus;
        private RadioButton _showFileStatus;
        private System.Windows.Forms.DataGridView _analysisDataGrid;
        private double _tmStatus;
        private double _tmWordcount;
        private int _maxStatusCount;
        private int _maxWordCount;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private TranslationMemoryListControl _translationMemoryListControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private TermbasesControl _termbaseListControl;
        #endregion
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
        #region Designer components

        #region InitializeComponent

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement7 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement8 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.NumericSeries numericSeries1 = new Infragistics.UltraChart.Resources.Appearance.NumericSeries();
            Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint1 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement9 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint2 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement10 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint3 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement11 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint4 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement12 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement13 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement14 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.View3DAppearance view3DAppearance1 = new Infragistics.UltraChart.Resources.Appearance.View3DAppearance();
            Garletor.Desktop.Common.DataListColumn dataListColumn2 = new Garletor.Desktop.Common.DataListColumn();
            Garletor.Desktop.Common.DataList.DefaultCellRenderer defaultCellRenderer1 = new Garletor.Desktop.Common.DataList.DefaultCellRenderer();
            Garletor.Desktop.Studio.Common.ServerDataFormatter serverDataFormatter1 = new Garletor.Desktop.Studio.Common.ServerDataFormatter();
            Garletor.Desktop.Common.DataListColumn.DefaultComparer defaultComparer2 = new Garletor.Desktop.Common.DataListColumn.DefaultComparer();
            Garletor.Desktop.Common.DataList.DefaultGroupRenderer defaultGroupRenderer1 = new Garletor.Desktop.Common.DataList.DefaultGroupRenderer();
            Garletor.Desktop.Common.DataList.DefaultGroupDataFormatter defaultGroupDataFormatter1 = new Garletor.Desktop.Common.DataList.DefaultGroupDataFormatter();
            Garletor.Desktop.Common.DataList.DefaultHeaderRenderer defaultHeaderRenderer1 = new Garletor.Desktop.Common.DataList.DefaultHeaderRenderer();
            Garletor.Desktop.Common.DataListColumn.DefaultSumCalculator defaultSumCalculator1 = new Garletor.Desktop.Common.DataListColumn.DefaultSumCalculator();
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectsView));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this._tabPageSummary = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._listSummary = new Infragistics.Win.UltraWinListView.UltraListView();
            this._tabPageWordcounts = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._analysisDataGrid = new System.Windows.Forms.DataGridView();
            this._tabPageStatus = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._tableLayoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();
            this._ultraChartStatus = new Infragistics.Win.UltraWinChart.UltraChart();
            this._projectLanguagesComboBoxTarget = new Garletor.Desktop.Studio.Common.ProjectLanguagesComboBox();
            this._groupBoxStatusReport = new System.Windows.Forms.GroupBox();
            this._showWordcountStatus = new System.Windows.Forms.RadioButton();
            this._showFileStatus = new System.Windows.Forms.RadioButton();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._translationMemoryListControl = new Garletor.Desktop.Studio.Common.TranslationMemoryListControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._termbaseListControl = new Garletor.Desktop.Studio.Common.TermbasesControl();
            this._dataListProjects = new Garletor.Desktop.Studio.Common.ProjectListControl();
            this._splitContainerProjects = new System.Windows.Forms.SplitContainer();
            this._tabControlProject = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this._ultraTabSharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._contentPanel.SuspendLayout();
            this._tabPageSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._listSummary)).BeginInit();
            this._tabPageWordcounts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._analysisDataGrid)).BeginInit();
            this._tabPageStatus.SuspendLayout();
            this._tableLayoutPanelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ultraChartStatus)).BeginInit();
            this._groupBoxStatusReport.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this._splitContainerProjects.Panel1.SuspendLayout();
            this._splitContainerProjects.Panel2.SuspendLayout();
            this._splitContainerProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tabControlProject)).BeginInit();
            this._tabControlProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // _contentPanel
            // 
            this._contentPanel.Controls.Add(this._splitContainerProjects);
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            // 
            // _tabPageSummary
            // 
            this._tabPageSummary.Controls.Add(this._listSummary);
            resources.ApplyResources(this._tabPageSummary, "_tabPageSummary");
            this._tabPageSummary.Name = "_tabPageSummary";
            // 
            // _listSummary
            // 
            this._listSummary.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this._listSummary, "_listSummary");
            this._listSummary.Name = "_listSummary";
            this._listSummary.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this._listSummary.ViewSettingsDetails.AllowColumnMoving = false;
            this._listSummary.ViewSettingsDetails.FullRowSelect = true;
            this._listSummary.ViewSettingsDetails.ImageSize = new System.Drawing.Size(0, 0);
            this._listSummary.Resize += new System.EventHandler(this._listSummary_Resize);
            // 
            // _tabPageWordcounts
            // 
            resources.ApplyResources(this._tabPageWordcounts, "_tabPageWordcounts");
            this._tabPageWordcounts.Controls.Add(this._analysisDataGrid);
            this._tabPageWordcounts.Name = "_tabPageWordcounts";
            // 
            // _analysisDataGrid
            // 
            this._analysisDataGrid.AllowUserToAddRows = false;
            this._analysisDataGrid.AllowUserToDeleteRows = false;
            this._analysisDataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._analysisDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this._analysisDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._analysisDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this._analysisDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._analysisDataGrid.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this._analysisDataGrid, "_analysisDataGrid");
            this._analysisDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._analysisDataGrid.EnableHeadersVisualStyles = false;
            this._analysisDataGrid.Name = "_analysisDataGrid";
            this._analysisDataGrid.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._analysisDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this._analysisDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this._analysisDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this._analysisDataGrid.ShowCellErrors = false;
            this._analysisDataGrid.ShowCellToolTips = false;
            this._analysisDataGrid.ShowEditingIcon = false;
            this._analysisDataGrid.ShowRowErrors = false;
            this._analysisDataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._analysisDataGrid_CellClick);
            this._analysisDataGrid.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this._analysisDataGrid_RowHeaderMouseDoubleClick);
            // 
            // _tabPageStatus
            // 
            this._tabPageStatus.Controls.Add(this._tableLayoutPanelStatus);
            resources.ApplyResources(this._tabPageStatus, "_tabPageStatus");
            this._tabPageStatus.Name = "_tabPageStatus";
            // 
            // _tableLayoutPanelStatus
            // 
            resources.ApplyResources(this._tableLayoutPanelStatus, "_tableLayoutPanelStatus");
            this._tableLayoutPanelStatus.Controls.Add(this._ultraChartStatus, 1, 0);
            this._tableLayoutPanelStatus.Controls.Add(this._projectLanguagesComboBoxTarget, 0, 0);
            this._tableLayoutPanelStatus.Controls.Add(this._groupBoxStatusReport, 0, 1);
            this._tableLayoutPanelStatus.Name = "_tableLayoutPanelStatus";
            // 
            // _ultraChartStatus
            // 
            this._ultraChartStatus.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.BarChart;
            this._ultraChartStatus.Axis.BackColor = System.Drawing.Color.Transparent;
            this._ultraChartStatus.Axis.X.Extent = 30;
            this._ultraChartStatus.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this._ultraChartStatus.Axis.X.Labels.FontColor = System.Drawing.SystemColors.WindowText;
            this._ultraChartStatus.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this._ultraChartStatus.Axis.X.Labels.ItemFormatString = "<DATA_VALUE:0>";
            this._ultraChartStatus.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this._ultraChartStatus.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this._ultraChartStatus.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this._ultraChartStatus.Axis.X.Labels.SeriesLabels.FormatString = "";
            this._ultraChartStatus.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this._ultraChartStatus.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this._ultraChartStatus.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.X.Labels.SeriesLabels.Visible = false;
            this._ultraChartStatus.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.X.LineColor = System.Drawing.SystemColors.WindowText;
            this._ultraChartStatus.Axis.X.LineThickness = 1;
            this._ultraChartStatus.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this._ultraChartStatus.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.X.MajorGridLines.Visible = false;
            this._ultraChartStatus.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this._ultraChartStatus.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.X.MinorGridLines.Visible = false;
            this._ultraChartStatus.Axis.X.RangeMax = 60;
            this._ultraChartStatus.Axis.X.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
            this._ultraChartStatus.Axis.X.TickmarkPercentage = 25;
            this._ultraChartStatus.Axis.X.Visible = true;
            this._ultraChartStatus.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this._ultraChartStatus.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this._ultraChartStatus.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this._ultraChartStatus.Axis.X2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this._ultraChartStatus.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this._ultraChartStatus.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this._ultraChartStatus.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this._ultraChartStatus.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this._ultraChartStatus.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this._ultraChartStatus.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this._ultraChartStatus.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.X2.LineThickness = 1;
            this._ultraChartStatus.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this._ultraChartStatus.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.X2.MajorGridLines.Visible = true;
            this._ultraChartStatus.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this._ultraChartStatus.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.X2.MinorGridLines.Visible = false;
            this._ultraChartStatus.Axis.X2.TickmarkInterval = 4;
            this._ultraChartStatus.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this._ultraChartStatus.Axis.X2.Visible = false;
            this._ultraChartStatus.Axis.Y.Extent = 100;
            this._ultraChartStatus.Axis.Y.Labels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this._ultraChartStatus.Axis.Y.Labels.FontColor = System.Drawing.SystemColors.WindowText;
            this._ultraChartStatus.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this._ultraChartStatus.Axis.Y.Labels.ItemFormatString = "<ITEM_LABEL>";
            this._ultraChartStatus.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this._ultraChartStatus.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this._ultraChartStatus.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.Y.Labels.Visible = false;
            this._ultraChartStatus.Axis.Y.LineColor = System.Drawing.SystemColors.WindowText;
            this._ultraChartStatus.Axis.Y.LineThickness = 1;
            this._ultraChartStatus.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this._ultraChartStatus.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.Y.MajorGridLines.Visible = false;
            this._ultraChartStatus.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this._ultraChartStatus.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.Y.MinorGridLines.Visible = false;
            this._ultraChartStatus.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this._ultraChartStatus.Axis.Y.Visible = true;
            this._ultraChartStatus.Axis.Y2.Extent = 0;
            this._ultraChartStatus.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this._ultraChartStatus.Axis.Y2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this._ultraChartStatus.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this._ultraChartStatus.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this._ultraChartStatus.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this._ultraChartStatus.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this._ultraChartStatus.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.Y2.MajorGridLines.Visible = true;
            this._ultraChartStatus.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this._ultraChartStatus.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.Y2.MinorGridLines.Visible = false;
            this._ultraChartStatus.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this._ultraChartStatus.Axis.Y2.Visible = false;
            this._ultraChartStatus.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this._ultraChartStatus.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this._ultraChartStatus.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this._ultraChartStatus.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
            this._ultraChartStatus.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this._ultraChartStatus.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this._ultraChartStatus.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this._ultraChartStatus.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this._ultraChartStatus.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this._ultraChartStatus.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.Z.LineThickness = 1;
            this._ultraChartStatus.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this._ultraChartStatus.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.Z.MajorGridLines.Visible = true;
            this._ultraChartStatus.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this._ultraChartStatus.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.Z.MinorGridLines.Visible = false;
            this._ultraChartStatus.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this._ultraChartStatus.Axis.Z.Visible = false;
            this._ultraChartStatus.Axis.Z2.Extent = 0;
            this._ultraChartStatus.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this._ultraChartStatus.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this._ultraChartStatus.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this._ultraChartStatus.Axis.Z2.Labels.ItemFormatString = "";
            this._ultraChartStatus.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this._ultraChartStatus.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this._ultraChartStatus.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this._ultraChartStatus.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this._ultraChartStatus.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this._ultraChartStatus.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this._ultraChartStatus.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.Axis.Z2.Labels.Visible = false;
            this._ultraChartStatus.Axis.Z2.LineThickness = 1;
            this._ultraChartStatus.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this._ultraChartStatus.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.Z2.MajorGridLines.Visible = true;
            this._ultraChartStatus.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this._ultraChartStatus.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this._ultraChartStatus.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this._ultraChartStatus.Axis.Z2.MinorGridLines.Visible = false;
            this._ultraChartStatus.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this._ultraChartStatus.Axis.Z2.Visible = false;
            this._ultraChartStatus.BackColor = System.Drawing.SystemColors.Window;
            this._ultraChartStatus.Border.Color = System.Drawing.Color.Transparent;
            this._ultraChartStatus.Border.Thickness = 0;
            this._ultraChartStatus.ColorModel.AlphaLevel = ((byte)(192));
            this._ultraChartStatus.ColorModel.ColorBegin = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(89)))), ((int)(((byte)(65)))));
            this._ultraChartStatus.ColorModel.ColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(152)))), ((int)(((byte)(95)))));
            this._ultraChartStatus.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;
            paintElement7.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
            paintElement7.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(77)))), ((int)(((byte)(61)))));
            paintElement7.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.HorizontalCenter;
            paintElement7.FillStopColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(166)))), ((int)(((byte)(158)))));
            paintElement7.Stroke = System.Drawing.Color.Transparent;
            paintElement8.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
            paintElement8.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(156)))), ((int)(((byte)(90)))));
            paintElement8.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.HorizontalCenter;
            paintElement8.FillStopColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(205)))), ((int)(((byte)(172)))));
            paintElement8.Stroke = System.Drawing.Color.Transparent;
            this._ultraChartStatus.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
            paintElement7,
            paintElement8});
            numericSeries1.Key = "series1";
            resources.ApplyResources(numericDataPoint1, "numericDataPoint1");
            paintElement9.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            numericDataPoint1.PE = paintElement9;
            numericDataPoint1.Value = 10D;
            resources.ApplyResources(numericDataPoint2, "numericDataPoint2");
            paintElement10.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            numericDataPoint2.PE = paintElement10;
            numericDataPoint2.Value = 20D;
            resources.ApplyResources(numericDataPoint3, "numericDataPoint3");
            paintElement11.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            numericDataPoint3.PE = paintElement11;
            numericDataPoint3.Value = 30D;
            resources.ApplyResources(numericDataPoint4, "numericDataPoint4");
            paintElement12.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            numericDataPoint4.PE = paintElement12;
            numericDataPoint4.Value = 40D;
            numericSeries1.Points.AddRange(new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint[] {
            numericDataPoint1,
            numericDataPoint2,
            numericDataPoint3,
            numericDataPoint4});
            this._ultraChartStatus.CompositeChart.Series.AddRange(new Infragistics.UltraChart.Data.Series.ISeries[] {
            numericSeries1});
            paintElement13.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            this._ultraChartStatus.Data.EmptyStyle.PE = paintElement13;
            paintElement14.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            this._ultraChartStatus.Data.EmptyStyle.PointPE = paintElement14;
            this._ultraChartStatus.Data.EmptyStyle.Text = resources.GetString("resource.Text");
            this._ultraChartStatus.Data.ZeroAligned = true;
            resources.ApplyResources(this._ultraChartStatus, "_ultraChartStatus");
            this._ultraChartStatus.Effects.Effects.Add(gradientEffect1);
            this._ultraChartStatus.Name = "_ultraChartStatus";
            this._tableLayoutPanelStatus.SetRowSpan(this._ultraChartStatus, 2);
            this._ultraChartStatus.TitleTop.Extent = 20;
            this._ultraChartStatus.TitleTop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._ultraChartStatus.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this._ultraChartStatus.TitleTop.Margins.Bottom = 0;
            this._ultraChartStatus.TitleTop.Margins.Left = 0;
            this._ultraChartStatus.TitleTop.Margins.Right = 0;
            this._ultraChartStatus.TitleTop.Margins.Top = 0;
            this._ultraChartStatus.TitleTop.Text = resources.GetString("resource.Text1");
            this._ultraChartStatus.Tooltips.FormatString = "<SERIES_LABEL>: <DATA_VALUE:0>";
            this._ultraChartStatus.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this._ultraChartStatus.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            view3DAppearance1.Light = false;
            view3DAppearance1.Perspective = 0F;
            view3DAppearance1.Scale = 0F;
            view3DAppearance1.XRotation = 0F;
            view3DAppearance1.YRotation = 0F;
            this._ultraChartStatus.Transform3D = view3DAppearance1;
            // 
            // _projectLanguagesComboBoxTarget
            // 
            resources.ApplyResources(this._projectLanguagesComboBoxTarget, "_projectLanguagesComboBoxTarget");
            this._projectLanguagesComboBoxTarget.DisplayMember = "Lcid";
            this._projectLanguagesComboBoxTarget.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._projectLanguagesComboBoxTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._projectLanguagesComboBoxTarget.FormattingEnabled = true;
            this._projectLanguagesComboBoxTarget.Name = "_projectLanguagesComboBoxTarget";
            this._projectLanguagesComboBoxTarget.Project = null;
            this._projectLanguagesComboBoxTarget.SelectedLCID = -1;
            this._projectLanguagesComboBoxTarget.ShouldSort = false;
            this._projectLanguagesComboBoxTarget.ShowAllLanguagesString = true;
            this._projectLanguagesComboBoxTarget.ShowSourceLanguage = false;
            this._projectLanguagesComboBoxTarget.ValueMember = "lcid";
            this._projectLanguagesComboBoxTarget.SelectedIndexChanged += new System.EventHandler(this._projectLanguagesComboBoxTarget_SelectedIndexChanged);
            // 
            // _groupBoxStatusReport
            // 
            resources.ApplyResources(this._groupBoxStatusReport, "_groupBoxStatusReport");
            this._groupBoxStatusReport.Controls.Add(this._showWordcountStatus);
            this._groupBoxStatusReport.Controls.Add(this._showFileStatus);
            this._groupBoxStatusReport.MinimumSize = new System.Drawing.Size(180, 0);
            this._groupBoxStatusReport.Name = "_groupBoxStatusReport";
            this._groupBoxStatusReport.TabStop = false;
            // 
            // _showWordcountStatus
            // 
            resources.ApplyResources(this._showWordcountStatus, "_showWordcountStatus");
            this._showWordcountStatus.Name = "_showWordcountStatus";
            this._showWordcountStatus.UseVisualStyleBackColor = true;
            this._showWordcountStatus.CheckedChanged += new System.EventHandler(this._changeReportType);
            // 
            // _showFileStatus
            // 
            resources.ApplyResources(this._showFileStatus, "_showFileStatus");
            this._showFileStatus.Checked = true;
            this._showFileStatus.Name = "_showFileStatus";
            this._showFileStatus.TabStop = true;
            this._showFileStatus.UseVisualStyleBackColor = true;
            this._showFileStatus.CheckedChanged += new System.EventHandler(this._changeReportType);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this._translationMemoryListControl);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // _translationMemoryListControl
            // 
            resources.ApplyResources(this._translationMemoryListControl, "_translationMemoryListControl");
            this._translationMemoryListControl.Name = "_translationMemoryListControl";
            this._translationMemoryListControl.Project = null;
            this._translationMemoryListControl.UniqueName = "ProjectsView_TranslationMemoryList";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this._termbaseListControl);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // _termbaseListControl
            // 
            resources.ApplyResources(this._termbaseListControl, "_termbaseListControl");
            this._termbaseListControl.Name = "_termbaseListControl";
            this._termbaseListControl.Project = null;
            // 
            // _dataListProjects
            // 
            this._dataListProjects.BackColor = System.Drawing.Color.White;
            this._dataListProjects.CanManageViews = false;
            resources.ApplyResources(this._dataListProjects, "_dataListProjects");
            this._dataListProjects.EditAction = Garletor.Desktop.Common.EditAction.SingleClick;
            this._dataListProjects.GridLines = false;
            this._dataListProjects.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._dataListProjects.HeaderHeight = 29;
            this._dataListProjects.HoldPopupUntilPermanentSelectionChange = false;
            this._dataListProjects.Name = "_dataListProjects";
            this._dataListProjects.ShouldDrawFocusRectangle = false;
            this._dataListProjects.ShowFilterControl = false;
            this._dataListProjects.ShowHeader = true;
            dataListColumn2.AlwaysShowToolTip = false;
            dataListColumn2.CanJumpToRow = true;
            dataListColumn2.Category = null;
            dataListColumn2.CellEditor = null;
            defaultCellRenderer1.DataFormatter = serverDataFormatter1;
            defaultCellRenderer1.DisplayMember = null;
            defaultCellRenderer1.Font = null;
            defaultCellRenderer1.ForeColor = System.Drawing.Color.Empty;
            defaultCellRenderer1.ImageProvider = null;
            defaultCellRenderer1.ImageSpacing = 2;
            defaultCellRenderer1.ShowText = true;
            defaultCellRenderer1.StringTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
            defaultCellRenderer1.TextAlign = Garletor.Desktop.Common.CellAlignment.Left;
            defaultCellRenderer1.TextSpacing = 3;
            dataListColumn2.CellRenderer = defaultCellRenderer1;
            dataListColumn2.Comparer = defaultComparer2;
            dataListColumn2.CustomFilterControl = null;
            dataListColumn2.DataMember = "Server";
            dataListColumn2.DataType = null;
            dataListColumn2.Editable = false;
            dataListColumn2.Filterable = true;
            dataListColumn2.Groupable = true;
            defaultGroupDataFormatter1.ShowGroupColumnName = true;
            defaultGroupRenderer1.DataFormatter = defaultGroupDataFormatter1;
            dataListColumn2.GroupRenderer = defaultGroupRenderer1;
            dataListColumn2.HeaderControl = null;
            defaultHeaderRenderer1.ShowText = true;
            dataListColumn2.HeaderRenderer = defaultHeaderRenderer1;
            dataListColumn2.MinWidth = 10;
            dataListColumn2.Name = "Server";
            defaultSumCalculator1.PartialSumFormat = null;
            defaultSumCalculator1.SumFormat = null;
            dataListColumn2.SumCalculator = defaultSumCalculator1;
            dataListColumn2.Summable = false;
            dataListColumn2.Tag = null;
            dataListColumn2.ToolTipDataMember = null;
            dataListColumn2.Visible = true;
            dataListColumn2.Width = 140;
            this._dataListProjects.SortColumn = dataListColumn2;
            this._dataListProjects.StatusMessenger = null;
            defaultTrailingColumnRenderer1.Flat = false;
            this._dataListProjects.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
            this._dataListProjects.UniqueName = "ProjectsView_ProjectsList";
            // 
            // _splitContainerProjects
            // 
            resources.ApplyResources(this._splitContainerProjects, "_splitContainerProjects");
            this._splitContainerProjects.Name = "_splitContainerProjects";
            // 
            // _splitContainerProjects.Panel1
            // 
            this._splitContainerProjects.Panel1.Controls.Add(this._dataListProjects);
            // 
            // _splitContainerProjects.Panel2
            // 
            this._splitContainerProjects.Panel2.Controls.Add(this._tabControlProject);
            // 
            // _tabControlProject
            // 
            this._tabControlProject.Controls.Add(this._ultraTabSharedControlsPage);
            this._tabControlProject.Controls.Add(this._tabPageSummary);
            this._tabControlProject.Controls.Add(this._tabPageStatus);
            this._tabControlProject.Controls.Add(this._tabPageWordcounts);
            this._tabControlProject.Controls.Add(this.ultraTabPageControl1);
            this._tabControlProject.Controls.Add(this.ultraTabPageControl2);
            resources.ApplyResources(this._tabControlProject, "_tabControlProject");
            this._tabControlProject.Name = "_tabControlProject";
            this._tabControlProject.SharedControlsPage = this._ultraTabSharedControlsPage;
            ultraTab1.TabPage = this._tabPageSummary;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab2.TabPage = this._tabPageWordcounts;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab3.TabPage = this._tabPageStatus;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab4.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab5.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            this._tabControlProject.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            this._tabControlProject.TabsPerRow = 10;
            // 
            // _ultraTabSharedControlsPage
            // 
            resources.ApplyResources(this._ultraTabSharedControlsPage, "_ultraTabSharedControlsPage");
            this._ultraTabSharedControlsPage.Name = "_ultraTabSharedControlsPage";
            // 
            // ProjectsView
            // 
            this.DoubleBuffered = true;
            this.Name = "ProjectsView";
            resources.ApplyResources(this, "$this");
            this._contentPanel.ResumeLayout(false);
            this._tabPageSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._listSummary)).EndInit();
            this._tabPageWordcounts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._analysisDataGrid)).EndInit();
            this._tabPageStatus.ResumeLayout(false);
            this._tableLayoutPanelStatus.ResumeLayout(false);
            this._tableLayoutPanelStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ultraChartStatus)).EndInit();
            this._groupBoxStatusReport.ResumeLayout(false);
            this._groupBoxStatusReport.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this._splitContainerProjects.Panel1.ResumeLayout(false);
            this._splitContainerProjects.Panel2.ResumeLayout(false);
            this._splitContainerProjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tabControlProject)).EndInit();
            this._tabControlProject.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
