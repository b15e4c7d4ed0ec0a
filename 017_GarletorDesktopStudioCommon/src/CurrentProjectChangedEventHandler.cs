using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;


namespace Garletor.Desktop.Studio.Common
{
    #region Delegates and Events

    /// <summary>
    /// The type of the CurrentProjectChanged
    /// event handler
    /// </summary>
    public delegate void CurrentProjectChangedEventHandler();

    #endregion
}
