namespace Drarovex.Interop.TagEditor {

	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Collections;
	using Drarovex.Interop.MessageCollection;
	using Garletor.Interop.ConfigurablePlugins;
	
	
	
	// IPlugins
	// Description: Collection of configurable plugin objects
	// Guid: 04FF5438-1972-40c7-93B5-1FF97A639C82
	/// <summary>
	/// Collection of Configurable plugin objects
	/// </summary>
	[ComImport()]
	[Guid("04FF5438-1972-40c7-93B5-1FF97A639C82")]
	[TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
	public interface IPlugins: IEnumerable {
		// 'Default' property
		/// <param name="Index">The index being get.</param>
		/// <returns>The object being get.</returns>
		[DispId(0)]
		IPlugin this[[In] [MarshalAs(UnmanagedType.Struct)] object Index] {
			// Items are IPlugin pointers; changing IsActive through one changes the server's
			// plugin, not a copy.
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;
		}

		// Count
		/// <summary>
		/// Number of IPlugin objects in collection
		/// </summary>
		[DispId(1)]
		int Count {
			// The indexer, Count and the enumerator are the only ways to read this collection; it
			// has no Add or Remove.
			[DispId(1)]
			get;
		}

		// IEnumerable.GetEnumerator
		/// <summary>
		/// Returns an enumerator which allows iterating over all elements in this collection
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(((short)(TypeLibFuncFlags.FRestricted)))]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		
		// Application
		/// <summary>
		/// The Application object
		/// </summary>
		[DispId(3)]
		Application Application {
			// Application sits at DispId 3 here but at 5 in IDtdSettingsFiles; DispIds are per
			// interface, so neither may be renumbered to match.
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(3)]
			get;
		}

	}
}
