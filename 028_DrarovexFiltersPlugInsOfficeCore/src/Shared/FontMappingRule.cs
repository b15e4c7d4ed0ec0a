using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Drarovex.Filters.PlugIns.OfficeCore.Shared
{    
    /// <summary>
    /// This helper class manages a font mapping rule. A font mapping rule has two parts - a 'style' and a 'replace style'.
    /// The style part specifies attributes that need to match for the 'replace style' to apply. The style attributes are
    /// Font Names and Language and Region Codes, each of which may also match everything.
    /// The Replace Style is the new font.
    /// </summary>
    internal class FontMappingRule
	{
        /// <summary>
        /// A null list is the "all fonts" state, read by AllFonts; otherwise it holds lower-cased
        /// names, so lookups must lower-case too.
        /// </summary>
        private StringCollection mFonts;
        /// <summary>
        /// A null list is the "all languages and regions" state; otherwise it holds boxed int
        /// LCIDs, so Contains and Remove compare by value.
        /// </summary>
        private ArrayList mLcids;
        private string mFontToApply;
        
        /// <summary>
        /// The 'from' all fonts option tag name. The option specifies whether all fonts need to be converted.
        /// </summary>
        private const string ALL_FONTS_TAG_NAME = "AllFonts";

        /// <summary>
        /// The 'from' font names tag name. The 'from' font names specifies the list of fonts to be converted.
        /// </summary>
        private const string FONT_TAG_NAME = "Font";

        /// <summary>
        /// The 'from' language and region option tag name. The 'from' language and region option specifies whether
        /// all languages and region need to be converted.
        /// </summary>
        private const string ALL_LANGUAGES_AND_REGIONS_TAG_NAME = "AllLanguagesAndRegions";

        /// <summary>
        /// The 'from' language & region tag name. The item can be a language only or a language and a region.
        /// </summary>
        private const string LANGUAGE_AND_REGION_TAG_NAME = "LanguageAndRegion";

        /// <summary>
        /// The 'to' font tag name. The 'to' font is the font to apply.
        /// </summary>
        private const string APPLY_FONT_TAG_NAME = "ApplyFont";

        /// <summary>
        /// Creates an instance of FontMapping.
        /// </summary>
        /// <param name="xmlString">The xml string representing the rule</param> 
        internal static FontMappingRule InitialiseFromXML(string xmlString)
        {
            
            FontMappingRule fontMappingRule = new FontMappingRule();
            
            if (xmlString == null)
            {
                return fontMappingRule;
            }
         
            XmlTextReader r = null;
            StringReader stringReader = null;
         
            try
            {
                // need to use the StringReader class as the XmlTextReader
                // class doesn't differentiate between stings and files
                stringReader = new StringReader(xmlString);

                r = new XmlTextReader (stringReader);
                r.DtdProcessing = DtdProcessing.Prohibit;
                r.XmlResolver = null;
                r.MoveToContent();
                
                // Skips the root element whatever its name; only its direct children are read as
                // rule parts.
                r.ReadStartElement();

                while (!r.EOF)
                {
                    r.MoveToContent();

                    // The end tag of the root element stops the loop; elements after it are never
                    // read.
                    if (r.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // ReadElementString consumes the element and moves past it, so no separate
                    // Read is needed; it throws on a child with nested elements, which ends
                    // parsing through the catch below.
                    ReadValue(fontMappingRule, r.Name, r.ReadElementString());
                }
            }
            catch (Exception e)
            {
                // Any parse error is swallowed, so the caller receives whatever parts were read
                // before the error and must check IsRuleValid.
                e.ToString();
            }
            finally
            {
                // If the reader was never created this throws inside finally and replaces any
                // earlier result.
                r.Close();
                stringReader.Close();
            }            
            
            return fontMappingRule;
        }

        internal static void ReadValue(FontMappingRule fontMappingRule, string name, string value)
        {
            // Tag names match without regard to case, so "font" and "FONT" both add a font;
            // unknown tags are ignored.
            if (String.Compare (name, FONT_TAG_NAME, true) == 0)
            {
                fontMappingRule.AddFont(value);
            }
            else if (String.Compare (name, ALL_FONTS_TAG_NAME, true) == 0)
            {
                // The element's text is ignored; the tag's presence alone turns on matching all
                // fonts.
                fontMappingRule.AllFonts = true;
            }
            else if (String.Compare (name, LANGUAGE_AND_REGION_TAG_NAME, true) == 0)
            {
                fontMappingRule.AddLanguageAndRegion(value);
            }
            else if (String.Compare (name, ALL_LANGUAGES_AND_REGIONS_TAG_NAME, true) == 0)
            {
                fontMappingRule.AllLanguagesAndRegions = true;
            }
            else if (String.Compare (name, APPLY_FONT_TAG_NAME, true) == 0)
            {
                fontMappingRule.FontToApply = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FontMappingRule"/> class.
        /// </summary>
        internal FontMappingRule()
        {
            mFonts = new StringCollection();
            mLcids = new ArrayList();
            mFontToApply = String.Empty;
        }

        /// <summary>
        /// Adds a font to the list of fonts to convert from.
        /// </summary>
        internal void AddFont(string font)
        {    
            if (mFonts != null)
            {
                // Throws when the font is null; duplicates are kept, and RemoveFont drops only one
                // copy.
                mFonts.Add(font.ToLower());
            }            
        }

        /// <summary>
        /// Removes a font from the list of fonts to convert from.
        /// </summary>
        internal void RemoveFont(string font)
        {
            if (mFonts != null)
            {
                mFonts.Remove(font.ToLower());
            }
        }
               
        /// <summary>
        /// Add LCID number to the list of LCIDs to match for the style we're looking for.
        /// </summary>
        internal void AddLcid(int lcid)
        {
            if (mLcids != null)
            {
                mLcids.Add(lcid);
            }
        }		

        internal void RemoveLcid(int lcid)
        {
            if (mLcids != null)
            {
                mLcids.Remove(lcid);
            }	
        }

        /// <summary>
        /// Converts a language and region to an LCID and adds it to the list of LCIDs.
        /// </summary>
        internal void AddLanguageAndRegion(string languageAndRegion)
        {
            if (mLcids == null)
            {
                return;
            }
            
            CultureInfo culture = null;
			try
			{
				// An unknown or malformed culture name throws and is ignored, so the rule just
				// gains no LCID. For example "en-US" adds 1033 and "en" adds 9.
				culture = new CultureInfo(languageAndRegion);
			}
			catch
			{
			}

            if (culture != null)
            {
                // A neutral culture such as "en" gives an LCID other than "en-US", so a rule
                // listing only "en" does not match text tagged 1033.
                mLcids.Add(culture.LCID);
            }
        }


        /// <summary>
        /// Converts a language and region to an LCID and removes it from the list of LCIDs.
        /// </summary>
        internal void RemoveLanguageAndRegion(string languageAndRegion)
        {
            if (mLcids == null)
            {
                return;
            }
            
            CultureInfo culture = null;
            try
            {
                culture = new CultureInfo(languageAndRegion);
            }
            catch
            {
            }

            if (culture != null)
            {
                mLcids.Remove(culture.LCID);
            }
        }

        internal bool AllFonts
        {
            get
            {
                return (mFonts == null);
            }

            set
            {
                // Setting true drops the list, so every font added before is lost; setting false
                // afterwards gives an empty list, not the old one.
                if (value == true)
                {
                    // Throws if the list is already null, so setting AllFonts to true twice in a
                    // row fails.
                    mFonts.Clear();
                    mFonts = null;
                }
                else
                {
                    if (mFonts == null)
                    {
                        mFonts = new StringCollection ();
                    }
                }
            }
        }

        internal bool AllLanguagesAndRegions
        {
            get
            {
                return (mLcids == null);
            }

            set
            {
                // Same rule as AllFonts: true discards added LCIDs and a second true throws
                // because the list is already null.
                if (value == true)
                {
                    mLcids.Clear();
                    mLcids = null;
                }
                else
                {
                    if (mLcids == null)
                    {
                        mLcids = new ArrayList();
                    }
                }
            }
        }

        /// <summary>
        /// Validates the filter rule. A filter rule is valid when the font and language lists are not empty and a font to apply is set.
        /// </summary>
        internal bool IsRuleValid()
        {
            // if the font list collection has no items then the rule is invalid
            if (mFonts != null && mFonts.Count == 0)
            {
                return false;
            }

            // if the languages and region list collection has no items then the rule is invalid
            if (mLcids != null && mLcids.Count == 0)
            {
                return false;
            }

            // if the font to apply is empty then the rule is invalid
            if (mFontToApply.Length == 0)
            {
                return false;
            }
        
            return true;
        }

        internal string FontToApply
        {
            get
            {
            return mFontToApply;
            }
            set
            {
            mFontToApply = value;
            }
        }

        /// <summary>
        /// Returns true if the filter rule is applicable to the given font and LCID.
        /// </summary>
        internal bool IsRuleApplicableTo (string font, int lcid)
        {
            // check whether font list contains the font we are interested in
            if (mFonts != null && mFonts.Contains(font.ToLower()) == false)
            {
                return false;
            }
            
            // check whether this is a language and region we are interested in
            if (mLcids != null && !mLcids.Contains(lcid))
            {
				return false;
            }
            
            return true;
        }
    }
}
