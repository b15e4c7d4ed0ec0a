/*
 * Declares the base COM task interface. It has members to open and close a translation memory,
 * save and load task data, and execute. ISegmentTask copies these members slot for slot, so their
 * order and DispIds here fix its layout too.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[Guid("AC468434-A1A3-4ADB-BE33-0F633D56396E"), TypeLibType(4304), ComImport]
	public interface ITask
	{
		/// <summary>
		/// Location and UserId are sent as BSTRs. Password is marked optional, and TargetLocale is
		/// sent as 0 when omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void OpenTranslationMemory([In][MarshalAs(UnmanagedType.BStr)] string Location, [MarshalAs(UnmanagedType.BStr), In] string UserId, [In] tmaTmAccessMode Mode, [MarshalAs(UnmanagedType.BStr), In, Optional] string Password, [In] int TargetLocale = 0);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void CloseTranslationMemory();

		/// <summary>
		/// When newVal is omitted, tmfsTaskSaveDocumentsAndSettings is sent; Load likewise defaults
		/// to tmfsTaskLoadDocumentsAndSettings.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Save([MarshalAs(UnmanagedType.BStr), In] string FileName, [In] tmfsTaskSaveOption newVal = tmfsTaskSaveOption.tmfsTaskSaveDocumentsAndSettings);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Load([MarshalAs(UnmanagedType.BStr), In] string FileName, [In] tmfsTaskLoadOption newVal = tmfsTaskLoadOption.tmfsTaskLoadDocumentsAndSettings);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		void Execute();
	}
}
