/*
 * Lists original file formats as fixed integers shared with the COM side, so existing values must
 * not be renumbered.
 */
namespace Drarovex.Interop.Verifier
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("C2A3C341-B6A7-11D5-8911-00B0D0777F8B")]
    public enum teOriginalFileType
    {
        /// <summary>
        /// No member has the value 5, and teOriginalFileTypeOther jumps to 100. Casting an unlisted
        /// integer still yields an enum value, so a value received from COM may match no member.
        /// </summary>
        teOriginalFileTypeUndefined = 0,
        teOriginalFileTypeXml = 1,
        teOriginalFileTypeSgml = 2,
        teOriginalFileTypeHtml = 3,
        teOriginalFileTypeWorkbenchRtf = 4,
        teOriginalFileTypeStaggerFrameMaker = 6,
        teOriginalFileTypeStaggerInterleaf = 7,
        teOriginalFileTypeVenturaTaggedText = 8,
        teOriginalFileTypeQuarkXPressTaggedText = 9,
        teOriginalFileTypePageMakerTaggedText = 10,
        teOriginalFileTypePlainText = 11,
        teOriginalFileTypeInDesignTaggedText = 12,
        teOriginalFileTypePlugInConverted = 13,
        teOriginalFileTypeOther = 100
    }
}
