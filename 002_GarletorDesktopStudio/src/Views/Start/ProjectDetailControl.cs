/*
 * Shows a summary of one project: its name, languages, file and word counts, due date, a
 * per-status file count list and a pie chart of translated, untranslated and context TM words.
 * Setting Project either shows a message or starts an AsyncWorker whose work step touches the
 * project's target languages and stores any exception in _loadProjectDetailsException. Its
 * completion step, AfterLoadProjectDetails, reads that field and either shows the error or fills
 * the detail panel. The language combo box then drives UpdateLanguageSpecificInfo, which is
 * guarded by _isUpdatingUI so the initial fill does not trigger it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Files;
using Garletor.Desktop.Studio.Views.Files;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Views.Reports;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;

namespace Garletor.Desktop.Studio.Views.Start
{
	public class ProjectDetailControl : UserControl
	{
		 /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Switched by ActivateControl between _noProjectSelectedLabel, used for messages, loading
		/// text and errors, and _projectDetailPanel, shown after a successful load.
		/// </summary>
		private SingleActiveControlContainer _singleActiveControlContainer;
		private System.Windows.Forms.Label _noProjectSelectedLabel;
		private System.Windows.Forms.Panel _projectDetailPanel;
		private ProjectLanguagesLabel _projectLanguagesLabel;
		private System.Windows.Forms.Label _filesLabel;
		private System.Windows.Forms.Label _wordsLabel;
		private System.Windows.Forms.Label _dueDateLabel;
		private System.Windows.Forms.LinkLabel _filesLinkLabel;
		private System.Windows.Forms.LinkLabel _reportsLinkLabel;
		private ProjectLanguagesComboBox _projectLanguagesComboBox;
		private Garletor.Desktop.Common.DataList _statusDataList;
		private System.Windows.Forms.LinkLabel _nameLabel;
		private Infragistics.Win.UltraWinChart.UltraChart _translatedWordsChart;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;

		private IProject _project;
		/// <summary>
		/// Written by LoadProjectDetailsWorker and read by AfterLoadProjectDetails; null means the
		/// load succeeded.
		/// </summary>
		private Exception _loadProjectDetailsException;
		/// <summary>
		/// True while AfterLoadProjectDetails sets the combo box selection, so the
		/// SelectedIndexChanged handler skips its own update.
		/// </summary>
		private bool _isUpdatingUI;

		/// <summary>
		/// One row of _statusDataList; the columns built in Init bind to StatusName and Files.
		/// </summary>
		private class StatusStats
		{
			private IFileStatus _status;
			private int _files;

			public StatusStats(IFileStatus status, int files)
			{
				_status = status;
				_files = files;
			}
			
			public IFileStatus Status
			{
				get { return _status; }
				set { _status = value; }
			}
			public int Files
			{
				get { return _files; }
				set { _files = value; }
			}
			public string StatusName
			{
				get { return _status.Name; }
			}
		}
		/// <summary>
		/// Orders rows by ascending status Ordinal, so the list order does not depend on the
		/// dictionary's key order.
		/// </summary>
		private class StatusStatsComparer : IComparer<StatusStats>
		{
			public int Compare(StatusStats x, StatusStats y)
			{
				return x.Status.Ordinal.CompareTo(y.Status.Ordinal);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing == true && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof (ProjectDetailControl));
			Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement19 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement116 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement117 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.NumericSeries numericSeries36 = new Infragistics.UltraChart.Resources.Appearance.NumericSeries();
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint1 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement118 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint2 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement119 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint3 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement120 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PieChartAppearance pieChartAppearance10 = new Infragistics.UltraChart.Resources.Appearance.PieChartAppearance();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement121 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			_singleActiveControlContainer = new Garletor.Desktop.Common.SingleActiveControlContainer();
			_projectDetailPanel = new System.Windows.Forms.Panel();
			_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			_nameLabel = new System.Windows.Forms.LinkLabel();
			_projectLanguagesLabel = new Garletor.Desktop.Studio.Common.ProjectLanguagesLabel();
			_statusDataList = new DataList();
			_filesLinkLabel = new System.Windows.Forms.LinkLabel();
			_translatedWordsChart = new Infragistics.Win.UltraWinChart.UltraChart();
			_filesLabel = new System.Windows.Forms.Label();
			_wordsLabel = new System.Windows.Forms.Label();
			_reportsLinkLabel = new System.Windows.Forms.LinkLabel();
			_dueDateLabel = new System.Windows.Forms.Label();
			_projectLanguagesComboBox = new Garletor.Desktop.Studio.Common.ProjectLanguagesComboBox();
			_noProjectSelectedLabel = new System.Windows.Forms.Label();
			_singleActiveControlContainer.SuspendLayout();
			_projectDetailPanel.SuspendLayout();
			_tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._translatedWordsChart)).BeginInit();
			this.SuspendLayout();
			// 
			// _singleActiveControlContainer
			// 
			this._singleActiveControlContainer.Controls.Add(this._projectDetailPanel);
			this._singleActiveControlContainer.Controls.Add(this._noProjectSelectedLabel);
			resources.ApplyResources(this._singleActiveControlContainer, "_singleActiveControlContainer");
			this._singleActiveControlContainer.Name = "_singleActiveControlContainer";
			this._singleActiveControlContainer.ThemedBorder = true;
			// 
			// _projectDetailPanel
			// 
			this._projectDetailPanel.BackColor = System.Drawing.Color.White;
			this._projectDetailPanel.Controls.Add(this._tableLayoutPanel);
			resources.ApplyResources(this._projectDetailPanel, "_projectDetailPanel");
			this._projectDetailPanel.Name = "_projectDetailPanel";
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._nameLabel, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._projectLanguagesLabel, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._statusDataList, 0, 6);
			this._tableLayoutPanel.Controls.Add(this._filesLinkLabel, 2, 2);
			this._tableLayoutPanel.Controls.Add(this._translatedWordsChart, 1, 6);
			this._tableLayoutPanel.Controls.Add(this._filesLabel, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._wordsLabel, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._reportsLinkLabel, 2, 3);
			this._tableLayoutPanel.Controls.Add(this._dueDateLabel, 0, 4);
			this._tableLayoutPanel.Controls.Add(this._projectLanguagesComboBox, 0, 5);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _nameLabel
			// 
			resources.ApplyResources(this._nameLabel, "_nameLabel");
			this._tableLayoutPanel.SetColumnSpan(this._nameLabel, 3);
			this._nameLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._nameLabel.LinkColor = System.Drawing.Color.Black;
			this._nameLabel.Name = "_nameLabel";
			this._nameLabel.TabStop = true;
			this._nameLabel.VisitedLinkColor = System.Drawing.Color.Black;
			this._nameLabel.LinkClicked +=new LinkLabelLinkClickedEventHandler(_nameLabel_LinkClicked);
			// 
			// _projectLanguagesLabel
			// 
			resources.ApplyResources(this._projectLanguagesLabel, "_projectLanguagesLabel");
			this._tableLayoutPanel.SetColumnSpan(this._projectLanguagesLabel, 3);
			this._projectLanguagesLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this._projectLanguagesLabel.Name = "_projectLanguagesLabel";
			this._projectLanguagesLabel.Project = null;
			// 
			// _statusDataList
			// 
			resources.ApplyResources(this._statusDataList, "_statusDataList");
			this._statusDataList.BackColor = System.Drawing.Color.White;
			this._statusDataList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._statusDataList.CanManageViews = false;
			this._statusDataList.EditAction = Garletor.Desktop.Common.EditAction.LeftClick;
			this._statusDataList.GridLines = false;
			this._statusDataList.GridLinesColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(208)), ((byte)(200)));
			this._statusDataList.HeaderHeight = 0;
			this._statusDataList.HoldPopupUntilPermanentSelectionChange = false;
			this._statusDataList.Name = "_statusDataList";
			this._statusDataList.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this._statusDataList.ShouldDrawFocusRectangle = true;
			this._statusDataList.ShowFilterControl = false;
			this._statusDataList.ShowHeader = false;
			this._statusDataList.StatusMessenger = null;
			defaultTrailingColumnRenderer1.Flat = false;
			this._statusDataList.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
			// 
			// _filesLinkLabel
			// 
			resources.ApplyResources(this._filesLinkLabel, "_filesLinkLabel");
			this._filesLinkLabel.Name = "_filesLinkLabel";
			this._filesLinkLabel.TabStop = true;
			this._filesLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this._filesLinkLabel_LinkClicked);
			// 
			// _translatedWordsChart
			// 
			this._translatedWordsChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.PieChart;
			resources.ApplyResources(this._translatedWordsChart, "_translatedWordsChart");
			this._translatedWordsChart.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
			this._translatedWordsChart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
			this._translatedWordsChart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
			this._translatedWordsChart.Axis.X.Labels.SeriesLabels.FormatString = "";
			this._translatedWordsChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.X.LineThickness = 1;
			this._translatedWordsChart.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.X.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this._translatedWordsChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.X.MinorGridLines.Visible = false;
			this._translatedWordsChart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this._translatedWordsChart.Axis.X.Visible = true;
			this._translatedWordsChart.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
			this._translatedWordsChart.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.X2.Labels.ItemFormatString = "";
			this._translatedWordsChart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
			this._translatedWordsChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
			this._translatedWordsChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.X2.Labels.Visible = false;
			this._translatedWordsChart.Axis.X2.LineThickness = 1;
			this._translatedWordsChart.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.X2.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this._translatedWordsChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.X2.MinorGridLines.Visible = false;
			this._translatedWordsChart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this._translatedWordsChart.Axis.X2.Visible = false;
			this._translatedWordsChart.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
			this._translatedWordsChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE>";
			this._translatedWordsChart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
			this._translatedWordsChart.Axis.Y.Labels.SeriesLabels.FormatString = "";
			this._translatedWordsChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.Y.LineThickness = 1;
			this._translatedWordsChart.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Y.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this._translatedWordsChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Y.MinorGridLines.Visible = false;
			this._translatedWordsChart.Axis.Y.TickmarkInterval = 10D;
			this._translatedWordsChart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this._translatedWordsChart.Axis.Y.Visible = true;
			this._translatedWordsChart.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
			this._translatedWordsChart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.Y2.Labels.ItemFormatString = "";
			this._translatedWordsChart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
			this._translatedWordsChart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
			this._translatedWordsChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.Y2.Labels.Visible = false;
			this._translatedWordsChart.Axis.Y2.LineThickness = 1;
			this._translatedWordsChart.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Y2.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this._translatedWordsChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Y2.MinorGridLines.Visible = false;
			this._translatedWordsChart.Axis.Y2.TickmarkInterval = 10D;
			this._translatedWordsChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this._translatedWordsChart.Axis.Y2.Visible = false;
			this._translatedWordsChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
			this._translatedWordsChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.Z.Labels.ItemFormatString = "";
			this._translatedWordsChart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
			this._translatedWordsChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.Z.Labels.Visible = false;
			this._translatedWordsChart.Axis.Z.LineThickness = 1;
			this._translatedWordsChart.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Z.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this._translatedWordsChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Z.MinorGridLines.Visible = false;
			this._translatedWordsChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this._translatedWordsChart.Axis.Z.Visible = false;
			this._translatedWordsChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
			this._translatedWordsChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.Z2.Labels.ItemFormatString = "";
			this._translatedWordsChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this._translatedWordsChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
			this._translatedWordsChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this._translatedWordsChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this._translatedWordsChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this._translatedWordsChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.Axis.Z2.Labels.Visible = false;
			this._translatedWordsChart.Axis.Z2.LineThickness = 1;
			this._translatedWordsChart.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Z2.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
			this._translatedWordsChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this._translatedWordsChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Z2.MinorGridLines.Visible = false;
			this._translatedWordsChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this._translatedWordsChart.Axis.Z2.Visible = false;
			this._translatedWordsChart.Border.Thickness = 0;
			this._translatedWordsChart.ColorModel.AlphaLevel = ((byte)(150));
			this._translatedWordsChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;
			paintElement19.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			paintElement19.Fill = System.Drawing.Color.FromArgb(((byte)(173)), ((byte)(156)), ((byte)(90)));
			paintElement19.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal;
			paintElement19.FillStopColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(205)), ((byte)(172)));
			paintElement19.Stroke = System.Drawing.Color.Transparent;
			paintElement116.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			paintElement116.Fill = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(77)), ((byte)(61)));
			paintElement116.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal;
			paintElement116.FillStopColor = System.Drawing.Color.FromArgb(((byte)(127)), ((byte)(166)), ((byte)(158)));
			paintElement116.Stroke = System.Drawing.Color.Transparent;
			paintElement117.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			paintElement117.Fill = System.Drawing.Color.FromArgb(((byte)(251)), ((byte)(190)), ((byte)(9)));
			paintElement117.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal;
			paintElement117.FillStopColor = System.Drawing.Color.FromArgb(((byte)(253)), ((byte)(222)), ((byte)(132)));
			paintElement117.Stroke = System.Drawing.Color.Transparent;
			this._translatedWordsChart.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
																																	   paintElement19,
																																	   paintElement116,
																																	   paintElement117});
			this._tableLayoutPanel.SetColumnSpan(this._translatedWordsChart, 2);
			numericSeries36.Key = "Analysis";
			resources.ApplyResources(numericDataPoint1, "numericDataPoint1");
			paintElement118.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			numericDataPoint1.PE = paintElement118;
			numericDataPoint1.Value = 250D;
			resources.ApplyResources(numericDataPoint2, "numericDataPoint2");
			paintElement119.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			numericDataPoint2.PE = paintElement119;
			numericDataPoint2.Value = 750D;
			resources.ApplyResources(numericDataPoint3, "numericDataPoint3");
			paintElement120.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			numericDataPoint3.PE = paintElement120;
			numericDataPoint3.Value = 450D;
			numericSeries36.Points.AddRange(new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint[] {
																													numericDataPoint1,
																													numericDataPoint2,
																													numericDataPoint3});
			this._translatedWordsChart.CompositeChart.Series.AddRange(new Infragistics.UltraChart.Data.Series.ISeries[] {
																															numericSeries36});
			this._translatedWordsChart.Legend.Location = Infragistics.UltraChart.Shared.Styles.LegendLocation.Right;
			this._translatedWordsChart.Name = "_translatedWordsChart";
			pieChartAppearance10.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE>";
			pieChartAppearance10.Labels.LeaderLinesVisible = false;
			pieChartAppearance10.Labels.Visible = false;
			pieChartAppearance10.OthersCategoryPercent = 0D;
			pieChartAppearance10.RadiusFactor = 75;
			pieChartAppearance10.StartAngle = 270;
			this._translatedWordsChart.PieChart = pieChartAppearance10;
			this._translatedWordsChart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.TitleTop.Text = resources.GetString("resource.Text");
			this._translatedWordsChart.Tooltips.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._translatedWordsChart.Tooltips.FontColor = System.Drawing.SystemColors.InfoText;
			this._translatedWordsChart.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE>";
			this._translatedWordsChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
			this._translatedWordsChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
			paintElement121.Fill = System.Drawing.SystemColors.Info;
			this._translatedWordsChart.Tooltips.PE = paintElement121;
			// 
			// _filesLabel
			// 
			resources.ApplyResources(this._filesLabel, "_filesLabel");
			this._tableLayoutPanel.SetColumnSpan(this._filesLabel, 2);
			this._filesLabel.Name = "_filesLabel";
			// 
			// _wordsLabel
			// 
			resources.ApplyResources(this._wordsLabel, "_wordsLabel");
			this._tableLayoutPanel.SetColumnSpan(this._wordsLabel, 2);
			this._wordsLabel.Name = "_wordsLabel";
			// 
			// _reportsLinkLabel
			// 
			resources.ApplyResources(this._reportsLinkLabel, "_reportsLinkLabel");
			this._reportsLinkLabel.Name = "_reportsLinkLabel";
			this._reportsLinkLabel.TabStop = true;
			this._reportsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._reportsLinkLabel_LinkClicked);
			// 
			// _dueDateLabel
			// 
			resources.ApplyResources(this._dueDateLabel, "_dueDateLabel");
			this._tableLayoutPanel.SetColumnSpan(this._dueDateLabel, 3);
			this._dueDateLabel.Name = "_dueDateLabel";
			// 
			// _projectLanguagesComboBox
			// 
			resources.ApplyResources(this._projectLanguagesComboBox, "_projectLanguagesComboBox");
			this._tableLayoutPanel.SetColumnSpan(this._projectLanguagesComboBox, 3);
			this._projectLanguagesComboBox.DisplayMember = "Lcid";
			this._projectLanguagesComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._projectLanguagesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._projectLanguagesComboBox.FormattingEnabled = true;
			this._projectLanguagesComboBox.Name = "_projectLanguagesComboBox";
			this._projectLanguagesComboBox.Project = null;
			this._projectLanguagesComboBox.SelectedLCID = -1;
			this._projectLanguagesComboBox.ShouldSort = false;
			this._projectLanguagesComboBox.ShowAllLanguagesString = true;
			this._projectLanguagesComboBox.ShowSourceLanguage = false;
			this._projectLanguagesComboBox.ValueMember = "lcid";
			// 
			// _noProjectSelectedLabel
			// 
			this._noProjectSelectedLabel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this._noProjectSelectedLabel, "_noProjectSelectedLabel");
			this._noProjectSelectedLabel.Name = "_noProjectSelectedLabel";
			// 
			// ProjectDetailControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._singleActiveControlContainer);
			this.DoubleBuffered = true;
			this.Name = "ProjectDetailControl";
			this._singleActiveControlContainer.ResumeLayout(false);
			this._projectDetailPanel.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._translatedWordsChart)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Init must run after InitializeComponent because it configures _statusDataList and
		/// _projectLanguagesComboBox, which are created there.
		/// </summary>
		public ProjectDetailControl()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Builds the two bound columns, hooks the language change handler and sizes the columns on
		/// resize.
		/// </summary>
		private void Init()
		{
			Garletor.Desktop.Common.DataListColumn statusColumn = new Garletor.Desktop.Common.DataListColumn();
			statusColumn.Name = "Status";
			statusColumn.DataMember = "StatusName";
			statusColumn.Width = 100;

			Garletor.Desktop.Common.DataListColumn statisticsColumn = new Garletor.Desktop.Common.DataListColumn();
			statisticsColumn.Name = "Statistics";
			statisticsColumn.DataMember = "Files";
			statisticsColumn.Width = 50;

			_statusDataList.Columns.AddRange(new Garletor.Desktop.Common.DataListColumn[] { statusColumn, statisticsColumn });
			_statusDataList.RowFormatter = new AlternateRowFormatter(_statusDataList);

			_projectLanguagesComboBox.AutoSize = false;
			_projectLanguagesComboBox.SelectedIndexChanged += new EventHandler(_projectLanguagesComboBox_SelectedIndexChanged);

			_statusDataList.Resize += new EventHandler(_statusDataList_Resize);
		}

		public IProject Project
		{
			get { return _project; }
			// Each assignment reloads, even if the same project is assigned again; null shows the
			// "no project" message instead.
			set
			{
				_project = value;
				if(_project == null)
				{
					ShowNoProjectSelectedLabel(StringResources.ProjectDetailControl_NoProjectSelected, ContentAlignment.MiddleCenter, SystemColors.WindowText);
				}
				else
				{
					LoadProjectDetails();
				}
			}
		}

		private void ShowNoProjectSelectedLabel(string text, ContentAlignment alignment, Color color)
		{
			_noProjectSelectedLabel.Text = text;
			_noProjectSelectedLabel.TextAlign = alignment;
			_noProjectSelectedLabel.ForeColor = color;
			_singleActiveControlContainer.ActivateControl(_noProjectSelectedLabel);
		}

		/// <summary>
		/// The loading message is shown before the worker starts, so the old details are hidden
		/// while the new ones load.
		/// </summary>
		private void LoadProjectDetails()
		{
			ShowNoProjectSelectedLabel(StringResources.DetailControl_Loading, ContentAlignment.MiddleCenter, SystemColors.WindowText);

			AsyncWorker worker = new AsyncWorker(this, new AsyncWorkerStart(LoadProjectDetailsWorker), new AsyncWorkerStart(AfterLoadProjectDetails));
			worker.Start();
		}

		private void LoadProjectDetailsWorker()
		{
			try
			{
				// Only the property access matters; the value is discarded, and any exception it
				// throws is kept for the completion step.
				object targetLanguages = _project.TargetLanguages;
				_loadProjectDetailsException = null;
			}
			catch(Exception e)
			{
				_loadProjectDetailsException = e;
			}
		}

		/// <summary>
		/// Shows the error top-left and leaves the detail panel hidden if the worker step failed.
		/// </summary>
		private void AfterLoadProjectDetails()
		{
			if(_loadProjectDetailsException != null)
			{
				ShowNoProjectSelectedLabel(AppUtil.GetFriendlyExceptionString(_loadProjectDetailsException), ContentAlignment.TopLeft, SystemColors.WindowText);
				return;
			}

			try
			{
				_isUpdatingUI = true;
				_nameLabel.Text = _project.Name;
				_projectLanguagesLabel.Project = _project;

				// Counts all source-language files and the translatable ones, e.g. 5 files of
				// which 3 are translatable fill the Files text with 5 and 3.
				IProjectFile[] projectFiles = _project.GetProjectFiles(_project.SourceLanguage);
				int translatableFilesCount = 0;
				foreach(IProjectFile file in projectFiles)
				{
					if(file.FileRole == FileRole.Translatable)
					{
						translatableFilesCount++;
					}
				}
				_filesLabel.Text = String.Format(StringResources.ProjectDetailControl_Files, projectFiles.Length, translatableFilesCount);
				// The total comes from the first target language only, labelled as characters when
				// the source language uses character counts.
				_wordsLabel.Text = _project.SourceLanguage.UsesCharacterCounts() ? String.Format(StringResources.ProjectDetailControl_Characters, GetWordCount()) : String.Format(StringResources.ProjectDetailControl_Words, GetWordCount());
				// DateTime.MaxValue marks a project without a due date, which leaves the label
				// empty.
				_dueDateLabel.Text = _project.DueDate != DateTime.MaxValue ? String.Format(StringResources.ProjectDetailControl_DueDate, ProjectUtil.FormatDueDate(_project.DueDate)) : "";
				_dueDateLabel.ForeColor = ProjectUtil.IsProjectOverdue(_project) ? Color.Red : Color.Black;

				_projectLanguagesComboBox.Project = _project;
				// This selection change is ignored by the handler because _isUpdatingUI is set, so
				// the update is called explicitly on the next line.
				_projectLanguagesComboBox.SelectedIndex = 0;

				UpdateLanguageSpecificInfo();

				_singleActiveControlContainer.ActivateControl(_projectDetailPanel);
				_isUpdatingUI = false;
			}
			catch(Exception e)
			{
				ShowNoProjectSelectedLabel(AppUtil.GetFriendlyExceptionString(e), ContentAlignment.TopLeft, SystemColors.WindowText);
			}
		}

		/// <summary>
		/// Total of TargetLanguages[0]'s word count.
		/// </summary>
		private int GetWordCount()
		{
			return _project.GetWordCount(_project.TargetLanguages[0]).Total;
		}

		private void UpdateLanguageSpecificInfo()
		{
			int lcid = _projectLanguagesComboBox.SelectedLCID;

			int words = 0;
			Dictionary<IFileStatus, int> statusCounts = new Dictionary<IFileStatus, int>();
			int untranslated = 0;
			int contexttm = 0;
			// An LCID of -1 sums every target language; any other value counts that one language.
			if(lcid == -1)
			{
				foreach(Language language in _project.TargetLanguages)
				{
					UpdateCounts(language, ref words, ref untranslated, ref contexttm, statusCounts);
				}
			}
			else
			{
				UpdateCounts(new Language(lcid), ref words, ref untranslated, ref contexttm, statusCounts);
			}

			List<StatusStats> statusStatsList = new List<StatusStats>();
			foreach(IFileStatus status in statusCounts.Keys)
			{
				statusStatsList.Add(new StatusStats(status, statusCounts[status]));
			}
			statusStatsList.Sort(new StatusStatsComparer());

			_statusDataList.DataSource = statusStatsList;
			// Called directly so the column widths fit the new rows even when the control's size
			// did not change.
			_statusDataList_Resize(_statusDataList, EventArgs.Empty);

			_translatedWordsChart.TitleTop.Text = _project.SourceLanguage.UsesCharacterCounts() ? StringResources.FileDetailControl_PieChart_CharacterCounts : StringResources.FileDetailControl_PieChart_WordCounts;

			_translatedWordsChart.Series.Clear();

			NumericSeries series = new NumericSeries();
			// The translated slice is what remains, e.g. 1000 words with 200 untranslated and 50
			// context TM gives 750 translated.
			series.Points.Add(new NumericDataPoint(words - untranslated - contexttm, StringResources.WordCountInformation_Translated, false));
			series.Points.Add(new NumericDataPoint(untranslated, StringResources.WordCountInformation_Untranslated, false));
			series.Points.Add(new NumericDataPoint(contexttm, StringResources.WordCountInformation_ContextTM, false));
			this._translatedWordsChart.Series.Add(series);
		}

		/// <summary>
		/// Adds word counts only from translatable files with a non-null WordCount, but counts
		/// every file toward its status. For example, a second file with an already seen status
		/// raises that status count from 1 to 2.
		/// </summary>
		private void UpdateCounts(Language targetLanguage, ref int words, ref int untranslated, ref int contexttm, Dictionary<IFileStatus, int> statusCounts)
		{
			ILocalizableFile[] files = _project.GetLocalizableFiles(targetLanguage);
			foreach(ILocalizableFile file in files)
			{
				if(file.FileRole == FileRole.Translatable)
				{
					ITranslatableFile tFile = (ITranslatableFile) file;
					if(tFile.WordCount != null)
					{
						words += tFile.WordCount.Total;
						untranslated += tFile.WordCount.Untranslated;
						contexttm += tFile.WordCount.MatchesContextTm;
					}
				}

				int refCount;
				if(statusCounts.TryGetValue(file.Status, out refCount) == false)
				{
					statusCounts[file.Status] = 1;
				}
				else
				{
					// Removing the key and then setting it leaves the same result as overwriting
					// the count.
					statusCounts.Remove(file.Status);
					statusCounts[file.Status] = refCount+1;
				}
			}
		}

		/// <summary>
		/// Makes this project current before switching to the files view, so that view opens on it.
		/// </summary>
		private void _filesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ServerManager.CurrentProject = _project;
			ViewManager.Current.ViewDisplayManager.CurrentViewInfo = ViewManager.Current.GetViewInfo(typeof (FilesViewInfo));
		}

		/// <summary>
		/// Makes this project current before switching to the reports view.
		/// </summary>
		private void _reportsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ServerManager.CurrentProject = _project;
			ViewManager.Current.ViewDisplayManager.CurrentViewInfo = ViewManager.Current.GetViewInfo(typeof (ReportsViewInfo));
		}

		private void _projectLanguagesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!_isUpdatingUI)
			{
				UpdateLanguageSpecificInfo();
			}
		}

		private void _nameLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LinkActions.OnProjectLinkClicked(_project);
		}

		/// <summary>
		/// Fits column 1 to its content and gives column 0 the rest, minus a 4 pixel margin and the
		/// scrollbar width when rows overflow. For example, a list 300 wide and 100 high with 20
		/// pixel rows shows 5 rows, so 7 rows make column 0 300 minus column 1's width minus 4
		/// minus the scrollbar width.
		/// </summary>
		private void _statusDataList_Resize(object sender, EventArgs e)
		{
			if(_statusDataList.Columns.Count > 1)
			{
				_statusDataList.Columns[1].SizeToFit();
				_statusDataList.Columns[1].SizeToFit();

				// Don't forget scrollbar
				int clientWitdh = _statusDataList.ClientSize.Width - _statusDataList.Columns[1].Width - 4;
				int visibleRowCount = _statusDataList.ClientSize.Height / _statusDataList.RowHeight;
				if(visibleRowCount < _statusDataList.Rows.VisibleCount)
				{
					clientWitdh -= SystemInformation.VerticalScrollBarWidth;
				}

				_statusDataList.Columns[0].Width = clientWitdh;
			}
		}
	}
}
