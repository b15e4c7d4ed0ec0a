using System;
using System.Runtime.InteropServices;
using Drarovex.Interop.TagEditor;

namespace Garletor.Plugins.TagEditorPlugins
{
#if GARLETOR_BUILD
	internal static class TagEditorServer
#else
	public static class TagEditorServer
#endif
	{
        private static object _syncObject = new object();
        private static TagEditorServerInstance _instance;

		public static Application Application
		{
			get
			{
				Start();
				return _instance.Application;
			}
		}

        public static void Start()
        {
            lock(_syncObject)
            {
                if (_instance == null)
                {
                    _instance = new TagEditorServerInstance();
                }
                else if (!_instance.IsAlive)
                {
                    // must have crashed, so recreate
                    try
                    {
                        _instance.Dispose();
                    }
                    catch
                    {
                    }
                    _instance = new TagEditorServerInstance();
                }
            }
        }

        public static void Stop()
        {
            lock (_syncObject)
            {
                if (_instance != null)
                {
                    try
                    {
                        _instance.Dispose();
                    }
                    catch
                    {
                    }
                    _instance = null;
                }
            }
        }

        public static bool Started
        {
            get
            {
                lock (_syncObject)
                {
                    return (_instance != null);
                }
            }
        }

        private class TagEditorServerInstance : IDisposable
        {
            private Application _app;

            public TagEditorServerInstance()
            {
                _app = new ApplicationClass();
            }

            ~TagEditorServerInstance()
            {
                try
                {
                    this.Dispose();
                }
                catch
                {
                    // ignore
                }
            }

            public Application Application
            {
                get
                {
                    return _app;
                }
            }

            public bool IsAlive
            {
                get
                {
                    try
                    {
                        string version = _app.Version;
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            public void Dispose()
            {
                if (_app != null)
                {
                    try
                    {
                        _app.Quit();
                    }
                    catch
                    {
                        // just ignore
                    }
                    finally
                    {
                        if (Marshal.IsComObject(_app))
                        {
                            Marshal.FinalReleaseComObject(_app);
                        }
                        _app = null;
                    }
                }
            }
        }
	}
}
