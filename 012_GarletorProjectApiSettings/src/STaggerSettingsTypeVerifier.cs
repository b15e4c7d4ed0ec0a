/*
 * Holds a set of on/off switches that XmlSerializer reads and writes as XML attributes, and
 * reports every effective change through the Changed event. Each switch is a bool field behind a
 * property whose setter does nothing when the value is unchanged, and otherwise stores it and
 * calls OnChanged. Many switches have a companion XxxSpecified property, marked XmlIgnore, which
 * XmlSerializer checks before writing the attribute and sets when it reads one. The main setter
 * turns that companion on, so such a switch is written only once it has been changed, read from
 * XML or marked by hand. Switches without a companion are written on every save. Equals compares
 * every switch and companion by value, and Clone makes a memberwise copy.
 */
using System;

namespace Garletor.ProjectApi.Settings
{
	/// <summary>
	/// Implements ICloneable through Clone, so callers that hold the interface get back an object
	/// that must be cast to this type.
	/// </summary>
	public class STaggerSettingsTypeVerifier : ICloneable
	{
	    /// <summary>
	    /// All switches start false. Assigning true stores it, marks the companion as specified and
	    /// raises Changed once. Assigning true again does nothing and raises no event. Assigning
	    /// false later stores false but leaves the companion true, so the attribute is still
	    /// written, now as false.
	    /// </summary>
	    [System.Xml.Serialization.XmlAttribute]
		public bool EnableAttributeReference
		{
			get
			{
				return _enableAttributeReference;
			}
			set
			{
				// Comparing first stops a repeated assignment of the same value from raising
				// Changed or from marking the switch as specified.
				if (!_enableAttributeReference.Equals(value))
				{
					_enableAttributeReference = value;
					// This mark makes XmlSerializer write the attribute. Without it, a changed
					// value would be left out on save because the companion would still be false.
					_enableAttributeReferenceSpecified = true;
					// Raised after both fields are updated, so handlers that read the object see
					// the new value and the specified mark together.
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// XmlIgnore keeps this flag out of the XML. XmlSerializer reads it to decide whether
		/// EnableAttributeReference is written, and sets it to true when that attribute is present
		/// on load.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool EnableAttributeReferenceSpecified
		{
			get
			{
				return _enableAttributeReferenceSpecified;
			}
			set
			{
				// Setting false removes the attribute from the output without touching the stored
				// switch value. The change still raises Changed.
				if (!_enableAttributeReferenceSpecified.Equals(value))
				{
					_enableAttributeReferenceSpecified = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Trace from a fresh instance: setting EnableAutonumber to true gives value true,
		/// specified true and one Changed. Setting EnableAutonumberSpecified to false then raises a
		/// second Changed, and the attribute is no longer written, although the getter still
		/// returns true.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableAutonumber
		{
			get
			{
				return _enableAutonumber;
			}
			set
			{
				if (!_enableAutonumber.Equals(value))
				{
					_enableAutonumber = value;
					_enableAutonumberSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableAutonumberSpecified
		{
			get
			{
				return _enableAutonumberSpecified;
			}
			set
			{
				if (!_enableAutonumberSpecified.Equals(value))
				{
					_enableAutonumberSpecified = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// When XML holding this attribute as false is read into a fresh instance, this setter sees
		/// no change and leaves the companion false. The companion becomes true only because the
		/// serializer sets EnableBoldSpecified itself.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableBold
		{
			get
			{
				return _enableBold;
			}
			set
			{
				if (!_enableBold.Equals(value))
				{
					_enableBold = value;
					_enableBoldSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableBoldSpecified
		{
			get
			{
				return _enableBoldSpecified;
			}
			set
			{
				if (!_enableBoldSpecified.Equals(value))
				{
					_enableBoldSpecified = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Independent of EnableBold and EnableItalics: setting one of these changes no other
		/// switch and raises exactly one Changed.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableBoldItalics
		{
			get
			{
				return _enableBoldItalics;
			}
			set
			{
				if (!_enableBoldItalics.Equals(value))
				{
					_enableBoldItalics = value;
					_enableBoldItalicsSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableBoldItalicsSpecified
		{
			get
			{
				return _enableBoldItalicsSpecified;
			}
			set
			{
				if (!_enableBoldItalicsSpecified.Equals(value))
				{
					_enableBoldItalicsSpecified = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Has no Specified companion, so the setter only stores and notifies. XmlSerializer writes
		/// this attribute on every save, false included.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableBuildingBlock
		{
			get
			{
				return _enableBuildingBlock;
			}
			set
			{
				// The same guard as the paired switches, so equal assignments raise no event here
				// either.
				if (!_enableBuildingBlock.Equals(value))
				{
					_enableBuildingBlock = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableCharacterSet
		{
			get
			{
				return _enableCharacterSet;
			}
			set
			{
				if (!_enableCharacterSet.Equals(value))
				{
					_enableCharacterSet = value;
					_enableCharacterSetSpecified = true;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Can be set to true while EnableCharacterSet is still false, which makes XmlSerializer
		/// write the attribute with the value false.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool EnableCharacterSetSpecified
		{
			get
			{
				return _enableCharacterSetSpecified;
			}
			set
			{
				if (!_enableCharacterSetSpecified.Equals(value))
				{
					_enableCharacterSetSpecified = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Like EnableBuildingBlock, a plain switch with no companion. A change here never affects
		/// any Specified flag.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableCharacterStyle
		{
			get
			{
				return _enableCharacterStyle;
			}
			set
			{
				if (!_enableCharacterStyle.Equals(value))
				{
					_enableCharacterStyle = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableCrossReference
		{
			get
			{
				return _enableCrossReference;
			}
			set
			{
				if (!_enableCrossReference.Equals(value))
				{
					_enableCrossReference = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Among the hyphen switches, EnableDiscretionaryHyphen, EnableHardHyphen and
		/// EnableNoHyphen have companions, while EnableSoftHyphen does not and is always written.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableDiscretionaryHyphen
		{
			get
			{
				return _enableDiscretionaryHyphen;
			}
			set
			{
				if (!_enableDiscretionaryHyphen.Equals(value))
				{
					_enableDiscretionaryHyphen = value;
					_enableDiscretionaryHyphenSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableDiscretionaryHyphenSpecified
		{
			get
			{
				return _enableDiscretionaryHyphenSpecified;
			}
			set
			{
				if (!_enableDiscretionaryHyphenSpecified.Equals(value))
				{
					_enableDiscretionaryHyphenSpecified = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Paired with EnableElementSpecified. The EnableElementPrefix, EnableElementSuffix and
		/// EnableElementWithFontChange pairs below follow the same order: store, mark, notify.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableElement
		{
			get
			{
				return _enableElement;
			}
			set
			{
				if (!_enableElement.Equals(value))
				{
					_enableElement = value;
					_enableElementSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableElementSpecified
		{
			get
			{
				return _enableElementSpecified;
			}
			set
			{
				if (!_enableElementSpecified.Equals(value))
				{
					_enableElementSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableElementPrefix
		{
			get
			{
				return _enableElementPrefix;
			}
			set
			{
				if (!_enableElementPrefix.Equals(value))
				{
					_enableElementPrefix = value;
					_enableElementPrefixSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableElementPrefixSpecified
		{
			get
			{
				return _enableElementPrefixSpecified;
			}
			set
			{
				if (!_enableElementPrefixSpecified.Equals(value))
				{
					_enableElementPrefixSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableElementSuffix
		{
			get
			{
				return _enableElementSuffix;
			}
			set
			{
				if (!_enableElementSuffix.Equals(value))
				{
					_enableElementSuffix = value;
					_enableElementSuffixSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableElementSuffixSpecified
		{
			get
			{
				return _enableElementSuffixSpecified;
			}
			set
			{
				if (!_enableElementSuffixSpecified.Equals(value))
				{
					_enableElementSuffixSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableElementWithFontChange
		{
			get
			{
				return _enableElementWithFontChange;
			}
			set
			{
				if (!_enableElementWithFontChange.Equals(value))
				{
					_enableElementWithFontChange = value;
					_enableElementWithFontChangeSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableElementWithFontChangeSpecified
		{
			get
			{
				return _enableElementWithFontChangeSpecified;
			}
			set
			{
				if (!_enableElementWithFontChangeSpecified.Equals(value))
				{
					_enableElementWithFontChangeSpecified = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Among the space switches, EnableEmSpace, EnableEnSpace, EnableHardSpace and
		/// EnableThinSpace have no companion and are always written. EnableFigureSpace,
		/// EnableHairlineSpace and EnableNumberSpace have companions.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableEmSpace
		{
			get
			{
				return _enableEmSpace;
			}
			set
			{
				if (!_enableEmSpace.Equals(value))
				{
					_enableEmSpace = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableEnSpace
		{
			get
			{
				return _enableEnSpace;
			}
			set
			{
				if (!_enableEnSpace.Equals(value))
				{
					_enableEnSpace = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// The getter returns the stored value whether or not it is marked specified. The companion
		/// only controls output.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableFigureSpace
		{
			get
			{
				return _enableFigureSpace;
			}
			set
			{
				if (!_enableFigureSpace.Equals(value))
				{
					_enableFigureSpace = value;
					_enableFigureSpaceSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableFigureSpaceSpecified
		{
			get
			{
				return _enableFigureSpaceSpecified;
			}
			set
			{
				if (!_enableFigureSpaceSpecified.Equals(value))
				{
					_enableFigureSpaceSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableFontChange
		{
			get
			{
				return _enableFontChange;
			}
			set
			{
				if (!_enableFontChange.Equals(value))
				{
					_enableFontChange = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// The four French and German quote switches have no companions, so each appears in every
		/// saved XML.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableFrenchLeftQuote
		{
			get
			{
				return _enableFrenchLeftQuote;
			}
			set
			{
				if (!_enableFrenchLeftQuote.Equals(value))
				{
					_enableFrenchLeftQuote = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableFrenchRightQuote
		{
			get
			{
				return _enableFrenchRightQuote;
			}
			set
			{
				if (!_enableFrenchRightQuote.Equals(value))
				{
					_enableFrenchRightQuote = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableGermanLeftQuote
		{
			get
			{
				return _enableGermanLeftQuote;
			}
			set
			{
				if (!_enableGermanLeftQuote.Equals(value))
				{
					_enableGermanLeftQuote = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableGermanRightQuote
		{
			get
			{
				return _enableGermanRightQuote;
			}
			set
			{
				if (!_enableGermanRightQuote.Equals(value))
				{
					_enableGermanRightQuote = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// EnableGreaterThan and EnableLessThan, like EnableReservedCharacters, are plain switches:
		/// they store, notify and are always written.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableGreaterThan
		{
			get
			{
				return _enableGreaterThan;
			}
			set
			{
				if (!_enableGreaterThan.Equals(value))
				{
					_enableGreaterThan = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableHairlineSpace
		{
			get
			{
				return _enableHairlineSpace;
			}
			set
			{
				if (!_enableHairlineSpace.Equals(value))
				{
					_enableHairlineSpace = value;
					_enableHairlineSpaceSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableHairlineSpaceSpecified
		{
			get
			{
				return _enableHairlineSpaceSpecified;
			}
			set
			{
				if (!_enableHairlineSpaceSpecified.Equals(value))
				{
					_enableHairlineSpaceSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableHardHyphen
		{
			get
			{
				return _enableHardHyphen;
			}
			set
			{
				if (!_enableHardHyphen.Equals(value))
				{
					_enableHardHyphen = value;
					_enableHardHyphenSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableHardHyphenSpecified
		{
			get
			{
				return _enableHardHyphenSpecified;
			}
			set
			{
				if (!_enableHardHyphenSpecified.Equals(value))
				{
					_enableHardHyphenSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableHardReturn
		{
			get
			{
				return _enableHardReturn;
			}
			set
			{
				if (!_enableHardReturn.Equals(value))
				{
					_enableHardReturn = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableHardSpace
		{
			get
			{
				return _enableHardSpace;
			}
			set
			{
				if (!_enableHardSpace.Equals(value))
				{
					_enableHardSpace = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Among the index switches, only EnableIndexMarkerMarker and EnableIndexMarkerPlaceholder
		/// have companions. EnableIndexEntry, EnableIndexLevel and EnableIndexMarker are always
		/// written.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableIndexEntry
		{
			get
			{
				return _enableIndexEntry;
			}
			set
			{
				if (!_enableIndexEntry.Equals(value))
				{
					_enableIndexEntry = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableIndexLevel
		{
			get
			{
				return _enableIndexLevel;
			}
			set
			{
				if (!_enableIndexLevel.Equals(value))
				{
					_enableIndexLevel = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableIndexMarker
		{
			get
			{
				return _enableIndexMarker;
			}
			set
			{
				if (!_enableIndexMarker.Equals(value))
				{
					_enableIndexMarker = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableIndexMarkerMarker
		{
			get
			{
				return _enableIndexMarkerMarker;
			}
			set
			{
				if (!_enableIndexMarkerMarker.Equals(value))
				{
					_enableIndexMarkerMarker = value;
					// Once set here, the mark stays true even if the switch is later set back to
					// false. Only EnableIndexMarkerMarkerSpecified can clear it.
					_enableIndexMarkerMarkerSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableIndexMarkerMarkerSpecified
		{
			get
			{
				return _enableIndexMarkerMarkerSpecified;
			}
			set
			{
				if (!_enableIndexMarkerMarkerSpecified.Equals(value))
				{
					_enableIndexMarkerMarkerSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableIndexMarkerPlaceholder
		{
			get
			{
				return _enableIndexMarkerPlaceholder;
			}
			set
			{
				if (!_enableIndexMarkerPlaceholder.Equals(value))
				{
					_enableIndexMarkerPlaceholder = value;
					_enableIndexMarkerPlaceholderSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableIndexMarkerPlaceholderSpecified
		{
			get
			{
				return _enableIndexMarkerPlaceholderSpecified;
			}
			set
			{
				if (!_enableIndexMarkerPlaceholderSpecified.Equals(value))
				{
					_enableIndexMarkerPlaceholderSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableItalics
		{
			get
			{
				return _enableItalics;
			}
			set
			{
				if (!_enableItalics.Equals(value))
				{
					_enableItalics = value;
					_enableItalicsSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableItalicsSpecified
		{
			get
			{
				return _enableItalicsSpecified;
			}
			set
			{
				if (!_enableItalicsSpecified.Equals(value))
				{
					_enableItalicsSpecified = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// None of the four plain quote switches (left, right, left double, right double) has a
		/// companion.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableLeftDoubleQuote
		{
			get
			{
				return _enableLeftDoubleQuote;
			}
			set
			{
				if (!_enableLeftDoubleQuote.Equals(value))
				{
					_enableLeftDoubleQuote = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableLeftQuote
		{
			get
			{
				return _enableLeftQuote;
			}
			set
			{
				if (!_enableLeftQuote.Equals(value))
				{
					_enableLeftQuote = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableLessThan
		{
			get
			{
				return _enableLessThan;
			}
			set
			{
				if (!_enableLessThan.Equals(value))
				{
					_enableLessThan = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableNoHyphen
		{
			get
			{
				return _enableNoHyphen;
			}
			set
			{
				if (!_enableNoHyphen.Equals(value))
				{
					_enableNoHyphen = value;
					_enableNoHyphenSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableNoHyphenSpecified
		{
			get
			{
				return _enableNoHyphenSpecified;
			}
			set
			{
				if (!_enableNoHyphenSpecified.Equals(value))
				{
					_enableNoHyphenSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableNumberSpace
		{
			get
			{
				return _enableNumberSpace;
			}
			set
			{
				if (!_enableNumberSpace.Equals(value))
				{
					_enableNumberSpace = value;
					_enableNumberSpaceSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableNumberSpaceSpecified
		{
			get
			{
				return _enableNumberSpaceSpecified;
			}
			set
			{
				if (!_enableNumberSpaceSpecified.Equals(value))
				{
					_enableNumberSpaceSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableParagraphStyle
		{
			get
			{
				return _enableParagraphStyle;
			}
			set
			{
				if (!_enableParagraphStyle.Equals(value))
				{
					_enableParagraphStyle = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnablePrefix
		{
			get
			{
				return _enablePrefix;
			}
			set
			{
				if (!_enablePrefix.Equals(value))
				{
					_enablePrefix = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableReadOnlyInternal
		{
			get
			{
				return _enableReadOnlyInternal;
			}
			set
			{
				if (!_enableReadOnlyInternal.Equals(value))
				{
					_enableReadOnlyInternal = value;
					_enableReadOnlyInternalSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableReadOnlyInternalSpecified
		{
			get
			{
				return _enableReadOnlyInternalSpecified;
			}
			set
			{
				if (!_enableReadOnlyInternalSpecified.Equals(value))
				{
					_enableReadOnlyInternalSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableReservedCharacters
		{
			get
			{
				return _enableReservedCharacters;
			}
			set
			{
				if (!_enableReservedCharacters.Equals(value))
				{
					_enableReservedCharacters = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableRightDoubleQuote
		{
			get
			{
				return _enableRightDoubleQuote;
			}
			set
			{
				if (!_enableRightDoubleQuote.Equals(value))
				{
					_enableRightDoubleQuote = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableRightQuote
		{
			get
			{
				return _enableRightQuote;
			}
			set
			{
				if (!_enableRightQuote.Equals(value))
				{
					_enableRightQuote = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableSeeAlso
		{
			get
			{
				return _enableSeeAlso;
			}
			set
			{
				if (!_enableSeeAlso.Equals(value))
				{
					_enableSeeAlso = value;
					_enableSeeAlsoSpecified = true;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Clearing this companion raises Changed even though EnableSeeAlso keeps its value, so a
		/// listener can get an event when no switch value has changed.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool EnableSeeAlsoSpecified
		{
			get
			{
				return _enableSeeAlsoSpecified;
			}
			set
			{
				if (!_enableSeeAlsoSpecified.Equals(value))
				{
					_enableSeeAlsoSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableSmallCaps
		{
			get
			{
				return _enableSmallCaps;
			}
			set
			{
				if (!_enableSmallCaps.Equals(value))
				{
					_enableSmallCaps = value;
					_enableSmallCapsSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableSmallCapsSpecified
		{
			get
			{
				return _enableSmallCapsSpecified;
			}
			set
			{
				if (!_enableSmallCapsSpecified.Equals(value))
				{
					_enableSmallCapsSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableSoftHyphen
		{
			get
			{
				return _enableSoftHyphen;
			}
			set
			{
				if (!_enableSoftHyphen.Equals(value))
				{
					_enableSoftHyphen = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Of the three sort switches, only this one has a companion. EnableSortOrder and
		/// EnableSortString are always written.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableSortLevel
		{
			get
			{
				return _enableSortLevel;
			}
			set
			{
				if (!_enableSortLevel.Equals(value))
				{
					_enableSortLevel = value;
					_enableSortLevelSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableSortLevelSpecified
		{
			get
			{
				return _enableSortLevelSpecified;
			}
			set
			{
				if (!_enableSortLevelSpecified.Equals(value))
				{
					_enableSortLevelSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableSortOrder
		{
			get
			{
				return _enableSortOrder;
			}
			set
			{
				if (!_enableSortOrder.Equals(value))
				{
					_enableSortOrder = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableSortString
		{
			get
			{
				return _enableSortString;
			}
			set
			{
				if (!_enableSortString.Equals(value))
				{
					_enableSortString = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableTab
		{
			get
			{
				return _enableTab;
			}
			set
			{
				if (!_enableTab.Equals(value))
				{
					_enableTab = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// All four tab-leader switches have companions, while EnableTab itself is always written.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableTabLeadingDash
		{
			get
			{
				return _enableTabLeadingDash;
			}
			set
			{
				if (!_enableTabLeadingDash.Equals(value))
				{
					_enableTabLeadingDash = value;
					_enableTabLeadingDashSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableTabLeadingDashSpecified
		{
			get
			{
				return _enableTabLeadingDashSpecified;
			}
			set
			{
				if (!_enableTabLeadingDashSpecified.Equals(value))
				{
					_enableTabLeadingDashSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableTabLeadingDot
		{
			get
			{
				return _enableTabLeadingDot;
			}
			set
			{
				if (!_enableTabLeadingDot.Equals(value))
				{
					_enableTabLeadingDot = value;
					_enableTabLeadingDotSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableTabLeadingDotSpecified
		{
			get
			{
				return _enableTabLeadingDotSpecified;
			}
			set
			{
				if (!_enableTabLeadingDotSpecified.Equals(value))
				{
					_enableTabLeadingDotSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableTabLeadingShortDash
		{
			get
			{
				return _enableTabLeadingShortDash;
			}
			set
			{
				if (!_enableTabLeadingShortDash.Equals(value))
				{
					_enableTabLeadingShortDash = value;
					_enableTabLeadingShortDashSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableTabLeadingShortDashSpecified
		{
			get
			{
				return _enableTabLeadingShortDashSpecified;
			}
			set
			{
				if (!_enableTabLeadingShortDashSpecified.Equals(value))
				{
					_enableTabLeadingShortDashSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableTabLeadingUnderscore
		{
			get
			{
				return _enableTabLeadingUnderscore;
			}
			set
			{
				if (!_enableTabLeadingUnderscore.Equals(value))
				{
					_enableTabLeadingUnderscore = value;
					_enableTabLeadingUnderscoreSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableTabLeadingUnderscoreSpecified
		{
			get
			{
				return _enableTabLeadingUnderscoreSpecified;
			}
			set
			{
				if (!_enableTabLeadingUnderscoreSpecified.Equals(value))
				{
					_enableTabLeadingUnderscoreSpecified = value;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public bool EnableThinSpace
		{
			get
			{
				return _enableThinSpace;
			}
			set
			{
				if (!_enableThinSpace.Equals(value))
				{
					_enableThinSpace = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Follows the paired pattern. A setter call that changes the value marks it specified, and
		/// later equal assignments leave both fields alone.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableUnknownSubcomponent
		{
			get
			{
				return _enableUnknownSubcomponent;
			}
			set
			{
				if (!_enableUnknownSubcomponent.Equals(value))
				{
					_enableUnknownSubcomponent = value;
					_enableUnknownSubcomponentSpecified = true;
					this.OnChanged();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool EnableUnknownSubcomponentSpecified
		{
			get
			{
				return _enableUnknownSubcomponentSpecified;
			}
			set
			{
				if (!_enableUnknownSubcomponentSpecified.Equals(value))
				{
					_enableUnknownSubcomponentSpecified = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Plain switch with no companion. It is also the last term compared in Equals.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool EnableVariable
		{
			get
			{
				return _enableVariable;
			}
			set
			{
				if (!_enableVariable.Equals(value))
				{
					_enableVariable = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>
		/// Raised by OnChanged with this instance as sender and EventArgs.Empty. It does not say
		/// which switch changed, so handlers must read again the properties they depend on.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Backing fields start false, so a new instance has every switch off and nothing marked
		/// specified.
		/// </summary>
		private bool _enableAttributeReference;

		/// <summary>
		/// Companion fields are set true by the main setters and never cleared by them. Only the
		/// matching Specified property setter can reset one.
		/// </summary>
		private bool _enableAttributeReferenceSpecified;

		private bool _enableAutonumber;

		private bool _enableAutonumberSpecified;

		private bool _enableBold;

		private bool _enableBoldSpecified;

		private bool _enableBoldItalics;

		private bool _enableBoldItalicsSpecified;

		/// <summary>
		/// No companion field exists for this switch. When adding a switch of either kind, keep the
		/// field, the properties and the term in Equals aligned.
		/// </summary>
		private bool _enableBuildingBlock;

		private bool _enableCharacterSet;

		private bool _enableCharacterSetSpecified;

		private bool _enableCharacterStyle;

		private bool _enableCrossReference;

		private bool _enableDiscretionaryHyphen;

		private bool _enableDiscretionaryHyphenSpecified;

		private bool _enableElement;

		private bool _enableElementSpecified;

		private bool _enableElementPrefix;

		private bool _enableElementPrefixSpecified;

		private bool _enableElementSuffix;

		private bool _enableElementSuffixSpecified;

		private bool _enableElementWithFontChange;

		private bool _enableElementWithFontChangeSpecified;

		private bool _enableEmSpace;

		private bool _enableEnSpace;

		private bool _enableFigureSpace;

		private bool _enableFigureSpaceSpecified;

		private bool _enableFontChange;

		private bool _enableFrenchLeftQuote;

		private bool _enableFrenchRightQuote;

		private bool _enableGermanLeftQuote;

		private bool _enableGermanRightQuote;

		private bool _enableGreaterThan;

		private bool _enableHairlineSpace;

		private bool _enableHairlineSpaceSpecified;

		private bool _enableHardHyphen;

		private bool _enableHardHyphenSpecified;

		private bool _enableHardReturn;

		private bool _enableHardSpace;

		private bool _enableIndexEntry;

		private bool _enableIndexLevel;

		private bool _enableIndexMarker;

		private bool _enableIndexMarkerMarker;

		private bool _enableIndexMarkerMarkerSpecified;

		private bool _enableIndexMarkerPlaceholder;

		private bool _enableIndexMarkerPlaceholderSpecified;

		private bool _enableItalics;

		private bool _enableItalicsSpecified;

		private bool _enableLeftDoubleQuote;

		private bool _enableLeftQuote;

		private bool _enableLessThan;

		private bool _enableNoHyphen;

		private bool _enableNoHyphenSpecified;

		private bool _enableNumberSpace;

		private bool _enableNumberSpaceSpecified;

		private bool _enableParagraphStyle;

		private bool _enablePrefix;

		private bool _enableReadOnlyInternal;

		private bool _enableReadOnlyInternalSpecified;

		private bool _enableReservedCharacters;

		private bool _enableRightDoubleQuote;

		private bool _enableRightQuote;

		private bool _enableSeeAlso;

		private bool _enableSeeAlsoSpecified;

		private bool _enableSmallCaps;

		private bool _enableSmallCapsSpecified;

		private bool _enableSoftHyphen;

		private bool _enableSortLevel;

		private bool _enableSortLevelSpecified;

		private bool _enableSortOrder;

		private bool _enableSortString;

		private bool _enableTab;

		private bool _enableTabLeadingDash;

		private bool _enableTabLeadingDashSpecified;

		private bool _enableTabLeadingDot;

		private bool _enableTabLeadingDotSpecified;

		private bool _enableTabLeadingShortDash;

		private bool _enableTabLeadingShortDashSpecified;

		private bool _enableTabLeadingUnderscore;

		private bool _enableTabLeadingUnderscoreSpecified;

		private bool _enableThinSpace;

		private bool _enableUnknownSubcomponent;

		private bool _enableUnknownSubcomponentSpecified;

		private bool _enableVariable;

		/// <summary>
		/// Cached delegate for ChildChanged. It stays null until ChildChangedEventHandler is first
		/// read.
		/// </summary>
		private EventHandler _childChangedEventHandler;

		/// <summary>
		/// Creates the delegate on first read and returns that same instance on every later read.
		/// </summary>
		private EventHandler ChildChangedEventHandler
		{
			get
			{
				if (_childChangedEventHandler == null)
				{
					_childChangedEventHandler = new EventHandler(ChildChanged);
				}
				return _childChangedEventHandler;
			}
		}

		/// <summary>
		/// Compares every switch and every companion flag by value. Two instances are equal only if
		/// they would also produce the same set of written attributes with the same values.
		/// Subscribers to Changed are not compared.
		/// </summary>
		public override bool Equals(Object obj)
		{
			// The as cast yields null both for null and for objects of other types, and the next
			// check turns that into false. An instance of a derived class passes and is compared
			// on these fields only.
			STaggerSettingsTypeVerifier temp = obj as STaggerSettingsTypeVerifier;
			if (temp == null)
			{
				return false;
			}
			// Example: a fresh instance and one where EnableBold was set to true and then to false
			// both report EnableBold false. They still differ here because the second has
			// _enableBoldSpecified true. Evaluation stops at the first term that does not match.
			return ((_enableAttributeReference == temp._enableAttributeReference) &&
			    ((_enableAttributeReferenceSpecified == temp._enableAttributeReferenceSpecified) &&
			    ((_enableAutonumber == temp._enableAutonumber) &&
			    ((_enableAutonumberSpecified == temp._enableAutonumberSpecified) &&
			    ((_enableBold == temp._enableBold) &&
			    ((_enableBoldSpecified == temp._enableBoldSpecified) &&
			    ((_enableBoldItalics == temp._enableBoldItalics) &&
			    ((_enableBoldItalicsSpecified == temp._enableBoldItalicsSpecified) &&
			    ((_enableBuildingBlock == temp._enableBuildingBlock) &&
			    ((_enableCharacterSet == temp._enableCharacterSet) &&
			    ((_enableCharacterSetSpecified == temp._enableCharacterSetSpecified) &&
			    ((_enableCharacterStyle == temp._enableCharacterStyle) &&
			    ((_enableCrossReference == temp._enableCrossReference) &&
			    ((_enableDiscretionaryHyphen == temp._enableDiscretionaryHyphen) &&
			    ((_enableDiscretionaryHyphenSpecified == temp._enableDiscretionaryHyphenSpecified) &&
			    ((_enableElement == temp._enableElement) &&
			    ((_enableElementSpecified == temp._enableElementSpecified) &&
			    ((_enableElementPrefix == temp._enableElementPrefix) &&
			    ((_enableElementPrefixSpecified == temp._enableElementPrefixSpecified) &&
			    ((_enableElementSuffix == temp._enableElementSuffix) &&
			    ((_enableElementSuffixSpecified == temp._enableElementSuffixSpecified) &&
			    ((_enableElementWithFontChange == temp._enableElementWithFontChange) &&
			    ((_enableElementWithFontChangeSpecified == temp._enableElementWithFontChangeSpecified) &&
			    ((_enableEmSpace == temp._enableEmSpace) &&
			    ((_enableEnSpace == temp._enableEnSpace) &&
			    ((_enableFigureSpace == temp._enableFigureSpace) &&
			    ((_enableFigureSpaceSpecified == temp._enableFigureSpaceSpecified) &&
			    ((_enableFontChange == temp._enableFontChange) &&
			    ((_enableFrenchLeftQuote == temp._enableFrenchLeftQuote) &&
			    ((_enableFrenchRightQuote == temp._enableFrenchRightQuote) &&
			    ((_enableGermanLeftQuote == temp._enableGermanLeftQuote) &&
			    ((_enableGermanRightQuote == temp._enableGermanRightQuote) &&
			    ((_enableGreaterThan == temp._enableGreaterThan) &&
			    ((_enableHairlineSpace == temp._enableHairlineSpace) &&
			    ((_enableHairlineSpaceSpecified == temp._enableHairlineSpaceSpecified) &&
			    ((_enableHardHyphen == temp._enableHardHyphen) &&
			    ((_enableHardHyphenSpecified == temp._enableHardHyphenSpecified) &&
			    ((_enableHardReturn == temp._enableHardReturn) &&
			    ((_enableHardSpace == temp._enableHardSpace) &&
			    ((_enableIndexEntry == temp._enableIndexEntry) &&
			    ((_enableIndexLevel == temp._enableIndexLevel) &&
			    ((_enableIndexMarker == temp._enableIndexMarker) &&
			    ((_enableIndexMarkerMarker == temp._enableIndexMarkerMarker) &&
			    ((_enableIndexMarkerMarkerSpecified == temp._enableIndexMarkerMarkerSpecified) &&
			    ((_enableIndexMarkerPlaceholder == temp._enableIndexMarkerPlaceholder) &&
			    ((_enableIndexMarkerPlaceholderSpecified == temp._enableIndexMarkerPlaceholderSpecified) &&
			    ((_enableItalics == temp._enableItalics) &&
			    ((_enableItalicsSpecified == temp._enableItalicsSpecified) &&
			    ((_enableLeftDoubleQuote == temp._enableLeftDoubleQuote) &&
			    ((_enableLeftQuote == temp._enableLeftQuote) &&
			    ((_enableLessThan == temp._enableLessThan) &&
			    ((_enableNoHyphen == temp._enableNoHyphen) &&
			    ((_enableNoHyphenSpecified == temp._enableNoHyphenSpecified) &&
			    ((_enableNumberSpace == temp._enableNumberSpace) &&
			    ((_enableNumberSpaceSpecified == temp._enableNumberSpaceSpecified) &&
			    ((_enableParagraphStyle == temp._enableParagraphStyle) &&
			    ((_enablePrefix == temp._enablePrefix) &&
			    ((_enableReadOnlyInternal == temp._enableReadOnlyInternal) &&
			    ((_enableReadOnlyInternalSpecified == temp._enableReadOnlyInternalSpecified) &&
			    ((_enableReservedCharacters == temp._enableReservedCharacters) &&
			    ((_enableRightDoubleQuote == temp._enableRightDoubleQuote) &&
			    ((_enableRightQuote == temp._enableRightQuote) &&
			    ((_enableSeeAlso == temp._enableSeeAlso) &&
			    ((_enableSeeAlsoSpecified == temp._enableSeeAlsoSpecified) &&
			    ((_enableSmallCaps == temp._enableSmallCaps) &&
			    ((_enableSmallCapsSpecified == temp._enableSmallCapsSpecified) &&
			    ((_enableSoftHyphen == temp._enableSoftHyphen) &&
			    ((_enableSortLevel == temp._enableSortLevel) &&
			    ((_enableSortLevelSpecified == temp._enableSortLevelSpecified) &&
			    ((_enableSortOrder == temp._enableSortOrder) &&
			    ((_enableSortString == temp._enableSortString) &&
			    ((_enableTab == temp._enableTab) &&
			    ((_enableTabLeadingDash == temp._enableTabLeadingDash) &&
			    ((_enableTabLeadingDashSpecified == temp._enableTabLeadingDashSpecified) &&
			    ((_enableTabLeadingDot == temp._enableTabLeadingDot) &&
			    ((_enableTabLeadingDotSpecified == temp._enableTabLeadingDotSpecified) &&
			    ((_enableTabLeadingShortDash == temp._enableTabLeadingShortDash) &&
			    ((_enableTabLeadingShortDashSpecified == temp._enableTabLeadingShortDashSpecified) &&
			    ((_enableTabLeadingUnderscore == temp._enableTabLeadingUnderscore) &&
			    ((_enableTabLeadingUnderscoreSpecified == temp._enableTabLeadingUnderscoreSpecified) &&
			    ((_enableThinSpace == temp._enableThinSpace) &&
			    ((_enableUnknownSubcomponent == temp._enableUnknownSubcomponent) &&
			    ((_enableUnknownSubcomponentSpecified == temp._enableUnknownSubcomponentSpecified) &&
			    (_enableVariable == temp._enableVariable))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Virtual so a derived class can extend the copy.
		/// </summary>
		public virtual Object Clone()
		{
			// MemberwiseClone copies every bool field directly, so the copy has the same switches
			// and companion flags without any setter running, and no Changed is raised. The result
			// is equal to the source under Equals. The Changed delegate field is copied as well,
			// so handlers subscribed to the source at that moment are also called for changes on
			// the copy.
			STaggerSettingsTypeVerifier obj = (STaggerSettingsTypeVerifier)MemberwiseClone();
			return obj;
		}

		/// <summary>
		/// Every setter calls this after storing its value. A derived class can override it to
		/// react to changes, and must call the base version for Changed to keep firing.
		/// </summary>
		protected virtual void OnChanged()
		{
			// With no subscribers the event field is null, and the check skips the call.
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Forwards a change reported by another object as a change of this one. This instance
		/// becomes the sender instead of the original sender, and the incoming arguments are
		/// dropped.
		/// </summary>
		private void ChildChanged(Object sender, EventArgs e)
		{
			OnChanged();
		}
	}
}
