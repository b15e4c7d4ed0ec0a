using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolTip;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Views.Projects
{
    public partial class ProjectsView
    {
        #region Event handlers

        /// <summary>
        /// Fires when the item that is "selected" in the general filter combo box gets changed
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void filterComboBox_ValueChanged(object sender, EventArgs e)
        {
            // The setting is saved before filtering, so the selected filter persists even if
            // ApplyFilter throws.
            AppUtil.Settings.ProjectsView.SelectedFilter = (int)this.GetSelectedFilter();
            ApplyFilter();
        }

        #endregion
    }
}
