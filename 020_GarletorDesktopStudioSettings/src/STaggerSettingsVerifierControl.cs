using System.ComponentModel;
using System.Windows.Forms;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
    public partial class STaggerSettingsVerifierControl : SettingsEditorControl
    {
        /// <summary>
        /// Holds the settings whose flags the checkboxes edit. It is declared here, but nothing
        /// shown in this file assigns or reads it, so the binding between boxes and flags lives in
        /// the other parts of this partial class.
        /// </summary>
        private STaggerSettingsType _sTaggerSettings;

        #region Controls

        /// <summary>
        /// All the checkboxes below sit on this panel. Each one stands for one tag or special
        /// character that can be switched on or off for checking, so adding a checked item means
        /// adding a box here and a matching flag in the settings.
        /// </summary>
        private System.Windows.Forms.Panel _checkBoxPanel;
        private System.Windows.Forms.CheckBox _enableAutonumberCheckBox;
        private System.Windows.Forms.CheckBox _enableAttributeReferenceCheckBox;
        private System.Windows.Forms.CheckBox _enableBoldCheckBox;
        private System.Windows.Forms.CheckBox _enableBuildingBlockCheckBox;
        private System.Windows.Forms.CheckBox _enableBoldItalicsCheckBox;
        private System.Windows.Forms.CheckBox _enableCharacterSetCheckBox;
        private System.Windows.Forms.CheckBox _enableCharacterStyleCheckBox;
        private System.Windows.Forms.CheckBox _enableDiscretionaryHyphenCheckBox;
        private System.Windows.Forms.CheckBox _enableElementCheckBox;
        private System.Windows.Forms.CheckBox _enableElementWithFontChangeCheckBox;
        private System.Windows.Forms.CheckBox _enableEmSpaceCheckBox;
        private System.Windows.Forms.CheckBox _enableEnSpaceCheckBox;
        private System.Windows.Forms.CheckBox _enableElementPrefixCheckBox;
        private System.Windows.Forms.CheckBox _enableElementSuffixCheckBox;
        private System.Windows.Forms.CheckBox _enableFontChangeCheckBox;
        private System.Windows.Forms.CheckBox _enableFrenchLeftQuoteCheckBox;
        private System.Windows.Forms.CheckBox _enableFrenchRightQuoteCheckBox;
        private System.Windows.Forms.CheckBox _enableFigureSpaceCheckBox;
        private System.Windows.Forms.CheckBox _enableGermanLeftQuoteCheckBox;
        private System.Windows.Forms.CheckBox _enableGermanRightQuoteCheckBox;
        private System.Windows.Forms.CheckBox _enableGreaterThanCheckBox;
        private System.Windows.Forms.CheckBox _enableHardHyphenCheckBox;
        private System.Windows.Forms.CheckBox _enableHairlineSpaceCheckBox;
        private System.Windows.Forms.CheckBox _enableHardReturnCheckBox;
        private System.Windows.Forms.CheckBox _enableHardSpaceCheckBox;
        private System.Windows.Forms.CheckBox _enableItalicsCheckBox;
        private System.Windows.Forms.CheckBox _enableIndexMarkerMarkerCheckBox;
        private System.Windows.Forms.CheckBox _enableIndexMarkerPlaceholderCheckBox;
        private System.Windows.Forms.CheckBox _enableLeftDoubleQuoteCheckBox;
        private System.Windows.Forms.CheckBox _enableLeftQuoteCheckBox;
        private System.Windows.Forms.CheckBox _enableLessThanCheckBox;
        private System.Windows.Forms.CheckBox _enableNoHyphenCheckBox;
        private System.Windows.Forms.CheckBox _enableNumberSpaceCheckBox;
        private System.Windows.Forms.CheckBox _enableReadOnlyInternalCheckBox;
        private System.Windows.Forms.CheckBox _enableReservedCharactersCheckBox;
        private System.Windows.Forms.CheckBox _enableRightDoubleQuoteCheckBox;
        private System.Windows.Forms.CheckBox _enableRightQuoteCheckBox;
        private System.Windows.Forms.CheckBox _enableSmallCapsCheckBox;
        private System.Windows.Forms.CheckBox _enableUnknownSubcomponentCheckBox;
        private System.Windows.Forms.CheckBox _enableSoftHyphenCheckBox;
        private System.Windows.Forms.CheckBox _enableSortOrderCheckBox;
        private System.Windows.Forms.CheckBox _enableTabCheckBox;
        private System.Windows.Forms.CheckBox _enableTabLeadingDotCheckBox;
        private System.Windows.Forms.CheckBox _enableTabLeadingUnderscoreCheckBox;
        private System.Windows.Forms.CheckBox _enableTabLeadingDashCheckBox;
        private System.Windows.Forms.CheckBox _enableTabLeadingShortDashCheckBox;
        private System.Windows.Forms.CheckBox _enableThinSpaceCheckBox;
        private System.Windows.Forms.CheckBox _enableVariableCheckBox;
        private System.Windows.Forms.CheckBox _enableCrossReferenceCheckBox;
        private System.Windows.Forms.CheckBox _enableIndexEntryCheckBox;
        private System.Windows.Forms.CheckBox _enableIndexLevelCheckBox;
        private System.Windows.Forms.CheckBox _enableIndexMarkerCheckBox;
        private System.Windows.Forms.CheckBox _enablePrefixCheckBox;
        private System.Windows.Forms.CheckBox _enableParagraphStyleCheckBox;
        private System.Windows.Forms.CheckBox _enableSortLevelCheckBox;
        private System.Windows.Forms.CheckBox _enableSeeAlsoCheckBox;
        private System.Windows.Forms.CheckBox _enableSortStringCheckBox;
        private System.Windows.Forms.Label _label;
        /// <summary>
        /// Resets the choices. Its click handler and the values it restores are not in this part of
        /// the class.
        /// </summary>
        private System.Windows.Forms.Button _resetButton;
        /// <summary>
        /// Designer container for components that have no parent control. It may stay null when the
        /// designer adds nothing to it, which is why Dispose tests it first.
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public STaggerSettingsVerifierControl()
        {
            // Creates and lays out every control declared above. It must run before any of those
            // fields is used, or they are still null.
            InitializeComponent();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, never from the
            // finalizer path. The null test covers a form whose designer created no container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call must always run, even when nothing was disposed here, so that child
            // controls and the window handle are released.
            base.Dispose(disposing);
        }
    }
}
