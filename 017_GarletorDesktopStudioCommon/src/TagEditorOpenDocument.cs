/*
 * Adapts an open TagEditor COM document and its project file to the open-document interface.
 * Activation, saving and closing are passed on to the COM object.
 */
using System;

namespace Garletor.Desktop.Studio.Common
{
	public class TagEditorOpenDocument : IOpenDocument, IDisposable
	{
		private Garletor.ProjectApi.ITranslatableFile _translatableFile;
		private Drarovex.Interop.TagEditor.Document _doc;

		public TagEditorOpenDocument(Garletor.ProjectApi.ITranslatableFile translatableFile, Drarovex.Interop.TagEditor.Document doc)
		{
			_translatableFile=translatableFile;
			_doc=doc;
		}

		#region IOpenDocument Members

		public Drarovex.Interop.TagEditor.Document NativeDocument
		{
			get {return _doc;}
		}

		public Garletor.ProjectApi.ITranslatableFile TranslatableFile
		{
			get	{return _translatableFile;}
		}

		public Garletor.ProjectApi.IProjectFile ProjectFile
		{
			get	{return TranslatableFile;}
		}

		public void Activate()
		{
			try
			{
				_doc.Application.SetFocus();
				_doc.Activate();
			}
			catch (Exception ex)
			{
				// Activation failures are logged instead of thrown.
				Logging.DefaultLog.Error(ex);
			}
		}

		public bool IsOpen
		{
			get	
			{
				try
				{
					// Whether the document is open is tested by activating it. Any exception is
					// taken to mean it is no longer open.
					_doc.Activate();
					return true;
				}
				catch(Exception)
				{
					return false;
				}
			}
		}

		public bool ShouldSave
		{
			get	{return ! _doc.IsSaved;}
		}

		public void ConnectToWorkbench()
		{
			_doc.Application.ConnectToWorkbench();
		}

		public void CloseDocumentIfLocked()
		{
			return; // nothing to do
		}

		public void Close()
		{
			_doc.Close(true);
		}

		public void Save()
		{
			_doc.SaveBilingual();
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			if(_doc != null)
			{
				while(System.Runtime.InteropServices.Marshal.IsComObject(_doc) && System.Runtime.InteropServices.Marshal.ReleaseComObject(_doc) > 0);
			}
			_doc=null;
		}

		#endregion
	}
}
