using System;
using System.Runtime.InteropServices;
using Drarovex.Interop.TagEditor;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The one tag editor application that the program opens translatable files in. It is
	/// started on first use and quit by DisposeAll when the program ends.
	/// </summary>
	public static class TagEditorWrapper
	{
		private static Application _application;

		public static Application Application
		{
			get
			{
				lock (typeof(TagEditorWrapper))
				{
					if (_application == null)
					{
						_application = new Application();
						_application.OnQuit += Application_OnQuit;
					}
					return _application;
				}
			}
		}

		/// <summary>
		/// Opens the file in the tag editor and brings it forward.
		/// </summary>
		public static Document Open(string filePath)
		{
			Document document = Application.Documents.Open(filePath, null);
			Application.Visible = true;
			return document;
		}

		/// <summary>
		/// Quits the tag editor, if it was started, and releases it.
		/// </summary>
		public static void DisposeAll()
		{
			Application application;
			lock (typeof(TagEditorWrapper))
			{
				application = _application;
				_application = null;
			}
			if (application == null)
				return;
			application.OnQuit -= Application_OnQuit;
			try
			{
				application.Quit();
			}
			catch (Exception ex)
			{
				Logging.DefaultLog.Error("Quitting the tag editor failed", ex);
			}
			if (Marshal.IsComObject(application))
				Marshal.ReleaseComObject(application);
		}

		private static void Application_OnQuit()
		{
			lock (typeof(TagEditorWrapper))
			{
				_application = null;
			}
		}
	}
}
