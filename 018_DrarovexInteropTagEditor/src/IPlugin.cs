namespace Drarovex.Interop.TagEditor {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Drarovex.Interop.MessageCollection;
	using Garletor.Interop.ConfigurablePlugins;
	
	
	
	// IPlugin
	// Description: Configurable plugin
	// Guid: C24784DD-03ED-46c5-B7FA-8F749CDF61B9
	/// <summary>
	/// Configurable plugin object containing plugin information
	/// </summary>
	[ComImport()]
	[Guid("C24784DD-03ED-46c5-B7FA-8F749CDF61B9")]
	[TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
	public interface IPlugin {
		// Application
		/// <summary>
		/// The file analysis application that creates this plugin
		/// </summary>
		[DispId(1)]
		Application Application {
			// DispId 3 is skipped between IsActive and PluginId; do not reuse it, since old type
			// libraries may still map it.
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1)]
			get;
		}

		// IsActive
		/// <summary>
		/// Determines the plugin activation state
		/// </summary>
		[DispId(2)]
		bool IsActive {
			[DispId(2)]
			get;
			// Writing IsActive turns the plugin on or off; the effect of the change is decided by
			// the server.
			[DispId(2)]
			[param: In]
			set;
		}

		// PluginId
		/// <summary>
		/// The unique plugin Id
		/// </summary>
		/// <returns>String representation of the plugin ID.</returns>
		[DispId(4)]
		string PluginId {
			// PluginId is the stable key; Name and CategoryName are display text and may differ by
			// language.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(4)]
			get;
		}

		// Name
		/// <summary>
		/// The plugin name
		/// </summary>
		/// <returns>String representation of the plugin name.</returns>
		[DispId(5)]
		string Name {
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(5)]
			get;
		}

		// CategoryName
		/// <summary>
		/// The displayed plugin category name
		/// </summary>
		/// <returns>String representation of the plugin category name.</returns>
		[DispId(6)]
		string CategoryName {
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(6)]
			get;
		}

		// CategoryId
		/// <summary>
		/// The plugin category ID
		/// </summary>
		/// <returns>String representation of the plugin category ID.</returns>
		[DispId(7)]
		string CategoryId {
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(7)]
			get;
		}
		
		// IsDotNetPlugin
		/// <summary>
		/// Determines whether the plugin is a .NET plugin
		/// </summary>
		[DispId(8)]
		bool IsDotNetPlugin {
			// When this is false, DotNetAssemblyUri and DotNetTypeName may be empty or
			// meaningless.
			[DispId(8)]
			get;
		}
		
		// DotNetAssemblyUri
		[DispId(9)]
		string DotNetAssemblyUri {
			// The assembly location is given as a URI string, not a file path; convert it before
			// using it with file APIs.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(9)]
			get;
		}
		
		// DotNetTypeName
		[DispId(10)]
		string DotNetTypeName {
			// The type name is used together with DotNetAssemblyUri to load a .NET plugin.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(10)]
			get;
		}
	}
}
