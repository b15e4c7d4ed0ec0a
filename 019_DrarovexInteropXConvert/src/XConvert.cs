/*
 * Declares three enums with fixed integer values and GUID attributes, so each keeps a stable
 * identity when marshalled through COM interop.
 */
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert {
[GuidAttribute("E6C1C582-5291-11D4-91B3-00C04F685342")]
public enum ttTagType
{
    /// <summary>
    /// Zero is an enum's default value, so an unset field of this type reads as Undefined rather
    /// than a real tag kind.
    /// </summary>
    ttTagTypeUndefined = 0,
    ttTagTypeStart = 1,
    ttTagTypeEnd = 2,
    ttTagTypeStandAlone = 3,
}

[GuidAttribute("D32A06A2-601F-4F3A-8542-0E2E1498A20B")]
public enum ttTuOrigin
{
    ttTuOriginUndefined = 0,
    ttTuOriginManual = 1,
    ttTuOriginBatch100 = 2,
    ttTuOriginBatchfuzzy = 3,
    ttTuOriginXtranslate = 4,
    ttTuOriginMt = 5,
    ttTuOriginUntranslated = 6,
}

/// <summary>
/// Explicit numbers keep these values unchanged if members are reordered.
/// </summary>
[GuidAttribute("E6C1C587-5291-11D4-91B3-00C04F685342")]
public enum ttTextPosition
{
    ttTextPositionUndefined = 0,
    ttTextPositionNormal = 1,
    ttTextPositionSuperscript = 2,
    ttTextPositionSubscript = 3,
    ttTextPositionUserdefined = 4,
}

} // namespace Drarovex.Interop.XConvert
