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
    using Drarovex.Interop.FilterManagerCOMServer;
    using Drarovex.Interop.TranslationVerificationCOMServer;
    												
	// IFileTypeDefinition
	// Description: File type definition in a FilterManager collection
	// Guid: AAA73E69-0BD1-4b3e-B08D-2CD3DF2B616B
	/// <summary>
	/// File type definition in a FilterManager collection
	/// </summary>
	[ComImport()]
	[Guid("AAA73E69-0BD1-4b3e-B08D-2CD3DF2B616B")]
	[TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
	public interface IFileTypeDefinition {
		// FileTypeName
		/// <summary>
		/// The name of the file type
		/// </summary>
		[DispId(1)]
		string FileTypeName {
			// A BSTR comes back and is copied into a managed string; a null BSTR arrives as null.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			get;
		}

		// FileFilterRegularExpression
		/// <summary>
		/// The filefilter for the file type
		/// </summary>
		[DispId(2)]
		string FileFilterRegularExpression {
			// The value is a regular expression held as text; callers compile it themselves, so
			// its dialect is whatever the server wrote.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2)]
			get;
		}
	}
}
