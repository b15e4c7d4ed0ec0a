namespace Drarovex.Interop.Verifier {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Drarovex.Interop.CoreCOMServer;
	using Drarovex.Interop.CoreCOMServer.OfficeXlf;
	using Drarovex.Interop.CoreCOMServer.ExcelXlf;
	using Drarovex.Interop.VerifierCOMServer;
	using Drarovex.Interop.MessageCollection;
	using Drarovex.Interop.DataSelectionCollection;
	using Drarovex.Interop.TranslationStatistics;
	using Drarovex.Interop.AutomatedTranslationStatistics;
	using Drarovex.Interop.CustomizedTranslationStatistics;
	using Drarovex.Interop.SearchAndReplaceCollection;
	using Drarovex.Interop.StackTranslator;
	using Drarovex.Interop.OptionsServicesPage;
	using Garletor.Interop.ConfigurablePlugins;
	using Drarovex.Interop.OptionsChangedEvents;
	
	
	
	// IFilterManager
	// Guid: 8F63BC55-04FF-4C15-B542-CD1C2C5AF90A
	/// <summary>
	/// Filter manager giving access to the filter definitions
	/// </summary>
	[ComImport()]
	[Guid("8F63BC55-04FF-4C15-B542-CD1C2C5AF90A")]
	[TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
	public interface IFilterManager {
		// FilterDefinitions
		/// <summary>
		/// Gets this FilterManager's FilterDefinitions collection
		/// </summary>
		[DispId(2)]
		IFilterDefinitions FilterDefinitions {
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2)]
			get;
		}

		// FilterDefinitionsFilePath
		/// <summary>
		/// Gets/sets the path to the FilterDefinitions file.
		/// </summary>
		[DispId(3)]
		string FilterDefinitionsFilePath {
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(3)]
			get;
			// Setting the path is a separate dispatch put on the same DispId 3; the BSTR is
			// marshalled in only, and the server keeps its own copy.
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		// LastChanged
		/// <summary>
		/// Read-only property to track when something in this class is
		/// changed.
		/// </summary>
		[DispId(6)]
		int LastChanged {
			// The getter is hidden from the type library browser but still callable; compare two
			// reads to see whether anything changed in between.
			[DispId(6)]
			[TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
			get;
		}

		// Detach
		// Description: Detach this object
		/// <summary>
		/// Detaches this object.
		/// </summary>
		[DispId(1)]
		[TypeLibFunc(((short)(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)))]
		void Detach();
		
		// MatchingFilterDefinitions
		// Description: returns a collection of all of the filter definitions which match the filename passed
		/// <summary>
		/// Returns a collection of all of the filter definitions which match the filename passed
		/// </summary>
		/// <param name="FileName">The filename to match against</param>
		/// <returns>The IFilterDefinitions that matches the filename</returns>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFilterDefinitions MatchingFilterDefinitions([In] [MarshalAs(UnmanagedType.BStr)] string FileName);

		// BestMatchingFilterDefinition
		// Description: returns the 'best' match
		/// <summary>
		/// returns the 'best' match
		/// </summary>
		/// <param name="FileName">The filename to match against</param>
		/// <returns>The 'best' filter definition that matches the filename</returns>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFilterDefinition BestMatchingFilterDefinition([In] [MarshalAs(UnmanagedType.BStr)] string FileName);

		// SupportedFileTypes
		// Description: Return all of the supported filter names
		/// <summary>
		/// Gets a FileTypeDefinitions collection which contains a collection of all file types supported by this filter manager.
		/// </summary>
		/// <returns>A collection of file type definitions</returns>
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFileTypeDefinitions SupportedFileTypes();
	}
}
