/*
 * Declares a COM task interface that derives from ITask and redeclares every ITask member with new
 * and the same DispIds. COM interop does not place inherited members in a derived interface's
 * vtable, so these redeclarations fill those slots. Removing or reordering them would shift the
 * later slots and call the wrong native method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[TypeLibType((short)4304), Guid("985CF926-3977-4F2B-B8CC-9E545F9DFFAC"), ComImport]
	public interface ISegmentTask : ITask
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		new void OpenTranslationMemory([MarshalAs(UnmanagedType.BStr), In] string Location, [MarshalAs(UnmanagedType.BStr), In] string UserId, [In] tmaTmAccessMode Mode, [MarshalAs(UnmanagedType.BStr), In][Optional] string Password, [In] int TargetLocale = 0);

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		new void CloseTranslationMemory();

		/// <summary>
		/// Keep these defaults equal to ITask's. Otherwise the same call would send different
		/// options depending on which interface type the caller holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		new void Save([MarshalAs(UnmanagedType.BStr), In] string FileName, [In] tmfsTaskSaveOption newVal = tmfsTaskSaveOption.tmfsTaskSaveDocumentsAndSettings);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		new void Load([MarshalAs(UnmanagedType.BStr), In] string FileName, [In] tmfsTaskLoadOption newVal = tmfsTaskLoadOption.tmfsTaskLoadDocumentsAndSettings);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		new void Execute();
	}
}
