using System;
using System.Windows.Forms;

using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
    public partial class STaggerSettingsVerifierControl : SettingsEditorControl
    {
        /// <summary>
        /// Rebuilds the page for the current settings object. It runs on every Settings assignment
        /// and after a reset, so it must work when bindings from an earlier run already exist.
        /// </summary>
        private void Init()
        {
            // This must come first. Adding a second binding for "Checked" on a checkbox that
            // already has one throws an ArgumentException, and each later call re-adds every
            // binding.
            GuiUtil.ClearDataBindings(this);

            // The dialect picks the label text, which checkboxes are hidden, and which verifier
            // flags get bound. Every value other than FrameMaker takes the else branch.
            if (STaggerSettingsTypeType.FrameMaker == _sTaggerSettings.Type)
            {
                // In the label text, "xxx" and "?" are literal text that the user sees as part of
                // the tag syntax.
                _enableBoldCheckBox.Text = "<:b> and <:/b> Bold";
                _enableBuildingBlockCheckBox.Text = "<:bb \"xxx\"> Building block";
                _enableBoldItalicsCheckBox.Text = "<:bi> and <:/bi> Bold italics";
                _enableCharacterSetCheckBox.Text = "<:c> and <:/c> Different character set";
                _enableCharacterStyleCheckBox.Text = "<:cs \"xxx\" ?> and <:/cs> Character style";
                _enableDiscretionaryHyphenCheckBox.Text = "<:dh> Discretionary hyphen";
                _enableElementCheckBox.Text = "<:el \"xxx\" ?> and <:/el \"xxx\"> SGML element";
                _enableElementWithFontChangeCheckBox.Text = "<:elf \"xxx\" ?> and <:/elf \"xxx\"> SGML element with font change";
                _enableEmSpaceCheckBox.Text = "<:ems> Emspace";
                _enableEnSpaceCheckBox.Text = "<:ens> Enspace";
                _enableElementPrefixCheckBox.Text = "<:ep \"xxx\"> SGML prefix";
                _enableElementSuffixCheckBox.Text = "<:es \"xxx\"> SGML suffix";
                _enableFontChangeCheckBox.Text = "<:fc ?> and <:/fc> Font change";
                _enableFrenchLeftQuoteCheckBox.Text = "<:flq> French left quote";
                _enableFrenchRightQuoteCheckBox.Text = "<:frq> French right quote";
                _enableGermanLeftQuoteCheckBox.Text = "<:glq> German left quote";
                _enableGermanRightQuoteCheckBox.Text = "<:grq> German right quote";
                _enableGreaterThanCheckBox.Text = "<:gt> Greater than";
                _enableHardHyphenCheckBox.Text = "<:hh> Hard hyphen";
                _enableHardReturnCheckBox.Text = "<:hr> Hard return";
                _enableHardSpaceCheckBox.Text = "<:hs> Hard space";
                _enableItalicsCheckBox.Text = "<:i> and  <:/i> Italics";
                // In this dialect the "<:imk ?>" placeholder label goes on
                // _enableIndexMarkerCheckBox and is bound to EnableIndexMarker. The "<imk ?>"
                // marker label goes on _enableIndexMarkerMarkerCheckBox. The else branch arranges
                // these differently.
                _enableIndexMarkerCheckBox.Text = "<:imk ?> Index marker placeholder";
                _enableLeftDoubleQuoteCheckBox.Text = "<:ldq> Left double quote";
                _enableLeftQuoteCheckBox.Text = "<:lq> Left quote";
                _enableLessThanCheckBox.Text = "<:lt> Less than";
                _enableNoHyphenCheckBox.Text = "<:nh> No hyphen";
                _enableNumberSpaceCheckBox.Text = "<:ns> Number space";
                _enableReservedCharactersCheckBox.Text = "<:r?> Reserved characters";
                _enableRightDoubleQuoteCheckBox.Text = "<:rdq> Right double quote";
                _enableRightQuoteCheckBox.Text = "<:rq> Right quote";
                _enableSmallCapsCheckBox.Text = "<:s> and <:/s> Small caps";
                _enableSoftHyphenCheckBox.Text = "<:sh> Soft hyphen";
                _enableSortOrderCheckBox.Text = "<:so> Sort order";
                _enableTabCheckBox.Text = "<:t> Tab";
                _enableThinSpaceCheckBox.Text = "<:ts> Thin space";
                _enableVariableCheckBox.Text = "<:v \"xxx\" ?> Variable";
                _enableCrossReferenceCheckBox.Text = "<:xr \"xxx\" ?> Cross-reference";
                _enableIndexEntryCheckBox.Text = "<ie> Index entry";
                _enableIndexLevelCheckBox.Text = "<il> Index level";
                _enableIndexMarkerMarkerCheckBox.Text = "<imk ?> and </imk> Index marker";
                _enablePrefixCheckBox.Text = "<pn \"xxx\" ?> Paragraph numbering (prefix)";
                _enableParagraphStyleCheckBox.Text = "<ps \"xxx\" ?> Paragraph style";
                _enableSortLevelCheckBox.Text = "<sl> Sort level";
                _enableSortStringCheckBox.Text = "<ss> Sort string";

                // These hidden checkboxes get no binding in this branch. Their verifier flags keep
                // whatever is stored and can only be changed by the reset button.
                _enableAutonumberCheckBox.Visible = false;
                _enableAttributeReferenceCheckBox.Visible = false;
                _enableFigureSpaceCheckBox.Visible = false;
                _enableHairlineSpaceCheckBox.Visible = false;
                _enableIndexMarkerPlaceholderCheckBox.Visible = false;
                _enableReadOnlyInternalCheckBox.Visible = false;
                _enableUnknownSubcomponentCheckBox.Visible = false;
                _enableTabCheckBox.Visible = true;
                _enableTabLeadingDotCheckBox.Visible = false;
                _enableTabLeadingUnderscoreCheckBox.Visible = false;
                _enableTabLeadingDashCheckBox.Visible = false;
                _enableTabLeadingShortDashCheckBox.Visible = false;
                _enableSeeAlsoCheckBox.Visible = false;
                // The checkboxes of this dialect are shown again, as an earlier dialect may have
                // hidden them.
                _enableDiscretionaryHyphenCheckBox.Visible = true;
                _enableElementCheckBox.Visible = true;
                _enableElementWithFontChangeCheckBox.Visible = true;
                _enableElementPrefixCheckBox.Visible = true;
                _enableElementSuffixCheckBox.Visible = true;
                _enableHardHyphenCheckBox.Visible = true;
                _enableIndexMarkerMarkerCheckBox.Visible = true;
                _enableNoHyphenCheckBox.Visible = true;
                _enableNumberSpaceCheckBox.Visible = true;
                _enableSortLevelCheckBox.Visible = true;

                // Binding members are resolved by name at run time. Renaming a verifier property
                // without changing its string here makes Add throw. Adding a binding also pushes
                // the property's current value into the checkbox.
                _enableBoldCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableBold");
                _enableBuildingBlockCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableBuildingBlock");
                _enableBoldItalicsCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableBoldItalics");
                _enableCharacterSetCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableCharacterSet");
                _enableCharacterStyleCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableCharacterStyle");
                _enableDiscretionaryHyphenCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableDiscretionaryHyphen");
                _enableElementCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableElement");
                _enableElementWithFontChangeCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableElementWithFontChange");
                _enableEmSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableEmSpace");
                _enableEnSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableEnSpace");
                _enableElementPrefixCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableElementPrefix");
                _enableElementSuffixCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableElementSuffix");
                _enableFontChangeCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableFontChange");
                _enableFrenchLeftQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableFrenchLeftQuote");
                _enableFrenchRightQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableFrenchRightQuote");
                _enableGermanLeftQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableGermanLeftQuote");
                _enableGermanRightQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableGermanRightQuote");
                _enableGreaterThanCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableGreaterThan");
                _enableHardHyphenCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableHardHyphen");
                _enableHardReturnCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableHardReturn");
                _enableHardSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableHardSpace");
                _enableItalicsCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableItalics");
                _enableIndexMarkerCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableIndexMarker");
                _enableLeftDoubleQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableLeftDoubleQuote");
                _enableLeftQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableLeftQuote");
                _enableLessThanCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableLessThan");
                _enableNoHyphenCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableNoHyphen");
                _enableNumberSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableNumberSpace");
                _enableReservedCharactersCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableReservedCharacters");
                _enableRightDoubleQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableRightDoubleQuote");
                _enableRightQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableRightQuote");
                _enableSmallCapsCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSmallCaps");
                _enableSoftHyphenCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSoftHyphen");
                _enableSortOrderCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSortOrder");
                _enableTabCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableTab");
                _enableThinSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableThinSpace");
                _enableVariableCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableVariable");
                _enableCrossReferenceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableCrossReference");
                _enableIndexEntryCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableIndexEntry");
                _enableIndexLevelCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableIndexLevel");
                _enableIndexMarkerMarkerCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableIndexMarkerMarker");
                _enablePrefixCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnablePrefix");
                _enableParagraphStyleCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableParagraphStyle");
                _enableSortLevelCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSortLevel");
                _enableSortStringCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSortString");
            }
            else
            {
                // Several labels differ from the FrameMaker wording for the same checkbox. Examples are
                // "Hard (non breaking) return" and "Text in shared prefix".
                _enableAutonumberCheckBox.Text = "<:an \"xxx\"> Autonumber";
                _enableAttributeReferenceCheckBox.Text = "<:axr ?> Attribute reference";
                _enableBoldCheckBox.Text = "<:b> and <:/b> Bold";
                _enableBuildingBlockCheckBox.Text = "<:bb \"xxx\"> Building block";
                _enableBoldItalicsCheckBox.Text = "<:bi> and <:/bi> Bold italics";
                _enableCharacterSetCheckBox.Text = "<:c> and <:/c> Different character set";
                _enableCharacterStyleCheckBox.Text = "<:cs \"xxx\" ?> and <:/cs> Character style";
                _enableEmSpaceCheckBox.Text = "<:ems> Emspace";
                _enableEnSpaceCheckBox.Text = "<:ens> Enspace";
                _enableFontChangeCheckBox.Text = "<:fc ?> and <:/fc> Font change";
                _enableFrenchLeftQuoteCheckBox.Text = "<:flq> French left quote";
                _enableFrenchRightQuoteCheckBox.Text = "<:frq> French right quote";
                _enableFigureSpaceCheckBox.Text = "<:fs> Figure space";
                _enableGermanLeftQuoteCheckBox.Text = "<:glq> German left quote";
                _enableGermanRightQuoteCheckBox.Text = "<:grq> German right quote";
                _enableGreaterThanCheckBox.Text = "<:gt> Greater than";
                _enableHairlineSpaceCheckBox.Text = "<:hls> Hairline space";
                _enableHardReturnCheckBox.Text = "<:hr> Hard (non breaking) return";
                _enableHardSpaceCheckBox.Text = "<:hs> Hard (non breaking) space";
                _enableItalicsCheckBox.Text = "<:i> and <:/i> Italics";
                // Here the "<:imk ?>" placeholder has its own checkbox and flag,
                // EnableIndexMarkerPlaceholder. _enableIndexMarkerCheckBox carries the "<imk ?>
                // and </imk>" marker instead.
                _enableIndexMarkerPlaceholderCheckBox.Text = "<:imk ?> Index marker placeholder";
                _enableLeftDoubleQuoteCheckBox.Text = "<:ldq> Left double quote";
                _enableLeftQuoteCheckBox.Text = "<:lq> Left quote";
                _enableLessThanCheckBox.Text = "<:lt> Less than";
                _enableReadOnlyInternalCheckBox.Text = "<:r \"xxx\" ?> Internal read only";
                // The label promises a reserved-character range from r1 to r16384. No range check
                // is done on this page.
                _enableReservedCharactersCheckBox.Text = "<:r1>-<:r16384> Interleaf reserved characters";
                _enableRightDoubleQuoteCheckBox.Text = "<:rdq> Right double quote";
                _enableRightQuoteCheckBox.Text = "<:rq> Right quote";
                _enableSmallCapsCheckBox.Text = "<:s> and <:/s> Small caps";
                _enableUnknownSubcomponentCheckBox.Text = "<:sc \"xxx\" ?> and <:/sc> Unknown subcomponent";
                _enableSoftHyphenCheckBox.Text = "<:sh> Soft hyphen";
                _enableSortOrderCheckBox.Text = "<:so> Sort order";
                _enableTabCheckBox.Text = "<:t> Tab";
                _enableTabLeadingDotCheckBox.Text = "<:t.> Tab (leader character dot)";
                _enableTabLeadingUnderscoreCheckBox.Text = "<:t_> Tab (leader character underscore)";
                _enableTabLeadingDashCheckBox.Text = "<:t-> Tab (leader character dash)";
                _enableTabLeadingShortDashCheckBox.Text = "<:t-d> Tab (leader character short dash)";
                _enableThinSpaceCheckBox.Text = "<:ts> Thin space";
                _enableVariableCheckBox.Text = "<:v \"xxx\" ?> Variable";
                _enableCrossReferenceCheckBox.Text = "<:xr \"xxx\" ?> Cross-reference";
                _enableIndexEntryCheckBox.Text = "<ie> Index entry";
                _enableIndexLevelCheckBox.Text = "<il> Index level";
                _enableIndexMarkerCheckBox.Text = "<imk ?> and </imk> Index marker";
                _enablePrefixCheckBox.Text = "<pn \"xxx\" ?> Text in shared prefix";
                _enableParagraphStyleCheckBox.Text = "<ps \"xxx\" ?> Paragraph style";
                _enableSeeAlsoCheckBox.Text = "<sa> See also";
                _enableSortStringCheckBox.Text = "<ss> Sort string";

                // These are the checkboxes used only by the FrameMaker dialect. They stay unbound here,
                // so their flags are kept as stored.
                _enableDiscretionaryHyphenCheckBox.Visible = false;
                _enableElementCheckBox.Visible = false;
                _enableElementWithFontChangeCheckBox.Visible = false;
                _enableElementPrefixCheckBox.Visible = false;
                _enableElementSuffixCheckBox.Visible = false;
                _enableHardHyphenCheckBox.Visible = false;
                _enableIndexMarkerMarkerCheckBox.Visible = false;
                _enableNoHyphenCheckBox.Visible = false;
                _enableNumberSpaceCheckBox.Visible = false;
                _enableSortLevelCheckBox.Visible = false;
                // The checkboxes of this dialect are shown again, as an earlier dialect may have
                // hidden them.
                _enableAutonumberCheckBox.Visible = true;
                _enableAttributeReferenceCheckBox.Visible = true;
                _enableFigureSpaceCheckBox.Visible = true;
                _enableHairlineSpaceCheckBox.Visible = true;
                _enableIndexMarkerPlaceholderCheckBox.Visible = true;
                _enableReadOnlyInternalCheckBox.Visible = true;
                _enableUnknownSubcomponentCheckBox.Visible = true;
                _enableTabLeadingDotCheckBox.Visible = true;
                _enableTabLeadingUnderscoreCheckBox.Visible = true;
                _enableTabLeadingDashCheckBox.Visible = true;
                _enableTabLeadingShortDashCheckBox.Visible = true;
                _enableSeeAlsoCheckBox.Visible = true;

                // Each binding string must match a property on the verifier object exactly by
                // name. A mismatch throws when the binding is added.
                _enableAutonumberCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableAutoNumber");
                _enableAttributeReferenceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableAttributeReference");
                _enableBoldCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableBold");
                _enableBuildingBlockCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableBuildingBlock");
                _enableBoldItalicsCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableBoldItalics");
                _enableCharacterSetCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableCharacterSet");
                _enableCharacterStyleCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableCharacterStyle");
                _enableEmSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableEmSpace");
                _enableEnSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableEnSpace");
                _enableFontChangeCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableFontChange");
                _enableFrenchLeftQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableFrenchLeftQuote");
                _enableFrenchRightQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableFrenchRightQuote");
                _enableFigureSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableFigureSpace");
                _enableGermanLeftQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableGermanLeftQuote");
                _enableGermanRightQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableGermanRightQuote");
                _enableGreaterThanCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableGreaterThan");
                _enableHairlineSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableHairlineSpace");
                _enableHardReturnCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableHardReturn");
                _enableHardSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableHardSpace");
                _enableItalicsCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableItalics");
                _enableIndexMarkerPlaceholderCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableIndexMarkerPlaceholder");
                _enableLeftDoubleQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableLeftDoubleQuote");
                _enableLeftQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableLeftQuote");
                _enableLessThanCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableLessThan");
                _enableReadOnlyInternalCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableReadOnlyInternal");
                _enableReservedCharactersCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableReservedCharacters");
                _enableRightDoubleQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableRightDoubleQuote");
                _enableRightQuoteCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableRightQuote");
                _enableSmallCapsCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSmallCaps");
                _enableUnknownSubcomponentCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableUnknownSubcomponent");
                _enableSoftHyphenCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSoftHyphen");
                _enableSortOrderCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSortOrder");
                _enableTabCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableTab");
                _enableTabLeadingDotCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableTabLeadingDot");
                _enableTabLeadingUnderscoreCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableTabLeadingUnderscore");
                _enableTabLeadingDashCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableTabLeadingDash");
                _enableTabLeadingShortDashCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableTabLeadingShortDash");
                _enableThinSpaceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableThinSpace");
                _enableVariableCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableVariable");
                _enableCrossReferenceCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableCrossReference");
                _enableIndexEntryCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableIndexEntry");
                _enableIndexLevelCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableIndexLevel");
                _enableIndexMarkerCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableIndexMarker");
                _enablePrefixCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnablePrefix");
                _enableParagraphStyleCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableParagraphStyle");
                _enableSeeAlsoCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSeeAlso");
                _enableSortStringCheckBox.DataBindings.Add("Checked", _sTaggerSettings.Verifier, "EnableSortString");
            }
        }

        /// <summary>
        /// Restores the default flags. Bold, BoldItalics, CharacterSet, Italics and SmallCaps
        /// become true and every other flag becomes false. This includes flags whose checkboxes are
        /// hidden in the current dialect.
        /// </summary>
        private void _resetButton_Click(object sender, EventArgs e)
        {
            // Bindings are dropped before the properties are written. This keeps the checkboxes
            // from writing their old states back into the settings while the defaults are set.
            GuiUtil.ClearDataBindings(this);

            // Flags are assigned in alphabetical order. Order does not matter, because no
            // assignment depends on another.
            _sTaggerSettings.Verifier.EnableAttributeReference = false;
            _sTaggerSettings.Verifier.EnableAutonumber = false;
            _sTaggerSettings.Verifier.EnableBold = true;
            _sTaggerSettings.Verifier.EnableBoldItalics = true;
            _sTaggerSettings.Verifier.EnableBuildingBlock = false;
            _sTaggerSettings.Verifier.EnableCharacterSet = true;
            _sTaggerSettings.Verifier.EnableCharacterStyle = false;
            _sTaggerSettings.Verifier.EnableCrossReference = false;
            _sTaggerSettings.Verifier.EnableDiscretionaryHyphen = false;
            _sTaggerSettings.Verifier.EnableElement = false;
            _sTaggerSettings.Verifier.EnableElementPrefix = false;
            _sTaggerSettings.Verifier.EnableElementSuffix = false;
            _sTaggerSettings.Verifier.EnableElementWithFontChange = false;
            _sTaggerSettings.Verifier.EnableEmSpace = false;
            _sTaggerSettings.Verifier.EnableEnSpace = false;
            _sTaggerSettings.Verifier.EnableFigureSpace = false;
            _sTaggerSettings.Verifier.EnableFontChange = false;
            _sTaggerSettings.Verifier.EnableFrenchLeftQuote = false;
            _sTaggerSettings.Verifier.EnableFrenchRightQuote = false;
            _sTaggerSettings.Verifier.EnableGermanLeftQuote = false;
            _sTaggerSettings.Verifier.EnableGermanRightQuote = false;
            _sTaggerSettings.Verifier.EnableGreaterThan = false;
            _sTaggerSettings.Verifier.EnableHairlineSpace = false;
            _sTaggerSettings.Verifier.EnableHardHyphen = false;
            _sTaggerSettings.Verifier.EnableHardReturn = false;
            _sTaggerSettings.Verifier.EnableHardSpace = false;
            _sTaggerSettings.Verifier.EnableIndexEntry = false;
            _sTaggerSettings.Verifier.EnableIndexLevel = false;
            _sTaggerSettings.Verifier.EnableIndexMarker = false;
            _sTaggerSettings.Verifier.EnableIndexMarkerMarker = false;
            _sTaggerSettings.Verifier.EnableIndexMarkerPlaceholder = false;
            _sTaggerSettings.Verifier.EnableItalics = true;
            _sTaggerSettings.Verifier.EnableLeftDoubleQuote = false;
            _sTaggerSettings.Verifier.EnableLeftQuote = false;
            _sTaggerSettings.Verifier.EnableLessThan = false;
            _sTaggerSettings.Verifier.EnableNoHyphen = false;
            _sTaggerSettings.Verifier.EnableNumberSpace = false;
            _sTaggerSettings.Verifier.EnableParagraphStyle = false;
            _sTaggerSettings.Verifier.EnablePrefix = false;
            _sTaggerSettings.Verifier.EnableReadOnlyInternal = false;
            _sTaggerSettings.Verifier.EnableReservedCharacters = false;
            _sTaggerSettings.Verifier.EnableRightDoubleQuote = false;
            _sTaggerSettings.Verifier.EnableRightQuote = false;
            _sTaggerSettings.Verifier.EnableSeeAlso = false;
            _sTaggerSettings.Verifier.EnableSmallCaps = true;
            _sTaggerSettings.Verifier.EnableSoftHyphen = false;
            _sTaggerSettings.Verifier.EnableSortLevel = false;
            _sTaggerSettings.Verifier.EnableSortOrder = false;
            _sTaggerSettings.Verifier.EnableSortString = false;
            _sTaggerSettings.Verifier.EnableTab = false;
            _sTaggerSettings.Verifier.EnableTabLeadingDash = false;
            _sTaggerSettings.Verifier.EnableTabLeadingDot = false;
            _sTaggerSettings.Verifier.EnableTabLeadingShortDash = false;
            _sTaggerSettings.Verifier.EnableTabLeadingUnderscore = false;
            _sTaggerSettings.Verifier.EnableThinSpace = false;
            _sTaggerSettings.Verifier.EnableUnknownSubcomponent = false;
            _sTaggerSettings.Verifier.EnableVariable = false;

            // Rebinding pulls the new values into the checkboxes. The UI therefore shows the
            // defaults whether or not the settings object raises change notifications.
            Init();
        }

        /// <summary>
        /// The editor host passes the settings object in and reads it back through this property.
        /// The same instance is edited in place by the bindings.
        /// </summary>
        public override object Settings
        {
            get
            {
                return _sTaggerSettings;
            }
            set
            {
                // A value of another type throws InvalidCastException here. A null value passes
                // the cast but then fails in Init when it reads the Type.
                _sTaggerSettings = (STaggerSettingsType) value;
                // Any change of settings object or dialect rebuilds all labels and bindings.
                Init();
            }
        }
    }
}
