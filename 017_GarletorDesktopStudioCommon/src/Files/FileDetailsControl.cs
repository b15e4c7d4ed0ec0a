/*
 * Shows the details of one project file: its icon, name, languages, due date, project and status
 * and, for a translatable target file that has word counts, a list of analysis categories and a
 * pie chart of translated work. Everything is driven by the File setter. A null file hides the
 * control, and any other file is loaded by LoadFileDetails before the control is shown. The
 * analysis list's Resize handler refits its columns, narrows the list to them and sizes the chart
 * to six rows. An _isAdjusting flag guards that handler against its own width change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;

namespace Garletor.Desktop.Studio.Common.Files
{
	public class FileDetailsControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// One row of the analysis list. The DataMember strings set in Init match the Category and
		/// WordCount property names.
		/// </summary>
		private class AnalysisCategory
		{
			public AnalysisCategory(string category, int wordCount)
			{
				_category = category;
				_wordCount = wordCount;
			}

			#region Properties
			public string Category
			{
				get
				{
					return this._category;
				}
				set
				{
					this._category = value;
				}
			}

			public int WordCount
			{
				get
				{
					return this._wordCount;
				}
				set
				{
					this._wordCount = value;
				}
			}
			#endregion

			#region Members
			private string _category;
			private int _wordCount;
			#endregion
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor and init
		public FileDetailsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent because it adds columns to _analysisDataList, which
			// InitializeComponent creates.
			Init();
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void Init()
		{
			DataListColumn column1 = new DataListColumn();
			column1.Name = "Category";
			column1.DataMember = "Category";
			column1.Width = 100;

			DataListColumn column2 = new DataListColumn();
			column2.Name = "WordCount";
			column2.DataMember = "WordCount";
			column2.Width = 50;
			column2.DefaultCellRenderer.TextAlign = CellAlignment.MiddleRight;
			_analysisDataList.Columns.AddRange(new DataListColumn[]
				{
					column1, column2
				});

			// The last row gets a tinted bold style, and CreateAnalysisCategories always puts the
			// Total row last.
			AlternateRowFormatter totalFormatter = new AlternateRowFormatter(this._analysisDataList);
			totalFormatter.LastRowColor = Color.FromArgb(216, 229, 246);
			totalFormatter.LastRowBold = true;

			_analysisDataList.RowFormatter = totalFormatter;
		}
		#endregion

		#region Public methods and properties
		public IProjectFile File
		{
			get
			{
				return this._projectFile;
			}
			// A non-null file is loaded before Visible is set, so the control never appears with
			// stale text. Assigning the same file again reloads it.
			set
			{
				this._projectFile = value;
				if (_projectFile == null)
				{
					Visible = false;
				}
				else
				{
					LoadFileDetails();
					Visible = true;
				}
			}
		}
		#endregion

		#region Private methods

		private void LoadFileDetails()
		{
			Icon fileIcon = Util.GetIcon(_projectFile.Filename, true, true);

			// Get icon and apply to picture box
			Image oldImage = _fileIconPictureBox.Image;
			// The old bitmap is detached from the picture box before it is disposed, so the box
			// never holds a disposed image.
			if (oldImage != null)
			{
				_fileIconPictureBox.Image = null;
				oldImage.Dispose();
			}
			
			_fileIconPictureBox.Image = Util.IconToBitmap(fileIcon, 16, 16);
			// A translatable file shows the filename of its latest revision rather than its own
			// Filename.
			_nameLabel.Text = (_projectFile.FileRole == FileRole.Translatable
				? ((ITranslatableFile) _projectFile).LatestRevision.Filename
				: _projectFile.Filename);

			// Files without a language, such as verification reports, are no ILanguageFile.
			ILanguageFile languageFile = _projectFile as ILanguageFile;
			_fileLanguagesLabel.SourceLanguage = _projectFile.Project.SourceLanguage;
			// Source files and files without a language have no target of their own, so an empty
			// Language(0) is passed instead.
			_fileLanguagesLabel.TargetLanguage = (languageFile == null || languageFile.IsSource) ? new Language(0) : languageFile.Language;
			// DateTime.MaxValue marks a project with no due date, which leaves the label empty.
			_dueDateLabel.Text = (_projectFile.Project.DueDate != DateTime.MaxValue)
				? string.Format(StringResources.FileDetailsControl_DueDate, ProjectUtil.FormatDueDate(_projectFile.Project.DueDate))
				: "";
			_dueDateLabel.ForeColor = ProjectUtil.IsProjectOverdue(_projectFile.Project) ? Color.Red : Color.Black;
			_projectLabel.Text = string.Format(StringResources.FileDetailsControl_ProjectX, _projectFile.Project.Name);

			if (_projectFile is ILocalizableFile)
			{
				_statusLabel.Text = string.Format(
					StringResources.FileDetailsControl_StatusX,
					((ILocalizableFile)_projectFile).Status.Name);
			}
			else
			{
                _statusLabel.Text = StringResources.FileDetailsControl_StatusNa;
			}

			// Source files and files without word counts fall to the else branch, which hides the
			// list, its labels and the chart.
			if (_projectFile is ITranslatableFile && ((ITranslatableFile) _projectFile).WordCount != null && !languageFile.IsSource)
			{
				_labelOriginalAnalysis.Visible = true;
				_labelWordCounts.Visible = true;
				_analysisDataList.Visible = true;

                ITranslatableFile selectedFile = (ITranslatableFile)_projectFile;
				IWordCountInformation info = selectedFile.WordCount;

				_analysisDataList.DataSource = CreateAnalysisCategories(info);

				// Called by hand because Resize fires only on a size change. This refits the
				// columns to the new rows even when the list keeps its size.
				_analysisDataList_Resize(_analysisDataList, EventArgs.Empty);

			    _labelWordCounts.Text = selectedFile.SourceLanguageFile.Language.UsesCharacterCounts() ? StringResources.FileDetailControl_PieChart_CharacterCounts : StringResources.FileDetailControl_PieChart_WordCounts;
                
                // Clearing first keeps series from piling up when another file is loaded.
                _translatedWordsChart.Series.Clear();
                NumericSeries series = new NumericSeries();
                // The translated slice is what is left after untranslated and context TM words, so
                // the three slices add up to Total. For example, Total 1000, Untranslated 300 and
                // ContextTM 200 give a translated slice of 500.
                series.Points.Add(new NumericDataPoint(info.Total - info.Untranslated - info.MatchesContextTm, StringResources.WordCountInformation_Translated, false));
                series.Points.Add(new NumericDataPoint(info.Untranslated, StringResources.WordCountInformation_Untranslated, false));
                series.Points.Add(new NumericDataPoint(info.MatchesContextTm, StringResources.WordCountInformation_ContextTM, false));

                _translatedWordsChart.Series.Add(series);
                _translatedWordsChart.Visible = true;
			}
			else
			{
				_labelOriginalAnalysis.Visible = false;
				_labelWordCounts.Visible = false;
				_analysisDataList.Visible = false;
				_translatedWordsChart.Visible = false;
			}
		}

		/// <summary>
		/// Wired to the list's Resize event in InitializeComponent and also called from
		/// LoadFileDetails.
		/// </summary>
		private void _analysisDataList_Resize(object sender, EventArgs e)
		{	
			foreach (DataListColumn column in _analysisDataList.Columns)
			{
				column.SizeToFit();
			}

			// Setting Width below raises Resize again, and the flag stops that nested call from
			// re-entering this block. With columns fitted to 90 and 40 and a 17-pixel scroll bar,
			// the width becomes 90 + 40 + 4 + 17 = 151.
			if (!_isAdjusting) 
			{
				_isAdjusting = true;
				if (_analysisDataList.Columns.Count > 1)
				{
					_analysisDataList.Width = _analysisDataList.Columns[0].Width +
						_analysisDataList.Columns[1].Width + 4 + 
						SystemInformation.VerticalScrollBarWidth;
				}
				_isAdjusting = false;
			}

			// Six rows matches the six categories built by CreateAnalysisCategories, so the chart
			// stands level with the list.
			_translatedWordsChart.Height = _analysisDataList.RowHeight*6;
		}

		/// <summary>
		/// Builds the rows in a fixed order and puts Total last for the row formatter.
		/// </summary>
		private AnalysisCategory[] CreateAnalysisCategories(IWordCountInformation info)
		{
			AnalysisCategory[] categories = new AnalysisCategory[6];
			categories[0] = new AnalysisCategory(StringResources.WordCountInformation_ContextTM, info.MatchesContextTm);
			categories[1] = new AnalysisCategory(StringResources.WordCountInformation_Repetitions, info.Repetitions);
			categories[2] = new AnalysisCategory(StringResources.WordCountInformation_Match100, info.Matches100);
			// The four fuzzy bands are summed into a single Fuzzy row.
			categories[3] = new AnalysisCategory(StringResources.WordCountInformation_Fuzzy, info.MatchesFuzzy1 + info.MatchesFuzzy2 + info.MatchesFuzzy3 + info.MatchesFuzzy4);
			categories[4] = new AnalysisCategory(StringResources.WordCountInformation_NoMatch, info.NoMatches);
			categories[5] = new AnalysisCategory(StringResources.WordCountInformation_Total, info.Total);

			return categories;
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileDetailsControl));
			Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new DataList.DefaultTrailingColumnRenderer();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement4 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement5 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement6 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.NumericSeries numericSeries4 = new Infragistics.UltraChart.Resources.Appearance.NumericSeries();
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint10 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement7 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint11 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement8 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numericDataPoint12 = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement9 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PieChartAppearance pieChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.PieChartAppearance();
			this._analysisDataList = new Garletor.Desktop.Common.DataList();
			this._fileIconPictureBox = new System.Windows.Forms.PictureBox();
			this._statusLabel = new System.Windows.Forms.Label();
			this._fileLanguagesLabel = new Garletor.Desktop.Studio.Common.ProjectLanguagesLabel();
			this._dueDateLabel = new System.Windows.Forms.Label();
			this._projectLabel = new System.Windows.Forms.Label();
			this._translatedWordsChart = new Infragistics.Win.UltraWinChart.UltraChart();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._labelWordCounts = new System.Windows.Forms.Label();
			this._nameLabel = new System.Windows.Forms.Label();
			this._labelOriginalAnalysis = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._fileIconPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._translatedWordsChart)).BeginInit();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _analysisDataList
			// 
			resources.ApplyResources(this._analysisDataList, "_analysisDataList");
			this._analysisDataList.BackColor = System.Drawing.Color.White;
			this._analysisDataList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._analysisDataList.CanManageViews = false;
			this._analysisDataList.EditAction = Garletor.Desktop.Common.EditAction.DoubleClick;
			this._analysisDataList.GridLines = false;
			this._analysisDataList.GridLinesColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this._analysisDataList.HeaderHeight = 0;
			this._analysisDataList.HoldPopupUntilPermanentSelectionChange = false;
			this._analysisDataList.MinimumSize = new System.Drawing.Size(128, 0);
			this._analysisDataList.Name = "_analysisDataList";
			this._tableLayoutPanel.SetRowSpan(this._analysisDataList, 3);
			this._analysisDataList.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this._analysisDataList.ShouldDrawFocusRectangle = true;
			this._analysisDataList.ShowFilterControl = false;
			this._analysisDataList.ShowHeader = false;
			this._analysisDataList.StatusMessenger = null;
			defaultTrailingColumnRenderer1.Flat = false;
			this._analysisDataList.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
			this._analysisDataList.Resize += new System.EventHandler(this._analysisDataList_Resize);
			// 
			// _fileIconPictureBox
			// 
			resources.ApplyResources(this._fileIconPictureBox, "_fileIconPictureBox");
			this._fileIconPictureBox.Name = "_fileIconPictureBox";
			this._fileIconPictureBox.TabStop = false;
			// 
			// _statusLabel
			// 
			resources.ApplyResources(this._statusLabel, "_statusLabel");
			this._tableLayoutPanel.SetColumnSpan(this._statusLabel, 2);
			this._statusLabel.Name = "_statusLabel";
			// 
			// _fileLanguagesLabel
			// 
			this._tableLayoutPanel.SetColumnSpan(this._fileLanguagesLabel, 2);
			this._fileLanguagesLabel.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this._fileLanguagesLabel, "_fileLanguagesLabel");
			this._fileLanguagesLabel.Name = "_fileLanguagesLabel";
			this._fileLanguagesLabel.Project = null;
			// 
			// _dueDateLabel
			// 
			resources.ApplyResources(this._dueDateLabel, "_dueDateLabel");
			this._tableLayoutPanel.SetColumnSpan(this._dueDateLabel, 2);
			this._dueDateLabel.Name = "_dueDateLabel";
			// 
			// _projectLabel
			// 
			resources.ApplyResources(this._projectLabel, "_projectLabel");
			this._tableLayoutPanel.SetColumnSpan(this._projectLabel, 2);
			this._projectLabel.Name = "_projectLabel";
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
			this._translatedWordsChart.Axis.X.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			this._translatedWordsChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.X.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.X.MinorGridLines.AlphaLevel = ((System.Byte)(255));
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
			this._translatedWordsChart.Axis.X2.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			this._translatedWordsChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.X2.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.X2.MinorGridLines.AlphaLevel = ((System.Byte)(255));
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
			this._translatedWordsChart.Axis.Y.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			this._translatedWordsChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Y.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.Y.MinorGridLines.AlphaLevel = ((System.Byte)(255));
			this._translatedWordsChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this._translatedWordsChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Y.MinorGridLines.Visible = false;
			this._translatedWordsChart.Axis.Y.TickmarkInterval = 10;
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
			this._translatedWordsChart.Axis.Y2.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			this._translatedWordsChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Y2.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.Y2.MinorGridLines.AlphaLevel = ((System.Byte)(255));
			this._translatedWordsChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this._translatedWordsChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Y2.MinorGridLines.Visible = false;
			this._translatedWordsChart.Axis.Y2.TickmarkInterval = 10;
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
			this._translatedWordsChart.Axis.Z.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			this._translatedWordsChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Z.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.Z.MinorGridLines.AlphaLevel = ((System.Byte)(255));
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
			this._translatedWordsChart.Axis.Z2.MajorGridLines.AlphaLevel = ((System.Byte)(255));
			this._translatedWordsChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this._translatedWordsChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Z2.MajorGridLines.Visible = true;
			this._translatedWordsChart.Axis.Z2.MinorGridLines.AlphaLevel = ((System.Byte)(255));
			this._translatedWordsChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this._translatedWordsChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this._translatedWordsChart.Axis.Z2.MinorGridLines.Visible = false;
			this._translatedWordsChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this._translatedWordsChart.Axis.Z2.Visible = false;
			this._translatedWordsChart.Border.Thickness = 0;
			this._translatedWordsChart.ColorModel.AlphaLevel = ((System.Byte)(150));
			this._translatedWordsChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;
			paintElement4.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			paintElement4.Fill = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(156)), ((System.Byte)(90)));
			paintElement4.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal;
			paintElement4.FillStopColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(205)), ((System.Byte)(172)));
			paintElement4.Stroke = System.Drawing.Color.Transparent;
			paintElement5.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			paintElement5.Fill = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(77)), ((System.Byte)(61)));
			paintElement5.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal;
			paintElement5.FillStopColor = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(166)), ((System.Byte)(158)));
			paintElement5.Stroke = System.Drawing.Color.Transparent;
			paintElement6.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			paintElement6.Fill = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(190)), ((System.Byte)(9)));
			paintElement6.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal;
			paintElement6.FillStopColor = System.Drawing.Color.FromArgb(((System.Byte)(253)), ((System.Byte)(222)), ((System.Byte)(132)));
			paintElement6.Stroke = System.Drawing.Color.Transparent;
			this._translatedWordsChart.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
																																	  paintElement4,
																																	  paintElement5,
																																	  paintElement6});
			numericSeries4.Key = "Analysis";
			resources.ApplyResources(numericDataPoint10, "numericDataPoint1");
			paintElement7.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			numericDataPoint10.PE = paintElement7;
			numericDataPoint10.Value = 200D;
			resources.ApplyResources(numericDataPoint11, "numericDataPoint2");
			paintElement8.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			numericDataPoint11.PE = paintElement8;
			numericDataPoint11.Value = 700D;
			resources.ApplyResources(numericDataPoint12, "numericDataPoint3");
			paintElement9.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			numericDataPoint12.PE = paintElement9;
			numericDataPoint12.Value = 350D;
			numericSeries4.Points.AddRange(new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint[] {
																												   numericDataPoint10,
																												   numericDataPoint11,
																												   numericDataPoint12});
			this._translatedWordsChart.CompositeChart.Series.AddRange(new Infragistics.UltraChart.Data.Series.ISeries[] {
																															numericSeries4});
			this._translatedWordsChart.Legend.Location = Infragistics.UltraChart.Shared.Styles.LegendLocation.Top;
			this._translatedWordsChart.MinimumSize = new System.Drawing.Size(128, 0);
			this._translatedWordsChart.Name = "_translatedWordsChart";
			pieChartAppearance1.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE>";
			pieChartAppearance1.Labels.LeaderLinesVisible = false;
			pieChartAppearance1.Labels.Visible = false;
			pieChartAppearance1.OthersCategoryPercent = 0;
			pieChartAppearance1.RadiusFactor = 80;
			pieChartAppearance1.StartAngle = 270;
			this._translatedWordsChart.PieChart = pieChartAppearance1;
			this._tableLayoutPanel.SetRowSpan(this._translatedWordsChart, 3);
			this._translatedWordsChart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
			this._translatedWordsChart.TitleTop.Visible = false;
			this._translatedWordsChart.Tooltips.FormatString = "<ITEM_LABEL> : <DATA_VALUE:0>";
			this._translatedWordsChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
			this._translatedWordsChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._labelWordCounts, 3, 1);
			this._tableLayoutPanel.Controls.Add(this._translatedWordsChart, 3, 2);
			this._tableLayoutPanel.Controls.Add(this._fileIconPictureBox, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._statusLabel, 0, 4);
			this._tableLayoutPanel.Controls.Add(this._analysisDataList, 2, 2);
			this._tableLayoutPanel.Controls.Add(this._projectLabel, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._dueDateLabel, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._fileLanguagesLabel, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._nameLabel, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._labelOriginalAnalysis, 2, 1);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _labelWordCounts
			// 
			resources.ApplyResources(this._labelWordCounts, "_labelWordCounts");
			this._labelWordCounts.Name = "_labelWordCounts";
			// 
			// _nameLabel
			// 
			resources.ApplyResources(this._nameLabel, "_nameLabel");
			this._tableLayoutPanel.SetColumnSpan(this._nameLabel, 4);
			this._nameLabel.Name = "_nameLabel";
			// 
			// _labelOriginalAnalysis
			// 
			resources.ApplyResources(this._labelOriginalAnalysis, "_labelOriginalAnalysis");
			this._labelOriginalAnalysis.Name = "_labelOriginalAnalysis";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "FileDetailsControl";
			((System.ComponentModel.ISupportInitialize)(this._fileIconPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._translatedWordsChart)).EndInit();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Members
		private Garletor.Desktop.Common.DataList _analysisDataList;
		private System.Windows.Forms.PictureBox _fileIconPictureBox;
		private System.Windows.Forms.Label _statusLabel;
		private ProjectLanguagesLabel _fileLanguagesLabel;
		private System.Windows.Forms.Label _dueDateLabel;
		private System.Windows.Forms.Label _projectLabel;
		private Infragistics.Win.UltraWinChart.UltraChart _translatedWordsChart;
		/// <summary>
		/// Backing field for File. It is null while the control is hidden.
		/// </summary>
		private IProjectFile _projectFile;
		/// <summary>
		/// Set only while the Resize handler changes the list's width.
		/// </summary>
		private bool _isAdjusting;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Label _nameLabel;
		private System.Windows.Forms.Label _labelOriginalAnalysis;
		private System.Windows.Forms.Label _labelWordCounts;
		#endregion
	}
}
