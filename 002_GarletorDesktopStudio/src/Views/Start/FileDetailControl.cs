/*
 * Shows the details of one project file, or a placeholder label when there is none. A
 * single-active-control container switches between the two. Setting File stores the file,
 * activates the detail panel and calls LoadFileDetails. That method fills in the icon, name,
 * languages, due date, project and status. For a non-source translatable file that has a word
 * count, it also builds the analysis table and a pie chart of translated, untranslated and context
 * TM counts. If loading throws, the placeholder label comes back with an error message. The resize
 * handler gives the category column whatever width the word count column leaves.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Providers;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layout;

using Garletor.ProjectApi;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Files;

namespace Garletor.Desktop.Studio.Views.Start
{
	public class FileDetailControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private Garletor.Desktop.Common.SingleActiveControlContainer _singleActiveControlContainer;
		private System.Windows.Forms.Panel _fileDetailPanel;
		private System.Windows.Forms.Label _noFileSelectedLabel;
		private System.Windows.Forms.LinkLabel _nameLabel;
		private System.Windows.Forms.Label _dueDateLabel;
		private Garletor.Desktop.Studio.Common.ProjectLanguagesLabel _fileLanguagesLabel;
		private System.Windows.Forms.Label _projectLabel;
		private Infragistics.Win.UltraWinChart.UltraChart _translatedWordsChart;
		private System.Windows.Forms.Label _statusLabel;
		private Garletor.Desktop.Common.DataList _analysisDataList;
		private System.Windows.Forms.PictureBox _fileIconPictureBox;

		/// <summary>
		/// The file currently shown; null means the placeholder label is active.
		/// </summary>
		private IProjectFile _projectFile;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileDetailControl));
			Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement8 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement9 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement10 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.NumericSeries numericSeries1 = new Infragistics.UltraChart.Resources.Appearance.NumericSeries();
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint1 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement11 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint2 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement12 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint3 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement13 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PieChartAppearance pieChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.PieChartAppearance();
			_singleActiveControlContainer = new Garletor.Desktop.Common.SingleActiveControlContainer();
			_fileDetailPanel = new System.Windows.Forms.Panel();
			_analysisDataList = new Garletor.Desktop.Common.DataList();
			_fileIconPictureBox = new System.Windows.Forms.PictureBox();
			_translatedWordsChart = new Infragistics.Win.UltraWinChart.UltraChart();
			_statusLabel = new System.Windows.Forms.Label();
			_fileLanguagesLabel = new Garletor.Desktop.Studio.Common.ProjectLanguagesLabel();
			_dueDateLabel = new System.Windows.Forms.Label();
			_projectLabel = new System.Windows.Forms.Label();
			_nameLabel = new System.Windows.Forms.LinkLabel();
			_noFileSelectedLabel = new System.Windows.Forms.Label();
			_singleActiveControlContainer.SuspendLayout();
			_fileDetailPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(_fileIconPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_translatedWordsChart)).BeginInit();
			this.SuspendLayout();
			// 
			// _singleActiveControlContainer
			// 
			_singleActiveControlContainer.Controls.Add(this._fileDetailPanel);
			_singleActiveControlContainer.Controls.Add(this._noFileSelectedLabel);
			resources.ApplyResources(_singleActiveControlContainer, "_singleActiveControlContainer");
			_singleActiveControlContainer.Name = "_singleActiveControlContainer";
			_singleActiveControlContainer.ThemedBorder = true;
			// 
			// _fileDetailPanel
			// 
			_fileDetailPanel.BackColor = System.Drawing.Color.White;
			_fileDetailPanel.Controls.Add(this._analysisDataList);
			_fileDetailPanel.Controls.Add(this._fileIconPictureBox);
			_fileDetailPanel.Controls.Add(this._translatedWordsChart);
			_fileDetailPanel.Controls.Add(this._statusLabel);
			_fileDetailPanel.Controls.Add(this._fileLanguagesLabel);
			_fileDetailPanel.Controls.Add(this._dueDateLabel);
			_fileDetailPanel.Controls.Add(this._projectLabel);
			_fileDetailPanel.Controls.Add(this._nameLabel);
			resources.ApplyResources(_fileDetailPanel, "_fileDetailPanel");
			_fileDetailPanel.Name = "_fileDetailPanel";
			// 
			// _analysisDataList
			// 
			resources.ApplyResources(_analysisDataList, "_analysisDataList");
			_analysisDataList.BackColor = System.Drawing.Color.White;
			_analysisDataList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			_analysisDataList.CanManageViews = false;
			_analysisDataList.EditAction = Garletor.Desktop.Common.EditAction.Activate;
			_analysisDataList.GridLines = false;
			_analysisDataList.GridLinesColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			_analysisDataList.HeaderHeight = 0;
			_analysisDataList.HoldPopupUntilPermanentSelectionChange = false;
			_analysisDataList.Name = "_analysisDataList";
			_analysisDataList.SelectionMode = System.Windows.Forms.SelectionMode.None;
			_analysisDataList.ShouldDrawFocusRectangle = true;
			_analysisDataList.ShowFilterControl = false;
			_analysisDataList.ShowHeader = false;
			_analysisDataList.StatusMessenger = null;
			defaultTrailingColumnRenderer1.Flat = false;
			_analysisDataList.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
			_analysisDataList.Resize += new System.EventHandler(this._analysisDataList_Resize);
			// 
			// _fileIconPictureBox
			// 
			resources.ApplyResources(_fileIconPictureBox, "_fileIconPictureBox");
			_fileIconPictureBox.Name = "_fileIconPictureBox";
			_fileIconPictureBox.TabStop = false;
			// 
			// _translatedWordsChart
			// 
			_translatedWordsChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.PieChart;
			resources.ApplyResources(_translatedWordsChart, "_translatedWordsChart");
			_translatedWordsChart.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
			_translatedWordsChart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
			_translatedWordsChart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
			_translatedWordsChart.Axis.X.Labels.SeriesLabels.FormatString = "";
			_translatedWordsChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.X.LineThickness = 1;
			_translatedWordsChart.Axis.X.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			_translatedWordsChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.X.MajorGridLines.Visible = true;
			_translatedWordsChart.Axis.X.MinorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
			_translatedWordsChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.X.MinorGridLines.Visible = false;
			_translatedWordsChart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			_translatedWordsChart.Axis.X.Visible = true;
			_translatedWordsChart.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
			_translatedWordsChart.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.X2.Labels.ItemFormatString = "";
			_translatedWordsChart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
			_translatedWordsChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
			_translatedWordsChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.X2.Labels.Visible = false;
			_translatedWordsChart.Axis.X2.LineThickness = 1;
			_translatedWordsChart.Axis.X2.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			_translatedWordsChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.X2.MajorGridLines.Visible = true;
			_translatedWordsChart.Axis.X2.MinorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			_translatedWordsChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.X2.MinorGridLines.Visible = false;
			_translatedWordsChart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			_translatedWordsChart.Axis.X2.Visible = false;
			_translatedWordsChart.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
			_translatedWordsChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE>";
			_translatedWordsChart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
			_translatedWordsChart.Axis.Y.Labels.SeriesLabels.FormatString = "";
			_translatedWordsChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.Y.LineThickness = 1;
			_translatedWordsChart.Axis.Y.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			_translatedWordsChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.Y.MajorGridLines.Visible = true;
			_translatedWordsChart.Axis.Y.MinorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
			_translatedWordsChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.Y.MinorGridLines.Visible = false;
			_translatedWordsChart.Axis.Y.TickmarkInterval = 10;
			_translatedWordsChart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			_translatedWordsChart.Axis.Y.Visible = true;
			_translatedWordsChart.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
			_translatedWordsChart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.Y2.Labels.ItemFormatString = "";
			_translatedWordsChart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
			_translatedWordsChart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
			_translatedWordsChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.Y2.Labels.Visible = false;
			_translatedWordsChart.Axis.Y2.LineThickness = 1;
			_translatedWordsChart.Axis.Y2.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			_translatedWordsChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.Y2.MajorGridLines.Visible = true;
			_translatedWordsChart.Axis.Y2.MinorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			_translatedWordsChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.Y2.MinorGridLines.Visible = false;
			_translatedWordsChart.Axis.Y2.TickmarkInterval = 10;
			_translatedWordsChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			_translatedWordsChart.Axis.Y2.Visible = false;
			_translatedWordsChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
			_translatedWordsChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.Z.Labels.ItemFormatString = "";
			_translatedWordsChart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
			_translatedWordsChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.Z.Labels.Visible = false;
			_translatedWordsChart.Axis.Z.LineThickness = 1;
			_translatedWordsChart.Axis.Z.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			_translatedWordsChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.Z.MajorGridLines.Visible = true;
			_translatedWordsChart.Axis.Z.MinorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
			_translatedWordsChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.Z.MinorGridLines.Visible = false;
			_translatedWordsChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			_translatedWordsChart.Axis.Z.Visible = false;
			_translatedWordsChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
			_translatedWordsChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.Z2.Labels.ItemFormatString = "";
			_translatedWordsChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			_translatedWordsChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
			_translatedWordsChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			_translatedWordsChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			_translatedWordsChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			_translatedWordsChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.Axis.Z2.Labels.Visible = false;
			_translatedWordsChart.Axis.Z2.LineThickness = 1;
			_translatedWordsChart.Axis.Z2.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			_translatedWordsChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.Z2.MajorGridLines.Visible = true;
			_translatedWordsChart.Axis.Z2.MinorGridLines.AlphaLevel = ((System.Byte)(255));
			_translatedWordsChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			_translatedWordsChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			_translatedWordsChart.Axis.Z2.MinorGridLines.Visible = false;
			_translatedWordsChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			_translatedWordsChart.Axis.Z2.Visible = false;
			_translatedWordsChart.Border.Thickness = 0;
			_translatedWordsChart.ColorModel.AlphaLevel = ((System.Byte)(150));
			_translatedWordsChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
			paintElement8.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			paintElement8.Fill = System.Drawing.Color.FromArgb(((System.Byte)(174)), ((System.Byte)(156)), ((System.Byte)(90)));
			paintElement8.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal;
			paintElement8.FillStopColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(205)), ((System.Byte)(172)));
			paintElement8.Stroke = System.Drawing.Color.Transparent;
			paintElement9.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			paintElement9.Fill = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(77)), ((System.Byte)(61)));
			paintElement9.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal;
			paintElement9.FillStopColor = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(166)), ((System.Byte)(158)));
			paintElement9.Stroke = System.Drawing.Color.Transparent;
			paintElement10.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			paintElement10.Fill = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(190)), ((System.Byte)(9)));
			paintElement10.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal;
			paintElement10.FillStopColor = System.Drawing.Color.FromArgb(((System.Byte)(253)), ((System.Byte)(222)), ((System.Byte)(132)));
			paintElement10.Stroke = System.Drawing.Color.Transparent;
			_translatedWordsChart.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
																																			 paintElement8,
																																			 paintElement9,
																																			 paintElement10});
			numericSeries1.Key = "Analysis";
			resources.ApplyResources(numericDataPoint1, "numericDataPoint1");
			paintElement11.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			numericDataPoint1.PE = paintElement11;
			numericDataPoint1.Value = 300;
			numericSeries1.Points.Add(numericDataPoint1);
			resources.ApplyResources(numericDataPoint2, "numericDataPoint2");
			paintElement12.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			numericDataPoint2.PE = paintElement12;
			numericDataPoint2.Value = 500;
			numericSeries1.Points.Add(numericDataPoint2);
			resources.ApplyResources(numericDataPoint3, "numericDataPoint3");
			paintElement13.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			numericDataPoint3.PE = paintElement13;
			numericDataPoint3.Value = 400;
			numericSeries1.Points.Add(numericDataPoint3);
			_translatedWordsChart.CompositeChart.Series.AddRange(new Infragistics.UltraChart.Data.Series.ISeries[] {
																														numericSeries1});
			_translatedWordsChart.Legend.Location = Infragistics.UltraChart.Shared.Styles.LegendLocation.Bottom;
			_translatedWordsChart.Name = "_translatedWordsChart";
			pieChartAppearance1.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE>";
			pieChartAppearance1.Labels.LeaderLinesVisible = false;
			pieChartAppearance1.Labels.Visible = false;
			pieChartAppearance1.OthersCategoryPercent = 0;
			pieChartAppearance1.StartAngle = 270;
			_translatedWordsChart.PieChart = pieChartAppearance1;
			_translatedWordsChart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
			_translatedWordsChart.TitleTop.Text = resources.GetString("resource.Text");
			_translatedWordsChart.Tooltips.FormatString = "<ITEM_LABEL> : <DATA_VALUE:0>";
			_translatedWordsChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
			_translatedWordsChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
			_translatedWordsChart.ChartDataClicked += new Infragistics.UltraChart.Shared.Events.ChartDataClickedEventHandler(this._translatedWordsChart_ChartDataClicked);
			// 
			// _statusLabel
			// 
			resources.ApplyResources(_statusLabel, "_statusLabel");
			_statusLabel.Name = "_statusLabel";
			// 
			// _fileLanguagesLabel
			// 
			resources.ApplyResources(_fileLanguagesLabel, "_fileLanguagesLabel");
			_fileLanguagesLabel.Cursor = System.Windows.Forms.Cursors.Default;
			_fileLanguagesLabel.Name = "_fileLanguagesLabel";
			_fileLanguagesLabel.Project = null;
			// 
			// _dueDateLabel
			// 
			resources.ApplyResources(_dueDateLabel, "_dueDateLabel");
			_dueDateLabel.Name = "_dueDateLabel";
			// 
			// _projectLabel
			// 
			resources.ApplyResources(_projectLabel, "_projectLabel");
			_projectLabel.Name = "_projectLabel";
			// 
			// _nameLabel
			// 
			resources.ApplyResources(_nameLabel, "_nameLabel");
			_nameLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			_nameLabel.LinkColor = System.Drawing.Color.Black;
			_nameLabel.Name = "_nameLabel";
			_nameLabel.TabStop = true;
			_nameLabel.VisitedLinkColor = System.Drawing.Color.Black;
			_nameLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._nameLabel_LinkClicked);
			// 
			// _noFileSelectedLabel
			// 
			_noFileSelectedLabel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(_noFileSelectedLabel, "_noFileSelectedLabel");
			_noFileSelectedLabel.Name = "_noFileSelectedLabel";
			// 
			// FileDetailControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._singleActiveControlContainer);
			this.DoubleBuffered = true;
			this.Name = "FileDetailControl";
			_singleActiveControlContainer.ResumeLayout(false);
			_fileDetailPanel.ResumeLayout(false);
			_fileDetailPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(_fileIconPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_translatedWordsChart)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public FileDetailControl()
		{
			InitializeComponent();
			// Init must follow InitializeComponent because it adds columns to, and sets a row
			// formatter on, the data list that InitializeComponent creates.
			Init();
		}

		private void Init()
		{
			DataListColumn categoryColumn = new DataListColumn();
			categoryColumn.Name = "Category";
			// Each DataMember must match a property name of AnalysisCategory, or the cell stays
			// empty.
			categoryColumn.DataMember = "Category";
			categoryColumn.Width = 100;

			DataListColumn wordCountColumn = new DataListColumn();
			wordCountColumn.Name = "WordCount";
			wordCountColumn.DataMember = "WordCount";
			wordCountColumn.Width = 50;
			wordCountColumn.DefaultCellRenderer.TextAlign = CellAlignment.CenterRight;

			// The order is relied on: the resize handler treats index 0 as the category column and
			// index 1 as the word count column.
			_analysisDataList.Columns.AddRange(new DataListColumn[] { categoryColumn, wordCountColumn });

			AlternateRowFormatter alternateRowFormatter = new AlternateRowFormatter(_analysisDataList);
			// The last row is the Total row, because CreateAnalysisCategories puts it last, so
			// only Total gets this colour and bold text.
			alternateRowFormatter.LastRowColor = Color.FromArgb(216, 229, 246);
			alternateRowFormatter.LastRowBold = true;
			_analysisDataList.RowFormatter = alternateRowFormatter;

			_singleActiveControlContainer.ActivateControl(_noFileSelectedLabel);
		}

		/// <summary>
		/// Gets or sets the ProjectFile to display information for.
		/// </summary>
		public IProjectFile File
		{
			get
			{
				return _projectFile;
			}
			set
			{
				// The field is assigned before branching because LoadFileDetails reads
				// _projectFile, not the setter's value.
				_projectFile = value;
				if (_projectFile == null)
				{
					_noFileSelectedLabel.Text = StringResources.FileDetailControl_NoFileSelected;
					_noFileSelectedLabel.TextAlign = ContentAlignment.MiddleCenter;
					_singleActiveControlContainer.ActivateControl(_noFileSelectedLabel);
				}
				else
				{
					// The panel is activated before loading, so if loading fails the catch block
					// can swap the error label back in.
					_singleActiveControlContainer.ActivateControl(_fileDetailPanel);
					LoadFileDetails();
				}
			}
		}

		/// <summary>
		/// Loads information for this control based on the current ProjectFile.
		/// </summary>
		private void LoadFileDetails()
		{
			try
			{
				// load the icon
				Icon fileIcon = Util.GetIcon(_projectFile.Filename, true, true);
				// The old bitmap is detached from the picture box first and then disposed, so the
				// box never holds a disposed image. A new bitmap is created for each file.
				Image image = _fileIconPictureBox.Image;
				if (image != null)
				{
					_fileIconPictureBox.Image = null;
					image.Dispose();
				}
				_fileIconPictureBox.Image = Util.IconToBitmap(fileIcon, 16, 16);

				// Sets up the name label text. If the file role is Translatable, 
				// we don't want to show the ".sdlxliff" part in the label, so
				// use the latest revision.
				_nameLabel.Text = _projectFile.FileRole == FileRole.Translatable ?  
					((ITranslatableFile)_projectFile).LatestRevision.Filename : _projectFile.Filename;

				// The cast throws for a file that is not an ILanguageFile, and the catch block
				// then shows the error instead of details.
				ILanguageFile languageFile = (ILanguageFile)_projectFile;
				_fileLanguagesLabel.SourceLanguage = languageFile.Project.SourceLanguage;
				// A source file gets a Language built from 0 rather than its own language.
				_fileLanguagesLabel.TargetLanguage = languageFile.IsSource ? 
					new Garletor.Core.Globalization.Language(0) : languageFile.Language;

				// DateTime.MaxValue marks a project without a due date, which leaves the label
				// empty.
				_dueDateLabel.Text = _projectFile.Project.DueDate != DateTime.MaxValue ? 
                    string.Format(StringResources.ProjectDetailControl_DueDate, ProjectUtil.FormatDueDate(_projectFile.Project.DueDate)) : "";
				_dueDateLabel.ForeColor = ProjectUtil.IsProjectOverdue(_projectFile.Project) ? Color.Red : Color.Black;

				_projectLabel.Text = string.Format(StringResources.FileDetailControl_ProjectX, _projectFile.Project.Name);
                // Sets up the status label text. If the file role is not Localizable,
                // there is no status, so indicate this.
				ILocalizableFile localizableProjectFile = _projectFile as ILocalizableFile;
				if (localizableProjectFile != null)
                {
					// Only files that implement ILocalizableFile have a status; all others show
					// the not-applicable text.
					_statusLabel.Text = string.Format(StringResources.FileDetailControl_StatusX, localizableProjectFile.Status.Name);
				}
				else
				{
					_statusLabel.Text = StringResources.FileDetailControl_StatusNa;
				}

				ITranslatableFile translatableProjectFile = _projectFile as ITranslatableFile;
				// The chart and table appear only when all three conditions hold. Otherwise the
				// else branch hides the chart and unbinds the list, so nothing from the previous
				// file remains.
				if (translatableProjectFile != null &&
				    translatableProjectFile.WordCount != null &&
					! translatableProjectFile.IsSource)
				{
					// Build list of categories
					_analysisDataList.DataSource = CreateAnalysisCategories(translatableProjectFile.WordCount);

					// Resize data list
					this._analysisDataList_Resize(_analysisDataList, System.EventArgs.Empty);

					// The title depends on whether the source language counts characters, but the
					// data points are the same either way.
					_translatedWordsChart.TitleTop.Text = translatableProjectFile.SourceLanguageFile.Language.UsesCharacterCounts() ?
						StringResources.FileDetailControl_PieChart_CharacterCounts : StringResources.FileDetailControl_PieChart_WordCounts;

					// Clearing first stops the series from the previously shown file from piling
					// up.
					_translatedWordsChart.Series.Clear();
					NumericSeries ns = new NumericSeries();
					// Translated is what remains after the untranslated and context TM counts, so
					// the three slices add up to Total. For example, Total 1000, Untranslated 300
					// and context TM 200 give 500 translated.
					ns.Points.Add(new NumericDataPoint(translatableProjectFile.WordCount.Total - 
						translatableProjectFile.WordCount.Untranslated - translatableProjectFile.WordCount.MatchesContextTm, StringResources.WordCountInformation_Translated, false));
					ns.Points.Add(new NumericDataPoint(translatableProjectFile.WordCount.Untranslated, StringResources.WordCountInformation_Untranslated, false));
					ns.Points.Add(new NumericDataPoint(translatableProjectFile.WordCount.MatchesContextTm, StringResources.WordCountInformation_ContextTM, false));

					_translatedWordsChart.Series.Add(ns);

					_translatedWordsChart.Visible = true;
				}
				else
				{
					_translatedWordsChart.Visible = false;
					_analysisDataList.DataSource = null;
				}
			}
			catch (Exception e)
			{
				_noFileSelectedLabel.Text = AppUtil.GetFriendlyExceptionString(e);
				_noFileSelectedLabel.TextAlign = ContentAlignment.TopLeft;
				_singleActiveControlContainer.ActivateControl(_noFileSelectedLabel);
			}
		}

		/// <summary>
		/// Creates the analysis categories used in the analysis table included on this control. Each 
		/// category has a word count associated with it, and the categories are derived from the
		/// specified <see cref="IWordCountInformation"/> object.
		/// </summary>
		/// <param name="info">The word count info from which analysis categories will be created.</param>
		/// <returns>An array of AnalysisCategory objects.</returns>
		private static AnalysisCategory[] CreateAnalysisCategories(IWordCountInformation info)
		{
			// Fuzzy sums the four fuzzy bands, for example 10+20+30+40=100. Total must stay the
			// last row because the row formatter styles the last row.
			return new AnalysisCategory[]
					   {
						   new AnalysisCategory(StringResources.WordCountInformation_ContextTM, info.MatchesContextTm),
						   new AnalysisCategory(StringResources.WordCountInformation_Repetitions, info.Repetitions),
						   new AnalysisCategory(StringResources.WordCountInformation_Match100, info.Matches100),
						   new AnalysisCategory(StringResources.WordCountInformation_Fuzzy,
						                        info.MatchesFuzzy1 + info.MatchesFuzzy2 + info.MatchesFuzzy3 + info.MatchesFuzzy4),
						   new AnalysisCategory(StringResources.WordCountInformation_NoMatch, info.NoMatches),
						   new AnalysisCategory(StringResources.WordCountInformation_Total, info.Total)
					   };
		}

		/// <summary>
		/// Called when the user clicks the name link label.
		/// </summary>
		/// <param name="sender">Source of event.</param>
		/// <param name="e">Link label link clicked event information.</param>
		private void _nameLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The file being shown is passed on, so the click acts on the current selection.
			LinkActions.OnProjectFileLinkClicked(_projectFile);
		}

        // Represents an analysis category, consisting of a name and a word count value for that category.
		private class AnalysisCategory
		{
			private System.String _category;
			private int _wordCount;

			public AnalysisCategory(System.String category, int wordCount)
			{
				_category = category;
				_wordCount = wordCount;
			}

			public System.String Category
			{
				get
				{
					return _category;
				}
				set
				{
					_category = value;
				}
			}

			public int WordCount
			{
				get
				{
					return _wordCount;
				}
				set
				{
					_wordCount = value;
				}
			}
		}

		/// <summary>
		/// Called when the data list changes size. Adjusts the columns so
		/// that the name column fills all available space.
		/// </summary>
		/// <param name="sender">Sender of event.</param>
		/// <param name="e">Event information.</param>
		private void _analysisDataList_Resize(object sender, System.EventArgs e)
		{
			// The guard keeps the column indexing below from failing before Init has added both
			// columns.
			if (_analysisDataList.Columns.Count > 1)
			{
				// Adjust the name column width
				_analysisDataList.Columns[1].SizeToFit();
				// The word count column is fitted to its content, and the category column gets the
				// rest minus 4. For example, width 200 with a fitted column of 50 gives 146.
				int width = _analysisDataList.ClientSize.Width - _analysisDataList.Columns[1].Width - 4;

				// Integer division gives the number of whole rows that fit. If more rows are
				// visible than that, a vertical scrollbar will take space, so its width is
				// subtracted.
				int rowCount = (_analysisDataList.ClientSize.Height / _analysisDataList.RowHeight);
				if (rowCount < _analysisDataList.Rows.VisibleCount)
				{
					width -= SystemInformation.VerticalScrollBarWidth;
				}

				_analysisDataList.Columns[0].Width = width;
			}
		}

		private void _translatedWordsChart_ChartDataClicked(object sender, Infragistics.UltraChart.Shared.Events.ChartDataEventArgs e)
		{
		}
	}
}
