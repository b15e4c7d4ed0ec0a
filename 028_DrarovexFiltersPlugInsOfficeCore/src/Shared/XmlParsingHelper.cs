using System;
using System.Xml;
using Drarovex.Interop.FilterFrameworkComApi;
using System.Drawing;

namespace Drarovex.Filters.PlugIns.OfficeCore.Shared
{
    /// <summary>
    /// Static helpers that read typed values from the attributes of the current element of an
    /// XmlTextReader. An absent or empty attribute maps to a neutral value (DEFAULT, 0, empty
    /// string, Color.Empty) rather than an error.
    /// </summary>
    public class XmlParsingHelper
    {
        #region attribute names and values

        private const string ATTRIBUTE_EMPTY = "";

        private const string ATTRIBUTE_ON = "on";
        private const string ATTRIBUTE_OFF = "off";

        #endregion

        public static ffValue ReadBooleanAttribute(XmlTextReader tagContent, string name)
        {
            string stringValue = ReadAttribute(tagContent, name);

            // ReadAttribute can pass on null from GetAttribute when the attribute is absent, so
            // both null and empty are checked.
            if (stringValue == null || stringValue.Length == 0)
            {
                return ffValue.ffvDEFAULT;
            }

            // The comparison ignores case, so "ON", "On" and "on" all give ffvON.
            if (stringValue.ToLower() == ATTRIBUTE_ON)
            {
                return ffValue.ffvON;
            }

            if(stringValue.ToLower() == ATTRIBUTE_OFF)
            {
                return ffValue.ffvOFF;
            }

            // in cases in which we want to explicitly set the Boolean properties via Checkface we assume
            // that they are not used in source xml-files and therefore initialized anyway; therefore, we return
            // "DEFAULT", if the case seems to indicate another value.
            return ffValue.ffvDEFAULT;

        }


        public static float ReadFloatAttribute(XmlTextReader tagContent, string name)
        {
            string stringValue = ReadAttribute(tagContent, name);

            if (stringValue == null || stringValue.Length == 0)
            {
                return 0;
            }

            // Unlike the absent case, a present but non-numeric value makes float.Parse throw, and
            // that exception reaches the caller.
            return float.Parse(stringValue, System.Globalization.CultureInfo.InvariantCulture);
        }


        public static int ReadIntAttribute(XmlTextReader tagContent, string name)
        {
            string stringValue = ReadAttribute(tagContent, name);

            if (stringValue == null || stringValue.Length == 0)
            {
                return 0;
            }

            // A present but non-numeric value makes int.Parse throw and the exception reaches the
            // caller. Only a missing value yields 0.
            return int.Parse(stringValue);
        }


        public static string ReadStringAttribute(XmlTextReader tagContent, string name)
        {
            string stringValue = ReadAttribute(tagContent, name);

            if (stringValue == null || stringValue.Length == 0)
            {
                return string.Empty;
            }

            return stringValue;

        }

        // Read an attribute without failing.  If reading the attribute fails an 
        // empty string is returned.
        public static string ReadAttribute(XmlTextReader tagContent, string attributeName)
        {
            
            // This value is returned only when GetAttribute throws. Otherwise v takes whatever
            // GetAttribute returns, null included.
            string v = ATTRIBUTE_EMPTY;

            try
            {
                v = tagContent.GetAttribute(attributeName);
            }
            catch
            {
                // Do nothing, just return an empty string
            };

            return v;
        }


      public static Color ReadColourAttribute(XmlTextReader cfDocElement, string name)
      {
        string stringValue = ReadAttribute(cfDocElement, name);

        if (stringValue == null || stringValue.Length == 0)
        {
          return Color.Empty;
        }

        // remove eventually existing preceeding "0x"
        stringValue = stringValue.Replace("0x", "");

        // The value is read as hex, so "0xFF0000" becomes "FF0000", which is 16711680. The cast to
        // uint keeps the bit pattern for values with the top bit set.
        int decValue = int.Parse(stringValue, System.Globalization.NumberStyles.HexNumber);

        return ConversionHelper.Uint2Colour((uint)decValue);
      }

   }
}
