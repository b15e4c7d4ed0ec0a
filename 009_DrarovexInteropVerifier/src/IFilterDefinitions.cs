namespace Drarovex.Interop.Verifier {

	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Collections;
	using Drarovex.Interop.CoreCOMServer;
	using Drarovex.Interop.CoreCOMServer.OfficeXlf;
	using Drarovex.Interop.CoreCOMServer.ExcelXlf;
	using Drarovex.Interop.VerifierCOMServer;
	using Drarovex.Interop.MessageCollection;
	using Drarovex.Interop.DataSelectionCollection;
	using Drarovex.Interop.TranslationStatistics;
	using Drarovex.Interop.AutomatedTranslationStatistics;
	using Drarovex.Interop.CustomizedTranslationStatistics;
	using Drarovex.Interop.CustomizedTranslationStructures;
	using Drarovex.Interop.SearchAndReplaceCollection;
	using Drarovex.Interop.StackTranslator;
	using Drarovex.Interop.OptionsServicesPage;
	using Garletor.Interop.ConfigurablePlugins;
	using Drarovex.Interop.OptionsChangedEvents;
	
	
	
	// IFilterDefinitions
	// Description: Collection of Filter definitions
	// Guid: B5BDF646-0CCD-4715-BB71-DF0B1077BD4D
	/// <summary>
	/// Collection of Filter definitions
	/// </summary>
	[ComImport()]
	[Guid("B5BDF646-0CCD-4715-BB71-DF0B1077BD4D")]
	[TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
	public interface IFilterDefinitions : IEnumerable {
		// 'Default' property
		/// <param name="Index">The index being get.</param>
		/// <returns>The object being get.</returns>
		[DispId(0)]
		IFilterDefinition this[[In] [MarshalAs(UnmanagedType.Struct)] object Index] {
			// Returned as an interface pointer; an index the server rejects surfaces as a
			// COMException carrying the server's HRESULT.
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;
		}

		// Count
		/// <summary>
		/// Number of IFilterDefinition objects in collection
		/// </summary>
		[DispId(1)]
		int Count {
			// Count is a 32-bit int because the COM declaration is a long; it is never negative.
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

		// Detach
		// Description: Detach this collection
		/// <summary>
		/// Detaches this collection.
		/// </summary>
		[DispId(5)]
		[TypeLibFunc(((short)(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)))]
		void Detach();
	}
}
