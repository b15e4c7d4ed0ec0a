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
    using Drarovex.Interop.FilterManagerCOMServer;
    using Drarovex.Interop.TranslationVerificationCOMServer;
	// IFileTypeDefinitions
	// Description: Collection of file type definitions
	// Guid: 7F45F8C5-1C51-4D0A-BAE2-3FDDA143C8A2
	/// <summary>
	/// Collection of file type definitions
	/// </summary>
	[ComImport()]
	[Guid("7F45F8C5-1C51-4D0A-BAE2-3FDDA143C8A2")]
	[TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
	public interface IFileTypeDefinitions : IEnumerable {
		// 'Default' property
		/// <param name="Index">The index being get.</param>
		/// <returns>The object being get.</returns>
		[DispId(0)]
		IFileTypeDefinition this[[In] [MarshalAs(UnmanagedType.Struct)] object Index] {
			// The indexer is DispId 0, the COM default member, so a script can write coll(i)
			// without naming it.
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;
		}

		// Count
		/// <summary>
		/// Number of IFileTypeDefinition objects in collection
		/// </summary>
		[DispId(1)]
		int Count {
			// Count and the indexer must agree; a caller looping from the first index up to Count
			// depends on both using the same range.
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
	}
}
