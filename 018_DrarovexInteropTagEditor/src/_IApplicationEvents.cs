/*
 * Declares the dispatch-only interface through which the COM tag editor application reports events
 * on documents, previews and messages to .NET code. Each member is bound by its DispId, not by its
 * position, so the number on a member must match the number the application sends. Most actions
 * come as Before, After and Cancel members. Every Before member carries an out bool pCancel, which
 * the .NET implementation must assign before it returns.
 */
namespace Drarovex.Interop.TagEditor {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch and TypeLibType 0x1000 is
    /// TypeLibTypeFlags.FDispatchable, so calls reach these members through IDispatch::Invoke.
    /// ComImport with this Guid binds the type to the existing COM interface rather than defining a
    /// new one.
    /// </summary>
    [Guid("899602EC-1F17-40DD-88C9-1FB4EEFE5891")]
    [TypeLibType((short) 0x1000)]
    [InterfaceType((short) 2)]
    [ComImport]
    public interface _IApplicationEvents {
        [DispId(1)]
        void OnBeforeOpen(out bool pCancel);
        /// <summary>
        /// The Document arrives as a COM interface pointer, which the marshaller wraps in a .NET
        /// object. Because pCancel is an out parameter, C# treats it as unassigned on entry, so the
        /// method cannot read it and must set it on every path.
        /// </summary>
        [DispId(2)]
        void OnBeforeSaveBilingual([In, MarshalAs(UnmanagedType.Interface)] Document Document, out bool pCancel);
        [DispId(3)]
        void OnBeforeSaveBilingualAs([In, MarshalAs(UnmanagedType.Interface)] Document Document, out bool pCancel);
        [DispId(4)]
        void OnBeforeSaveTargetAs([In, MarshalAs(UnmanagedType.Interface)] Document Document, out bool pCancel);
        [DispId(5)]
        void OnBeforeClose([In, MarshalAs(UnmanagedType.Interface)] Document Document, out bool pCancel);
        [DispId(6)]
        void OnBeforeQuit(out bool pCancel);
        [DispId(7)]
        void OnAfterOpen([In, MarshalAs(UnmanagedType.Interface)] Document Document);
        [DispId(8)]
        void OnAfterSaveBilingual([In, MarshalAs(UnmanagedType.Interface)] Document Document);
        /// <summary>
        /// Unlike the other Document members, this one passes the target file name first, as a BSTR
        /// that is marshalled to a .NET string.
        /// </summary>
        [DispId(9)]
        void OnAfterSaveTargetAs([In, MarshalAs(UnmanagedType.BStr)] string TargetFileName, [In, MarshalAs(UnmanagedType.Interface)] Document Document);
        [DispId(10)]
        void OnAfterClose([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(11)]
        void OnBeforeOpenFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, out bool pCancel);
        [DispId(12)]
        void OnCancelOpen();
        [DispId(13)]
        void OnCancelOpenFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(14)]
        void OnCancelSaveBilingual([In, MarshalAs(UnmanagedType.Interface)] Document Document);
        /// <summary>
        /// The ids switch between decimal and hexadecimal: 0x10 is 16, 0x13 is 19, and the next id
        /// is written as 20. Compare values rather than spelling when you match or add a member.
        /// </summary>
        [DispId(0x10)]
        void OnCancelSaveTargetAs([In, MarshalAs(UnmanagedType.Interface)] Document Document);
        [DispId(0x11)]
        void OnCancelClose([In, MarshalAs(UnmanagedType.Interface)] Document Document);
        [DispId(0x12)]
        void OnCancelQuit();
        [DispId(0x13)]
        void OnPreviewSource([In, MarshalAs(UnmanagedType.Interface)] Document Document, [In, MarshalAs(UnmanagedType.BStr)] string PreviewFileName);
        [DispId(20)]
        void OnPreviewTarget([In, MarshalAs(UnmanagedType.Interface)] Document Document, [In, MarshalAs(UnmanagedType.BStr)] string PreviewFileName);
        [DispId(0x15)]
        void OnQuit();
        [DispId(0x16)]
        void OnBeforePreviewDual([In, MarshalAs(UnmanagedType.Interface)] Document Document, out bool pCancel);
        [DispId(0x17)]
        void OnBeforePreviewSource([In, MarshalAs(UnmanagedType.Interface)] Document Document, out bool pCancel);
        [DispId(0x18)]
        void OnBeforePreviewTarget([In, MarshalAs(UnmanagedType.Interface)] Document Document, out bool pCancel);
        [DispId(0x19)]
        void OnCancelPreviewDual([In, MarshalAs(UnmanagedType.Interface)] Document Document);
        [DispId(0x1a)]
        void OnCancelPreviewSource([In, MarshalAs(UnmanagedType.Interface)] Document Document);
        [DispId(0x1b)]
        void OnCancelPreviewTarget([In, MarshalAs(UnmanagedType.Interface)] Document Document);
        /// <summary>
        /// These three members take the view and the message, whose type comes from the
        /// Drarovex.Interop.MessageCollection namespace. Only the Before member has a pCancel flag.
        /// </summary>
        [DispId(0x1c)]
        void OnBeforeHideMessage([In, MarshalAs(UnmanagedType.Interface)] MessageView MessageView, [In, MarshalAs(UnmanagedType.Interface)] Drarovex.Interop.MessageCollection.Message Message, out bool pCancel);
        [DispId(0x1d)]
        void OnAfterHideMessage([In, MarshalAs(UnmanagedType.Interface)] MessageView MessageView, [In, MarshalAs(UnmanagedType.Interface)] Drarovex.Interop.MessageCollection.Message Message);
        [DispId(30)]
        void OnCancelHideMessage([In, MarshalAs(UnmanagedType.Interface)] MessageView MessageView, [In, MarshalAs(UnmanagedType.Interface)] Drarovex.Interop.MessageCollection.Message Message);
    }
}
