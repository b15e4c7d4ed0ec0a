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
	using Drarovex.Interop.CustomizedTranslationStructures;
	using Drarovex.Interop.SearchAndReplaceCollection;
	using Drarovex.Interop.StackTranslator;
	using Drarovex.Interop.OptionsServicesPage;
	using Garletor.Interop.ConfigurablePlugins;
	using Drarovex.Interop.OptionsChangedEvents;
	
	
	
	// IFilterDefinition
	// Description: Filter definition
	// Guid: A44EAC92-3E5C-4eed-B871-2016753D2775
	/// <summary>
	/// Filter definition object containing filter information
	/// </summary>
	[ComImport()]
	[Guid("A44EAC92-3E5C-4eed-B871-2016753D2775")]
	[TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
	public interface IFilterDefinition {
		// FileTypeName
		/// <summary>
		/// The name of the Filter
		/// </summary>
		[DispId(1)]
		string FileTypeName {
			// This property shares DispId 1 and its name with IFileTypeDefinition, but the two
			// interfaces have separate GUIDs, so neither can be cast to the other.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			get;
		}

		// FileFilterRegularExpression
		/// <summary>
		/// The regular expression describing which files can be processed filter
		/// </summary>
		[DispId(2)]
		string FileFilterRegularExpression {
			// The pattern is returned as a string and is not checked against any file name here;
			// matching is done by IFilterManager.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2)]
			get;
		}

		// Id
		/// <summary>
		/// The filters Id
		/// </summary>
		[DispId(3)]
		string Id {
			// DispIds jump to 3 and 4 after the two shared with IFileTypeDefinition; keep these
			// numbers fixed so late-bound callers still reach the same members.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(3)]
			get;
		}

		// File_Path
		/// <summary>
		/// The File path for the filter.
		/// </summary>
		[DispId(4)]
		string FilePath {
			// The managed name FilePath is only the .NET binding; COM callers reach the member
			// through DispId 4 and the type library.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(4)]
			get;
		}
	}
}
