namespace Drarovex.Interop.TagEditor {

	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Collections;
	using Drarovex.Interop.MessageCollection;
	using Garletor.Interop.ConfigurablePlugins;
	
	
	
	// IDtdSettingsFiles
	// Description: Collection with dtd settings files
	// Guid: 073EA2D0-B40D-11d4-87CB-00B0D0777F8B
	/// <summary>
	/// Collection with dtd settings files
	/// </summary>
	[ComImport()]
	[Guid("073EA2D0-B40D-11D4-87CB-00B0D0777F8B")]
	[TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
	public interface IDtdSettingsFiles : IEnumerable {
		// 'Default' property
		/// <param name="Index">The index being get.</param>
		/// <returns>The object being get.</returns>
		[DispId(0)]
		DtdSettingsFile this[[In] [MarshalAs(UnmanagedType.Struct)] object Index] {
			// Index is marshalled as a VARIANT, so a script caller may pass a number or a string;
			// which kinds the server accepts is decided on its side, not here.
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;
		}

		// Count
		/// <summary>
		/// Number of items in this collection
		/// </summary>
		[DispId(1)]
		int Count {
			// DispId 1 is part of the COM contract with late-bound callers; renumbering it breaks
			// scripts that bind by id.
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

		// Add
		// Description: Add the specified object at the end
		/// <summary>
		/// Add the specified object at the end.
		/// </summary>
		/// <param name="File">The file name of the settings file</param>
		/// <returns>Added settings file object</returns>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		DtdSettingsFile Add([In] [MarshalAs(UnmanagedType.BStr)] string File);

		// Remove
		// Description: Remove the specified object anywhere in the collection
		/// <summary>
		/// Removes the specified DtdSettingsFile from the collection
		/// </summary>
		/// <param name="Settings">The IDtdSettingsFile to remove</param>
		[DispId(4)]
		void Remove([In] [MarshalAs(UnmanagedType.Interface)] DtdSettingsFile Settings);

		// Application
		// Description: Application object
		/// <summary>
		/// Get the application object for this collection
		/// </summary>
		[DispId(5)]
		Application Application {
			// Returned as a COM interface pointer; the runtime wraps it in a runtime callable
			// wrapper that holds a reference until it is released.
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(5)]
			get;
		}
	}
}
