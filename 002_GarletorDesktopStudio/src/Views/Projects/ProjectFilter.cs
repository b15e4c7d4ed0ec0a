namespace Garletor.Desktop.Studio.Views.Projects
{
    /// <summary>
    /// These numeric values are compared with the combo's SelectedIndex in GetSelectedFilter, so
    /// reordering the members changes which filter each combo entry applies.
    /// </summary>
    public enum ProjectFilter
    {
        All,

        Overdue,

        Next7Days,

        Local,

        Remote,

        Completed
    }
}
