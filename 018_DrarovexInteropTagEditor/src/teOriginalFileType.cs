namespace Drarovex.Interop.TagEditor {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The values are fixed by the type library and are not contiguous, so do not renumber them or
    /// assume an ordering.
    /// </summary>
    [Guid("C2A3C341-B6A7-11D5-8911-00B0D0777F8B")]
    public enum teOriginalFileType {
        /// <summary>
        /// Zero is the default for an unset field of this type.
        /// </summary>
        teOriginalFileTypeUndefined = 0,
        teOriginalFileTypeXml = 1,
        teOriginalFileTypeSgml = 2,
        teOriginalFileTypeHtml = 3,
        /// <summary>
        /// Stands apart at 100, above every specific format.
        /// </summary>
        teOriginalFileTypeOther = 100,
        teOriginalFileTypePageMakerTaggedText = 10,
        teOriginalFileTypePlainText = 11,
        teOriginalFileTypeInDesignTaggedText = 12,
        teOriginalFileTypePlugInConverted = 13,
        /// <summary>
        /// The values run from 4 to 13 in an order that differs from the declaration order.
        /// </summary>
        teOriginalFileTypeQuarkXPressTaggedText = 9,
        teOriginalFileTypeStaggerFrameMaker = 6,
        teOriginalFileTypeStaggerInterleaf = 7,
        teOriginalFileTypeVenturaTaggedText = 8,
        teOriginalFileTypeWorkbenchRtf = 4,
        /// <summary>
        /// The names a newer type library gives, as the generic tag verifier maps a bilingual
        /// file's data type to them. Where a name means an older member, it has that member's
        /// value; the other values follow on from 14.
        /// </summary>
        teOFT_Unknown = 0,
        teOFT_XML = 1,
        teOFT_STF = 6,
        teOFT_TTML = 14,
        teOFT_INX = 15,
        teOFT_XLIFF = 16,
        teOFT_XLZ = 17,
        teOFT_SDLPPX = 18,
        teOFT_CSV = 19,
        teOFT_DOC = 20,
        teOFT_RTF = 21,
        teOFT_TXML = 22
    }
}
