using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Drarovex.Common.ComDllLoader
{
	/// <summary>
	/// This class creates COM objects and makes sure they are 
	/// released again
	/// </summary>
	public class ComDllLoader : IDisposable
	{
		private string[] _comProgIds = null;
		private ArrayList _comObjects = null;

		/// <summary>
		/// Set the proge_id of the COM objects to instantiate
		/// </summary>
		public string[] ProgIds
		{
			set
			{
				_comProgIds = value;
			}
		}
		
		/// <summary>
		/// Instantiate all added COM objects and add them to the cach
		/// </summary>
		public void Load()
		{			
			// When no ProgIds were set, the list stays empty and Dispose has nothing to release.
			_comObjects = new ArrayList();

			if (_comProgIds != null)
			{
				foreach (string progId in _comProgIds)
				{
                    Type comType = GetTypeFromProgID(progId);
                    // A ProgId that is not registered gives null, so a missing component is
                    // reported here.
                    if (comType == null)
                    {
						throw new Exception(string.Format("Unable to load COM type with progId '{0}'", progId));
                    }

					// If a later ProgId fails, objects created earlier stay in the list and are
					// still released by Dispose.
					try
                    {
						_comObjects.Add(System.Activator.CreateInstance(comType));
                    }
					catch(Exception e)
                    {
						throw new Exception(string.Format("Unable to load COM type with progId '{0}'", progId), e);
                    }
				}                
			}
		}

		/// <summary>
		/// The type registered for a ProgId. Where the runtime has no COM (Mono), it is the .NET
		/// class registered for the ProgId's CLSID (InprocServer32 "Class" and "Assembly", as
		/// regasm writes them), or else the [ProgId] class among the loaded assemblies.
		/// </summary>
		private static Type GetTypeFromProgID(string progId)
		{
			try
			{
				return Type.GetTypeFromProgID(progId);
			}
			catch (NotImplementedException)
			{
				using (Microsoft.Win32.RegistryKey clsid = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(progId + @"\CLSID"))
				using (Microsoft.Win32.RegistryKey server = clsid == null ? null : Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid.GetValue(null) + @"\InprocServer32"))
				{
					if (server != null && server.GetValue("Class") != null)
					{
						return Type.GetType(server.GetValue("Class") + ", " + server.GetValue("Assembly"));
					}
				}
				foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (assembly.IsDynamic)
					{
						continue;
					}
					foreach (Type type in assembly.GetExportedTypes())
					{
						ProgIdAttribute attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
						if (attribute != null && attribute.Value == progId)
						{
							return type;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Release (unload) all COM objects 
		/// </summary>
		public void Dispose()
		{
			// Calling Dispose before Load does nothing.
			if (_comObjects == null)
			{
				return;
			}

			foreach(object o in _comObjects)
			{
				if(o != null && Marshal.IsComObject(o))
				{
					Marshal.ReleaseComObject(o);
				}
			}
		}
	}
}
