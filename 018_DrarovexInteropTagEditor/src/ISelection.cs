/*
 * Declares a hidden dual COM interface for a selection in a document. It exposes read-only start
 * and end positions, each given as a paragraph plus an offset, and flags for emptiness and
 * inversion. Its methods move, collapse, normalise or scroll the selection, and Application and
 * Parent lead back to the owning objects.
 */
namespace Drarovex.Interop.TagEditor
{
    using Drarovex.Interop.MessageCollection;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;



    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("EE673863-A6FE-11D5-8901-00B0D0777F8B")]
    [ComImport]
    public interface ISelection
    {
        /// <summary>
        /// Every property is get-only, and each read is a separate COM call, so reading all four
        /// positions takes four calls.
        /// </summary>
        [DispId(1)]
        Application Application
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2)]
        Document Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            get;
        }
        /// <summary>
        /// A location is a paragraph index paired with an offset, so StartParagraph is read
        /// together with StartOffset, and EndParagraph with EndOffset.
        /// </summary>
        [DispId(3)]
        int StartParagraph
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(4)]
        int StartOffset
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(5)]
        int EndParagraph
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(6)]
        int EndOffset
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// IsEmpty and IsInverted are read through DispIds 7 and 8. Because the interface is dual,
        /// both the ids and the declaration order of every member must match the server's type
        /// library.
        /// </summary>
        [DispId(7)]
        bool IsEmpty
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(8)]
        bool IsInverted
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The compiler fills in omitted trailing arguments from DefaultParameterValue. For
        /// example, MoveTo(3, 5) sends EndParagraph 0, EndOffset 0 and RefersTo
        /// teCharacterLocation, and the COM server decides what those zeros mean.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveTo([In] int StartParagraph, [In] int StartOffset, [In, Optional, DefaultParameterValue(0)] int EndParagraph, [In, Optional, DefaultParameterValue(0)] int EndOffset, [In, Optional, DefaultParameterValue(teLocationType.teCharacterLocation)] teLocationType RefersTo);
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ScrollIntoView();
        /// <summary>
        /// Calling Collapse() with no argument passes ToBeginning as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void Collapse([In, Optional, DefaultParameterValue(false)] bool ToBeginning);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void Normalise();
    }
}
