namespace Garletor.Desktop.Studio.Main
{
	partial class StartViewOptionsPropertyPage
	 {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartViewOptionsPropertyPage));
			this._labelRssFeed = new System.Windows.Forms.Label();
			this._textBoxRssFeedUrl = new System.Windows.Forms.TextBox();
			this._labelLeadtime = new System.Windows.Forms.Label();
			this._numericUpDownLeadtime = new System.Windows.Forms.NumericUpDown();
			this._labelRecentProjects = new System.Windows.Forms.Label();
			this._numericUpDownProjects = new System.Windows.Forms.NumericUpDown();
			this._labelProjectEntries = new System.Windows.Forms.Label();
			this._labelRecentFiles = new System.Windows.Forms.Label();
			this._labelFilesEntries = new System.Windows.Forms.Label();
			this._numericUpDownFiles = new System.Windows.Forms.NumericUpDown();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._labelLeadTimeDays = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._numericUpDownLeadtime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numericUpDownProjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numericUpDownFiles)).BeginInit();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _labelRssFeed
			// 
			resources.ApplyResources(this._labelRssFeed, "_labelRssFeed");
			this._tableLayoutPanel.SetColumnSpan(this._labelRssFeed, 3);
			this._labelRssFeed.Name = "_labelRssFeed";
			// 
			// _textBoxRssFeedUrl
			// 
			resources.ApplyResources(this._textBoxRssFeedUrl, "_textBoxRssFeedUrl");
			this._tableLayoutPanel.SetColumnSpan(this._textBoxRssFeedUrl, 3);
			this._textBoxRssFeedUrl.Name = "_textBoxRssFeedUrl";
			// 
			// _labelLeadtime
			// 
			resources.ApplyResources(this._labelLeadtime, "_labelLeadtime");
			this._labelLeadtime.Name = "_labelLeadtime";
			// 
			// _numericUpDownLeadtime
			// 
			resources.ApplyResources(this._numericUpDownLeadtime, "_numericUpDownLeadtime");
			this._numericUpDownLeadtime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this._numericUpDownLeadtime.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this._numericUpDownLeadtime.Name = "_numericUpDownLeadtime";
			this._numericUpDownLeadtime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// _labelRecentProjects
			// 
			resources.ApplyResources(this._labelRecentProjects, "_labelRecentProjects");
			this._labelRecentProjects.Name = "_labelRecentProjects";
			// 
			// _numericUpDownProjects
			// 
			resources.ApplyResources(this._numericUpDownProjects, "_numericUpDownProjects");
			this._numericUpDownProjects.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this._numericUpDownProjects.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this._numericUpDownProjects.Name = "_numericUpDownProjects";
			this._numericUpDownProjects.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// _labelProjectEntries
			// 
			resources.ApplyResources(this._labelProjectEntries, "_labelProjectEntries");
			this._labelProjectEntries.Name = "_labelProjectEntries";
			// 
			// _labelRecentFiles
			// 
			resources.ApplyResources(this._labelRecentFiles, "_labelRecentFiles");
			this._labelRecentFiles.Name = "_labelRecentFiles";
			// 
			// _labelFilesEntries
			// 
			resources.ApplyResources(this._labelFilesEntries, "_labelFilesEntries");
			this._labelFilesEntries.Name = "_labelFilesEntries";
			// 
			// _numericUpDownFiles
			// 
			resources.ApplyResources(this._numericUpDownFiles, "_numericUpDownFiles");
			this._numericUpDownFiles.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this._numericUpDownFiles.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this._numericUpDownFiles.Name = "_numericUpDownFiles";
			this._numericUpDownFiles.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._labelRssFeed, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._labelProjectEntries, 2, 3);
			this._tableLayoutPanel.Controls.Add(this._labelFilesEntries, 2, 4);
			this._tableLayoutPanel.Controls.Add(this._numericUpDownFiles, 1, 4);
			this._tableLayoutPanel.Controls.Add(this._textBoxRssFeedUrl, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._numericUpDownProjects, 1, 3);
			this._tableLayoutPanel.Controls.Add(this._labelLeadtime, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._numericUpDownLeadtime, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._labelRecentProjects, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._labelRecentFiles, 0, 4);
			this._tableLayoutPanel.Controls.Add(this._labelLeadTimeDays, 2, 2);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _labelLeadTimeDays
			// 
			resources.ApplyResources(this._labelLeadTimeDays, "_labelLeadTimeDays");
			this._labelLeadTimeDays.Name = "_labelLeadTimeDays";
			// 
			// StartViewOptionsPropertyPage
			// 
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "StartViewOptionsPropertyPage";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this._numericUpDownLeadtime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numericUpDownProjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numericUpDownFiles)).EndInit();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
