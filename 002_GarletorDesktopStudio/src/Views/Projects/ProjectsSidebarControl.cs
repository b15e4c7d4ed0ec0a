/*
 * Shows a set of radio buttons for choosing a project filter, and converts the checked button to a
 * ProjectFilter value and back. Each button's CheckedChanged goes to one handler, which raises it
 * again as SelectionChanged, so a host listens to that event and reads SelectedFilter to get the
 * current choice. All the buttons sit in one GroupBox, so when the SelectedFilter setter checks
 * one button, the others become unchecked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Views.Projects
{
    public class ProjectsSidebarControl : UserControl
    {
        #region Private Members

        private IContainer components;
        private GroupBox _groupBoxProjectsFilter;
        private RadioButton _showCompleted;
        private RadioButton _showRemote;
        private RadioButton _showLocal;
        private RadioButton _showNext7Days;
        private RadioButton _showAllProjects;
        private RadioButton _showOverdue;

        #endregion

        #region Overrides

        /// <summary>
        /// Disposes the designer component container only when disposing is true, then lets the
        /// base class release the control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// Builds the filter buttons; each control's text, size and position are loaded from the
        /// resource file under that control's name. The "all projects" button is checked before its
        /// handler is attached, so building the control raises no SelectionChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectsSidebarControl));
            this._groupBoxProjectsFilter = new System.Windows.Forms.GroupBox();
            this._showOverdue = new System.Windows.Forms.RadioButton();
            this._showCompleted = new System.Windows.Forms.RadioButton();
            this._showRemote = new System.Windows.Forms.RadioButton();
            this._showLocal = new System.Windows.Forms.RadioButton();
            this._showNext7Days = new System.Windows.Forms.RadioButton();
            this._showAllProjects = new System.Windows.Forms.RadioButton();
            this._groupBoxProjectsFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBoxProjectsFilter
            // 
            resources.ApplyResources(this._groupBoxProjectsFilter, "_groupBoxProjectsFilter");
            this._groupBoxProjectsFilter.Controls.Add(this._showOverdue);
            this._groupBoxProjectsFilter.Controls.Add(this._showCompleted);
            this._groupBoxProjectsFilter.Controls.Add(this._showRemote);
            this._groupBoxProjectsFilter.Controls.Add(this._showLocal);
            this._groupBoxProjectsFilter.Controls.Add(this._showNext7Days);
            this._groupBoxProjectsFilter.Controls.Add(this._showAllProjects);
            this._groupBoxProjectsFilter.Name = "_groupBoxProjectsFilter";
            this._groupBoxProjectsFilter.TabStop = false;
            // 
            // _showOverdue
            // 
            resources.ApplyResources(this._showOverdue, "_showOverdue");
            this._showOverdue.Name = "_showOverdue";
            this._showOverdue.TabStop = true;
            this._showOverdue.UseVisualStyleBackColor = true;
            this._showOverdue.CheckedChanged += new System.EventHandler(this._radioButton_Click);
            // 
            // _showCompleted
            // 
            resources.ApplyResources(this._showCompleted, "_showCompleted");
            this._showCompleted.AutoEllipsis = true;
            this._showCompleted.Name = "_showCompleted";
            this._showCompleted.TabStop = true;
            this._showCompleted.UseVisualStyleBackColor = true;
            this._showCompleted.CheckedChanged += new System.EventHandler(this._radioButton_Click);
            // 
            // _showRemote
            // 
            resources.ApplyResources(this._showRemote, "_showRemote");
            this._showRemote.AutoEllipsis = true;
            this._showRemote.Name = "_showRemote";
            this._showRemote.TabStop = true;
            this._showRemote.UseVisualStyleBackColor = true;
            this._showRemote.CheckedChanged += new System.EventHandler(this._radioButton_Click);
            // 
            // _showLocal
            // 
            resources.ApplyResources(this._showLocal, "_showLocal");
            this._showLocal.AutoEllipsis = true;
            this._showLocal.Name = "_showLocal";
            this._showLocal.TabStop = true;
            this._showLocal.UseVisualStyleBackColor = true;
            this._showLocal.CheckedChanged += new System.EventHandler(this._radioButton_Click);
            // 
            // _showNext7Days
            // 
            resources.ApplyResources(this._showNext7Days, "_showNext7Days");
            this._showNext7Days.AutoEllipsis = true;
            this._showNext7Days.Name = "_showNext7Days";
            this._showNext7Days.TabStop = true;
            this._showNext7Days.UseVisualStyleBackColor = true;
            this._showNext7Days.CheckedChanged += new System.EventHandler(this._radioButton_Click);
            // 
            // _showAllProjects
            // 
            resources.ApplyResources(this._showAllProjects, "_showAllProjects");
            this._showAllProjects.AutoEllipsis = true;
            this._showAllProjects.Checked = true;
            this._showAllProjects.Name = "_showAllProjects";
            this._showAllProjects.TabStop = true;
            this._showAllProjects.UseVisualStyleBackColor = true;
            this._showAllProjects.CheckedChanged += new System.EventHandler(this._radioButton_Click);
            // 
            // ProjectsSidebarControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._groupBoxProjectsFilter);
            this.DoubleBuffered = true;
            this.Name = "ProjectsSidebarControl";
            this._groupBoxProjectsFilter.ResumeLayout(false);
            this._groupBoxProjectsFilter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor

        public ProjectsSidebarControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Runs for every button whose Checked state changes, so one click usually raises
        /// SelectionChanged twice: once for the button losing the check and once for the button
        /// gaining it.
        /// </summary>
        private void _radioButton_Click(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Checks the buttons in a fixed order and returns All when none is checked.
        /// </summary>
        public ProjectFilter SelectedFilter
        {
            get
            {
                if (this._showAllProjects.Checked)
                {
                    return ProjectFilter.All;
                }

                if (this._showOverdue.Checked)
                {
                    return ProjectFilter.Overdue;
                }

                if (this._showNext7Days.Checked)
                {
                    return ProjectFilter.Next7Days;
                }

                if (this._showLocal.Checked)
                {
                    return ProjectFilter.Local;
                }

                if (this._showRemote.Checked)
                {
                    return ProjectFilter.Remote;
                }

                if (this._showCompleted.Checked)
                {
                    return ProjectFilter.Completed;
                }

                return ProjectFilter.All;
            }
            // A value that matches no case leaves the buttons as they are.
            set
            {
                switch (value)
                {
                    case ProjectFilter.All:
                        _showAllProjects.Checked = true;
                        break;

                    case ProjectFilter.Overdue:
                        _showOverdue.Checked = true;
                        break;

                    case ProjectFilter.Next7Days:
                        _showNext7Days.Checked = true;
                        break;

                    case ProjectFilter.Local:
                        _showLocal.Checked = true;
                        break;

                    case ProjectFilter.Remote:
                        _showRemote.Checked = true;
                        break;
                    case ProjectFilter.Completed:
                        _showCompleted.Checked = true;
                        break;
                }
            }
        }

        #endregion

        #region Events

        public event System.EventHandler SelectionChanged;

        #endregion
    }
}
