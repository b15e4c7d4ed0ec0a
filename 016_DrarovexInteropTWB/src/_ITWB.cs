/*
 * Three enumerations give fixed integer codes: one for how an update treats existing entries, one
 * for the colour of translated text, and one for a file format.
 */
namespace Drarovex.Interop.TWB {
    /// <summary>
    /// Codes run from 0 to 4 without gaps, and 0 is the choice that leaves things unchanged.
    /// </summary>
    public enum __MIDL___MIDL_itf_TWB_0115_0002 {
        twbUpdateLeaveUnchanged = 0,
        
        twbUpdateMerge = 1,
        
        twbUpdateOverwrite = 2,
        
        twbUpdateKeepNewest = 3,
        
        twbUpdateKeepOldest = 4,
    }
    
    /// <summary>
    /// Zero keeps the current colour, and the sixteen colours take 1 to 16.
    /// </summary>
    public enum __MIDL___MIDL_itf_TWB_0115_0003 {
        twbTranslatedTextColourUnchanged = 0,
        
        twbTranslatedTextColourBlack = 1,
        
        twbTranslatedTextColourBlue = 2,
        
        twbTranslatedTextColourCyan = 3,
        
        twbTranslatedTextColourGreen = 4,
        
        twbTranslatedTextColourMagenta = 5,
        
        twbTranslatedTextColourRed = 6,
        
        twbTranslatedTextColourYellow = 7,
        
        twbTranslatedTextColourWhite = 8,
        
        twbTranslatedTextColourDarkBlue = 9,
        
        twbTranslatedTextColourDarkCyan = 10,
        
        twbTranslatedTextColourDarkGreen = 11,
        
        twbTranslatedTextColourDarkMagenta = 12,
        
        twbTranslatedTextColourDarkRed = 13,
        
        twbTranslatedTextColourDarkYellow = 14,
        
        twbTranslatedTextColourDarkGrey = 15,
        
        twbTranslatedTextColourLightGrey = 16,
    }
    
    /// <summary>
    /// Codes begin at 1 and skip 3, so casting 3 gives a value with no named member.
    /// </summary>
    public enum __MIDL___MIDL_itf_TWB_0281_0001 {
        twbFormatLogos = 1,
        
        twbFormatSystran = 2,
        
        twbFormatTWB1x = 4,
        
        twbFormatTWB2x = 5,
        
        twbFormatTMX = 6,
        
        twbFormatWordRTF = 7,
        
        twbFormatTMX4 = 8,
        
        twbFormatTMX4b = 9,
        
        twbFormatTWB7x = 10,
        
        /// <summary>
        /// This shares 10 with twbFormatTWB7x, so both names compare equal, and ToString on 10 may
        /// give either name.
        /// </summary>
        twbFormatTWBCurrent = 10,
    }
}
