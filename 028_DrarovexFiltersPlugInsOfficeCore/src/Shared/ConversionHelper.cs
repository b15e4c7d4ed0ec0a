using System.Drawing;

namespace Drarovex.Filters.PlugIns.OfficeCore.Shared
{
    /// <summary>
    /// Office stores a colour as one number with red in the low byte (0x00BBGGRR).
    /// </summary>
    public class ConversionHelper
    {
        public static Color Uint2Colour(uint colour)
        {
            return Color.FromArgb((int)(colour & 0xFF), (int)((colour >> 8) & 0xFF), (int)((colour >> 16) & 0xFF));
        }

        /// <summary>Color.Empty gives 0, the same as black.</summary>
        public static uint Colour2Uint(Color colour)
        {
            if (colour.IsEmpty)
            {
                return 0;
            }
            return (uint)(colour.R | (colour.G << 8) | (colour.B << 16));
        }
    }
}
