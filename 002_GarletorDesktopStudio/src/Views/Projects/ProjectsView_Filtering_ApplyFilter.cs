using System;
using System.Collections.Generic;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Studio.Views.Projects
{
    public partial class ProjectsView
    {
        #region Private methods

        /// <summary>
        /// The filter of the selected combo item. The combo item order must match the enum order,
        /// but without a connection it has no Local and Remote items, so Completed sits at
        /// Local's index.
        /// </summary>
        private ProjectFilter GetSelectedFilter()
        {
            int index = this.filterComboBox.SelectedIndex;
            if (!ServerManager.IsConnected && index >= (int)ProjectFilter.Local)
            {
                index += (int)ProjectFilter.Completed - (int)ProjectFilter.Local;
            }
            return (ProjectFilter)index;
        }

        /// <summary>
        /// Rebuilds the list from ServerManager.Projects every time it runs, for the filter of the
        /// selected combo item.
        /// </summary>
        private void ApplyFilter()
        {
            IProject[] projects = ServerManager.Projects;
            // The list is given the full project count as its capacity, because no filter can
            // return more than all projects.
            List<IProject> filteredProjects = new List<IProject>(projects.Length);

            switch ((int)this.GetSelectedFilter())
            {
                case (int)ProjectFilter.All:
                    filteredProjects.AddRange(projects);
                    break;
                
                case (int)ProjectFilter.Completed:
                    foreach (IProject project in projects)
                    {
                        // careful - this accesses the network so may not be all that quick
                        if (project.Status == ProjectStatus.Completed)
                        {
                            filteredProjects.Add(project);
                        }
                    }
                    break;

                case (int)ProjectFilter.Local:
                    foreach (IProject project in projects)
                    {
                        // not sure it's all that quick accessing the location like this
                        if (project.Location == ProjectLocation.Local)
                        {
                            filteredProjects.Add(project);
                        }
                    }
                    break;

                case (int)ProjectFilter.Overdue:
                    foreach (IProject project in projects)
                    {
                        // Due dates are converted to local time before being compared with
                        // DateTime.Now.
                        DateTime dueDate = project.DueDate.LocalDateTime;
                        if (dueDate < DateTime.Now)
                        {
                            filteredProjects.Add(project);
                        }
                    }
                    break;

                case (int)ProjectFilter.Next7Days:
                    foreach (IProject project in projects)
                    {
                        DateTime dueDate = project.DueDate.LocalDateTime;
                        // Includes projects due from now up to exactly 7 days ahead, counting both
                        // ends. DateTime.Now is read separately for each bound.
                        if ((dueDate >= DateTime.Now) && (dueDate <= DateTime.Now.AddDays(7)))
                        {
                            filteredProjects.Add(project);
                        }
                    }
                    break;

                case (int)ProjectFilter.Remote:
                    foreach (IProject project in projects)
                    {
                        // not sure it's all that quick accessing the location like this
                        if (project.Location == ProjectLocation.Remote)
                        {
                            filteredProjects.Add(project);
                        }
                    }
                    break;

                // Any index outside the enum falls back to showing all projects.
                default:
                    filteredProjects.AddRange(projects);
                    break;
            }
            
            // The current project is passed along with the filtered items, even when the filter
            // excludes it.
            mainView.SetItems(filteredProjects.ToArray(), ServerManager.CurrentProject);
        }

        #endregion
    }
}
