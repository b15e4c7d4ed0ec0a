namespace Drarovex.Interop.TMFileServices
{
	/// <summary>
	/// The Guid attributes give each type its COM identity. Changing one detaches the type from the
	/// matching type library entry.
	/// </summary>
	[System.Runtime.InteropServices.Guid( "72BF6696-D615-41C4-906D-764179F9B516" )]
	public enum tmaMeasurementSystem: int
	{
		/// <summary>
		/// The default setting is -1, which is different from metric at 0. A zero-initialised field
		/// therefore means metric, not the default.
		/// </summary>
		tmaMeasurementDefault = -1,
		tmaMeasurementMetric = 0,
		tmaMeasurementBIS = 1,
	}

	[System.Runtime.InteropServices.Guid( "19BCB16F-02B2-40AF-BF8A-2DB46AC4F5B2" )]
	public enum tmaMemoryFormat: int
	{
		/// <summary>
		/// These numbers must match the COM side exactly. Value 3 is not used and the values do not
		/// run in sequence, so do not renumber them or pack them together.
		/// </summary>
		tmaMemoryFormatLogos = 1,
		tmaMemoryFormatSystran = 2,
		tmaMemoryFormatTwb1x = 4,
		tmaMemoryFormatTwb2x = 5,
		tmaMemoryFormatTmx = 6,
		tmaMemoryFormatWordRtf = 7,
		tmaMemoryFormatTmx14 = 8,
		tmaMemoryFormatTmx14b = 9,
		tmaMemoryFormatTwb7x = 10,
		/// <summary>
		/// tmaMemoryFormatTwbCurrent has the same value, 10, as tmaMemoryFormatTwb7x, so both names
		/// stand for one value. Using both as case labels in one switch does not compile, and
		/// ToString on 10 may return either name.
		/// </summary>
		tmaMemoryFormatTwbCurrent = 10,
	}

	[System.Runtime.InteropServices.Guid( "C88EA0E0-53CC-4677-BE77-1538A32D0C7E" )]
	public enum tmaTmAccessMode: int
	{
		/// <summary>
		/// Access modes are numbered from read, 0, to exclusive, 3. The numbers are fixed by the
		/// COM side.
		/// </summary>
		tmaTmAccessRead = 0,
		tmaTmAccessWrite = 1,
		tmaTmAccessMaintenance = 2,
		tmaTmAccessExclusive = 3,
	}

	[System.Runtime.InteropServices.Guid( "771FC690-4528-4D33-8CF6-F002B51F5558" )]
	public enum tmaTranslatedTextColour: int
	{
		/// <summary>
		/// Zero leaves the colour unchanged, so an unset value does not recolour the translated
		/// text.
		/// </summary>
		tmaTranslatedTextColourUnchanged = 0,
		tmaTranslatedTextColourBlack = 1,
		tmaTranslatedTextColourBlue = 2,
		tmaTranslatedTextColourCyan = 3,
		tmaTranslatedTextColourGreen = 4,
		tmaTranslatedTextColourMagenta = 5,
		tmaTranslatedTextColourRed = 6,
		tmaTranslatedTextColourYellow = 7,
		tmaTranslatedTextColourWhite = 8,
		tmaTranslatedTextColourDarkBlue = 9,
		tmaTranslatedTextColourDarkCyan = 10,
		tmaTranslatedTextColourDarkGreen = 11,
		tmaTranslatedTextColourDarkMagenta = 12,
		tmaTranslatedTextColourDarkRed = 13,
		tmaTranslatedTextColourDarkYellow = 14,
		tmaTranslatedTextColourDarkGrey = 15,
		tmaTranslatedTextColourLightGrey = 16,
	}

	/// <summary>
	/// Defines the analyse chunk category.
	/// </summary>
	[System.Runtime.InteropServices.Guid( "B2B4B393-639F-4FDE-AFC1-B1C8DDC1A370" )]
	public enum tmfsAnalyseCategory: int
	{
		/// <summary>
		/// The number of segments / words / characters that are already
		/// translated in the target file or DRAROVEX Workbench file.
		/// </summary>
		tmfsAnalyseXTranslated = 1,
		/// <summary>
		/// The number of segments / words / characters that have been 
		/// repeated in the source file. A segment is not considered as 
		/// repeated, if it is already translated in the target file.
		/// </summary>
		tmfsAnalyseRepeated = 2,
		/// <summary>
		/// The number of segments / words / characters that have a full match
		/// of 100% in the translation memories that have been used for the 
		/// analyse task.
		/// </summary>
		tmfsAnalyse100PercentMatch = 3,
		/// <summary>
		/// The number of segments / words / characters that have a match in
		/// the range of 95% - 99% in the translation memories that have been
		/// used for the analyse task.
		/// </summary>
		tmfsAnalyse95to99PercentMatch = 4,
		/// <summary>
		/// The number of segments / words / characters that have a match in
		/// the range of 85% - 94% in the translation memories that have been 
		/// used for the analyse task.
		/// </summary>
		tmfsAnalyse85to94PercentMatch = 5,
		/// <summary>
		/// The number of segments / words / characters that have a match in
		/// the range of 75% - 84% in the translation memories that have been
		/// used for the analyse task.
		/// </summary>
		tmfsAnalyse75to84PercentMatch = 6,
		/// <summary>
		/// The number of segments / words / characters that have a match in
		/// the range of 50% - 74% in the translation memories that have been 
		/// used for the analyse task.
		/// </summary>
		tmfsAnalyse50to74PercentMatch = 7,
		/// <summary>
		/// The number of segments / words / characters that have no match at 
		/// all in the translation memories that have been used for the analyse
		/// task.
		/// </summary>
		tmfsAnalyseNoMatch = 8,
		/// <summary>
		/// The total comes after the eight categories 1 to 8, so a loop over the single categories
		/// should stop before 9.
		/// </summary>
		tmfsAnalyseTotal = 9,
	}

	[System.Runtime.InteropServices.Guid( "4721B680-C071-47E5-910D-51908A577AED" )]
	public enum tmfsChangedTranslationsUpdateMode: int
	{

		/// <summary>
		/// Zero means no update, which is what an unset value of this enum gives.
		/// </summary>
		tmfsChangedTranslationsUpdateNone = 0,

		tmfsChangedTranslationsUpdateNoCleanup = 1,

		tmfsChangedTranslationsUpdateTM = 2,

		tmfsChangedTranslationsUpdateFile = 3,
	}

	[System.Runtime.InteropServices.Guid( "AAAF4E71-7AB6-4B75-999A-E5D4B15124B6" )]
	public enum tmfsCleanupCategory: int
	{
		/// <summary>
		/// Total is the last value and follows the two single categories.
		/// </summary>
		tmfsCleanupCleaned = 1,
		tmfsCleanupCleanedAndUpdated = 2,
		tmfsCleanupTotal = 3,
	}

	[System.Runtime.InteropServices.Guid( "B7B0AD4F-F39E-43AB-BF81-D8E0ADEA6D24" )]
	public enum tmfsFileService: int
	{
		/// <summary>
		/// Undefined is 0, so a field or variable of this type that was never set reads as
		/// undefined rather than as a service.
		/// </summary>
		tmfsFileServiceUndefined = 0,
		tmfsFileServiceAnalyse = 1,
		tmfsFileServiceTranslate = 2,
		tmfsFileServiceCleanup = 3,
		tmfsFileServiceSegment = 4,
		tmfsFileServiceWordCount = 5,
		tmfsFileServiceUpdateTm = 6,
	}

	[System.Runtime.InteropServices.Guid( "C06AD3A2-3E55-4239-B878-334733435C74" )]
	public enum tmfsSegmentCategory: int
	{
		/// <summary>
		/// Segment results use 1 to 3 for the single categories, and total comes after them at 4.
		/// </summary>
		tmfsSegmentSegmented = 1,
		tmfsSegmentPresegmented = 2,
		tmfsSegmentXTranslated = 3,
		tmfsSegmentTotal = 4,
	}

	[System.Runtime.InteropServices.Guid( "9A25C8FB-41A2-4E28-9F39-EC37BE5BF56F" )]
	public enum tmfsTIPMultiTermVersion: int
	{
		/// <summary>
		/// Zero means no version is defined, so an unset value selects none of the listed versions.
		/// </summary>
		tmfsTIPMultiTermNotDefined = 0,
		tmfsTIPMultiTerm5 = 1,
		tmfsTIPMultiTermiX = 2,
		tmfsTIPMultiTerm7 = 3,
	}

	[System.Runtime.InteropServices.Guid( "CB6C8765-18CD-4A03-9E1C-8F91484313B9" )]
	public enum tmfsTUAttributesUpdateMode: int
	{
		/// <summary>
		/// Zero leaves attributes unchanged, so merge or overwrite only happens when it is chosen
		/// explicitly.
		/// </summary>
		tmfsTUAttributesLeaveUnchanged = 0,
		tmfsTUAttributesMerge = 1,
		tmfsTUAttributesOverwrite = 2,
	}

	[System.Runtime.InteropServices.Guid( "FB57E3D0-0F64-46F9-85F3-5AF9ACA523CD" )]
	public enum tmfsTaskLoadOption: int
	{
		/// <summary>
		/// The combined option is 0, so an unset load option loads both documents and settings.
		/// </summary>
		tmfsTaskLoadDocumentsAndSettings = 0 ,
		tmfsTaskLoadDocuments = 1,
		tmfsTaskLoadSettings = 2,
	}

	[System.Runtime.InteropServices.Guid( "B053EFC9-327D-4549-8EE8-AAFDC6658A68" )]
	public enum tmfsTaskSaveOption: int
	{
		/// <summary>
		/// As with loading, 0 is the combined option, so an unset save option saves both documents
		/// and settings.
		/// </summary>
		tmfsTaskSaveDocumentsAndSettings = 0,
		tmfsTaskSaveDocuments = 1,
		tmfsTaskSaveSettings = 2,
	}

	/// <summary>
	/// Used to specify the translate chunk category.
	/// </summary>
	[System.Runtime.InteropServices.Guid( "FD6BE06A-88F1-4B87-BD7A-2CA7A47B9A56" )]
	public enum tmfsTranslateCategory: int
	{
		/// <summary>
		/// The number of segments that have been translated by the translate-task.
		/// </summary>
		tmfsTranslateTranslated = 1,
		/// <summary>
		/// The number of segments that have been translated by the update-task.
		/// </summary>
		tmfsTranslateUpdated = 2,
		/// <summary>
		/// The number of segments that have no matches in the used translation memories.
		/// </summary>
		tmfsTranslateXTranslated = 3,
		/// <summary>
		/// Number of segemnts that have been processed during the translation or update-task.
		/// </summary>
		tmfsTranslateTotal = 4,
	}

	/// <summary>
	///  Defines the TI process for updating the file with multilingual terms (Term
	/// Manager Files (TMF's) only).
	/// </summary>
	[System.Runtime.InteropServices.Guid( "85669905-782F-430B-8628-B41A24809477" )]
	public enum tmfsTranslateTermsMode: int
	{
		/// <summary>
		/// Specifies that multilingual terms are not updated in the file.
		/// </summary>
		tmfsTranslateTermsNone = 0,
		/// <summary>
		/// Specifies that only the best match is used.
		/// </summary>
		tmfsTranslateTermsReplace = 1,
		/// <summary>
		/// Specifies that all matching terms are used.
		/// </summary>
		tmfsTranslateTermsInsert = 2,
	}

	[System.Runtime.InteropServices.Guid( "41E6147E-6004-4D17-9E5D-F9781C58AA89" )]
	public enum tmfsUpdateTmCategory: int
	{
		/// <summary>
		/// Added and updated are the single categories, and total follows them at 3.
		/// </summary>
		tmfsUpdateTmAdded = 1,
		tmfsUpdateTmUpdated = 2,
		tmfsUpdateTmTotal = 3,
	}

	[System.Runtime.InteropServices.Guid( "0F43DE86-26AB-422F-B818-41463F0A69A1" )]
	public enum tmfsWordCountCategory: int
	{
		/// <summary>
		/// The numbers 3 to 9 line up with tmfsAnalyseCategory, but value 2 means untranslated here
		/// and repeated there. Casting one enum to the other is only meaningful for the matching
		/// values.
		/// </summary>
		tmfsWordCountXTranslated = 1,
		tmfsWordCountUntranslated = 2,
		tmfsWordCount100Percent = 3,
		tmfsWordCountUp95Percent = 4,
		tmfsWordCountUp85Percent = 5,
		tmfsWordCountUp75Percent = 6,
		tmfsWordCountUp50Percent = 7,
		tmfsWordCountNoMatch = 8,
		tmfsWordCountTotal = 9,
	}

	/// <summary>
	/// Generated delegate type to receive _ITMFileServicesEvents.OnAfterProcessDocumentEx events [ComVisible (false)]
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler([System.Runtime.InteropServices.In]  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName,[System.Runtime.InteropServices.In]  int Segments,[System.Runtime.InteropServices.In]  int Words,[System.Runtime.InteropServices.In]  int Characters,[System.Runtime.InteropServices.In]  [System.Runtime.InteropServices.Out]  ref bool CancelTask);
	/// <summary>
	/// Generated delegate type to receive _ITMFileServicesEvents.OnCancelTask events [ComVisible (false)]
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _ITMFileServicesEvents_OnCancelTaskEventHandler([System.Runtime.InteropServices.In]  int ProcessedFiles);
	/// <summary>
	/// Generated delegate type to receive _ITMFileServicesEvents.OnProgressReport events [ComVisible (false)]
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _ITMFileServicesEvents_OnProgressReportEventHandler([System.Runtime.InteropServices.In]  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName,[System.Runtime.InteropServices.In]  int ActiveFileNumber,[System.Runtime.InteropServices.In]  int FilePercentDone,[System.Runtime.InteropServices.In]  int JobPercentDone,[System.Runtime.InteropServices.In]  [System.Runtime.InteropServices.Out]  ref bool CancelTask);
}
