/*
 * Disposable handle for one project file open as a document, exposing its open and save state plus
 * activate, workbench connection, close and save calls.
 */
using System;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public interface IOpenDocument : IDisposable
    {
        IProjectFile ProjectFile
        {
            get;
        }

        bool IsOpen
        {
            get;
        }

        bool ShouldSave
        {
            get;
        }

        void Activate();

        void ConnectToWorkbench();

        void CloseDocumentIfLocked();

        void Close();	

        void Save();
    }
}
