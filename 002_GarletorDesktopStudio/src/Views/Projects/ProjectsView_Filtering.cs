using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolTip;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Views.Projects
{
    public partial class ProjectsView
    {
        #region Private methods

        /// <summary>
        /// Builds the "show:" label and the filter combo, then places both in the toolbar as
        /// embedded controls.
        /// </summary>
        private void ConfigureFilter()
        {
            Label filterByLabel = new Label();
            filterByLabel.AutoSize = true;
            filterByLabel.BackColor = System.Drawing.SystemColors.Window;
            filterByLabel.Location = new System.Drawing.Point(251, 4);
            filterByLabel.Name = "filterByLabel";
            filterByLabel.Size = new System.Drawing.Size(31, 13);
            filterByLabel.TabIndex = 4;
            filterByLabel.Text = "show:";
            filterByLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.filterUltraToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { new Infragistics.Win.UltraWinToolbars.ControlContainerTool("FilterBySimpleLabel", filterByLabel) });
            
            // filtering combo
            this.filterComboBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.filterComboBox.Items.Add("All", StringResources.ProjectsView_FilterAction_All);
            this.filterComboBox.Items.Add("Overdue", StringResources.ProjectsView_FilterAction_Overdue);
            this.filterComboBox.Items.Add("Next7Days", StringResources.ProjectsView_FilterAction_Next7Days);

            // don't include network related options unless or until we are connected
            if (ServerManager.IsConnected)
            {
                this.filterComboBox.Items.Add("Local", StringResources.ProjectsView_FilterAction_Local);
                this.filterComboBox.Items.Add("Remote", StringResources.ProjectsView_FilterAction_Remote);
            }
            this.filterComboBox.Items.Add("Completed", StringResources.ProjectsView_FilterAction_Completed);
            // The saved filter is restored before the ValueChanged handler is attached, so
            // restoring it neither saves the setting nor triggers filtering. The setting holds the
            // ProjectFilter value: without Local and Remote, Completed sits at Local's index, and a
            // saved Local or Remote shows All.
            int selectedFilter = AppUtil.Settings.ProjectsView.SelectedFilter;
            if (!ServerManager.IsConnected && selectedFilter >= (int)ProjectFilter.Local)
            {
                selectedFilter = (selectedFilter == (int)ProjectFilter.Completed) ? (int)ProjectFilter.Local : (int)ProjectFilter.All;
            }
            this.filterComboBox.SelectedIndex = selectedFilter;
            this.filterComboBox.ValueChanged += new EventHandler(this.filterComboBox_ValueChanged);

            this.filterComboBox.Appearance.BackColor = System.Drawing.SystemColors.Window;
            // we are using an embedded control 
            this.filterUltraToolbar.Settings.UseControlSize = true;
            
            this.filterUltraToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { new Infragistics.Win.UltraWinToolbars.ControlContainerTool("FilterByComboBox", this.filterComboBox) });
        }

        #endregion
    }
}
