/*
 * Hosts the new-project wizard and the helpers its panes share. The constructor builds a fixed
 * sequence of panes and links each one to the next. The form owns the project being built:
 * replacing it through Project deletes the previous one, and cancelling sets it to null so the
 * half-made project is deleted before the form closes. Static helpers remember folders and the
 * last source language in user settings, show a combined error and warning dialog, convert
 * languages to and from flag list items, and join path segments.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard {

    /// <summary>
    /// owner form used in each of the wizard panes
    /// </summary>
    public class NewProjectWizard : Wizard {
        #region Object operations

        /// <summary>
        /// Takes the supplied setting name and returns the path to the current directory inside.
        /// If there is no setting with the specified name, it returns current directory.
        /// </summary>
        /// <param name="setting">Name of the setting to read</param>
        /// <returns>String representing the directory</returns>
        public static string GetLastFolder( string setting ) {
            // If the current directory cannot be read, the lookup is retried with "." as the
            // fallback.
            try {
                return GetLastFolder( setting, Directory.GetCurrentDirectory(  ) );
            } catch {
                return GetLastFolder( setting, "." );
            }
        }

        /// <summary>
        /// Takes the supplied setting name and returns the path to the current directory inside.
        /// If there is no setting with the specified name, it returns passed value.
        /// </summary>
        /// <param name="setting">Name of the setting to read</param>
        /// <param name="def">Default value</param>
        /// <returns>String representing the directory</returns>
        public static string GetLastFolder( string setting, string def ) {
            try {
                // Any exception from the settings store or the directory check falls through to
                // the catch and returns def.
                object value = UserSettings.Get( setting );

                if ( null == value )
                    return def;

                string pth = value.ToString(  );

                // A stored folder that is empty or no longer exists on disk is treated as unset.
                // For example, a folder deleted since the last run gives def.
                if ( ( "" == pth ) || ( false == Directory.Exists( pth ) ) )
                    return def;

                return pth;
            } catch {
                return def;
            }
        }

        /// <summary>
        /// Stores a folder under the setting name and returns whether it was stored. A path to an
        /// existing file is reduced to its directory, so "C:\a\b.txt" is stored as "C:\a". A path
        /// that is not an existing directory is not stored and gives false. Any exception also
        /// gives false.
        /// </summary>
        public static bool SetLastFolder( string setting, string value ) {
            try {
                // handle being passed in a filename
                if ( File.Exists( value ) )
                    value = Path.GetDirectoryName( value );

                // can't use it
                if ( !Directory.Exists( value ) )
                    return false;

                UserSettings.Set( setting, value );
                return true;
            } catch {
                // don't care about problems here
                return false;
            }
        }
        #endregion

        #region Infrastructure

        /// <summary>
        /// Opens the wizard only if the client license is acquired. The form is centred over owner,
        /// so owner must not be null. For example, an owner at Left 100 and Width 800 with a form
        /// 600 wide gives x = 100 + (800 - 600) / 2 = 200. Show(owner) is modeless, so this returns
        /// at once.
        /// </summary>
        public static void ShowNewProjectWizard( Form owner ) {
            if ( Licensing.AcquireSynergyClientLicense( false ) ) {
                // create dialog
                NewProjectWizard form = new NewProjectWizard(  );
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new System.Drawing.Point( owner.Left + ( ( owner.Width - form.Width ) / 2 ), owner.Top + ( ( owner.Height - form.Height ) / 2 ) );

                form.Show( owner );
            }
        }

        /// <summary>
        /// Every pane gets this form and the project application. The pane order here is the order
        /// the user steps through. The bilingual pane is inserted only when its license is
        /// acquired, so later panes must not assume a fixed position.
        /// </summary>
        public NewProjectWizard(  ) {
            _synergyProjectApp = ServerManager.Application;
            _project = null;

            _pages = new ArrayList(  );
            _pages.Add( new PaneStart( this, _synergyProjectApp ) );
            _pages.Add( new PaneDetails( this, _synergyProjectApp ) );
            _pages.Add( new PaneLanguages( this, _synergyProjectApp ) );
            _pages.Add( new PaneFiles( this, _synergyProjectApp ) );
            _pages.Add( new PaneTranslationMemories( this, _synergyProjectApp ) );
            _pages.Add( new PaneTermbases( this, _synergyProjectApp ) );

            if ( Licensing.AcquireContextTMApiLicense( false ) ) {
                _pages.Add( new PaneBilingual( this, _synergyProjectApp ) );
            }

            _pages.Add( new PaneSettings( this, _synergyProjectApp ) );
            _pages.Add( new PaneSummary( this, _synergyProjectApp ) );
            _pages.Add( new PaneProcessing( this, _synergyProjectApp ) );

            // Chains each page's NextPage to the following entry, starting from the first page.
            // The last page gets no NextPage here.
            StartPage = _pages[0] as WizardPage;
            for ( int i = 1; i < _pages.Count; ++i ) {
                ( _pages[i - 1] as WizardPage ).NextPage = _pages[i] as WizardPage;
            }

            InitializeComponent(  );
            Text = StringResources.Wizard_Title;
        }

        public IProject Project {
            get {
                return _project;
            }

            // Assigning the same reference does nothing. Otherwise the previous project is
            // deleted, ignoring failures, before the new one is stored. Assigning null therefore
            // discards the project in progress.
            set {
                if ( value == _project )
                    return;

                // delete old one if any
                if ( _project != null ) {
                    try {
                        _project.Delete(  );
                    } catch {
                        // don't care
                    }
                }

                // replace with new one
                _project = value;
            }
        }

        #endregion

        #region General Dialog Operations

        /// <summary>
        /// When confirmation is requested, the Yes/No box defaults to No, so pressing Enter keeps
        /// the wizard open. Setting Project to null deletes the unfinished project before the form
        /// closes.
        /// </summary>
        public void Cancel( bool requestConfirmation ) {
            if ( !requestConfirmation ||
                ( MessageBox.Show( this,
                StringResources.Wizard_CancelConfirm_Question,
                StringResources.Wizard_CancelConfirm_Title,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ) ) {
                Project = null;
                Close(  );
            }
        }

        #endregion

        #region Static operations

        /// <summary>
        /// Reports error and warning lists, either of which may be null and then counts as empty.
        /// Returns true when there is nothing to report, or when there are only warnings and the
        /// user answers Yes to continue. Any error shows an OK-only box and returns false. For
        /// example, one error and two warnings take the last branch: the single-error header, the
        /// error on a tab-indented line, then the multi-warning header and each warning on its own
        /// indented line.
        /// </summary>
        internal static bool showErrorsAndWarnings( IWin32Window owner, IList errs, IList warns ) {
            // count errors and warnings
            int icErr = ( errs == null ? 0 : errs.Count );
            int icWarn = ( warns == null ? 0 : warns.Count );

            // nothing to report
            if ( icErr == 0 && icWarn == 0 )
                return true;

            // 1 error, no warnings
            if ( icErr == 1 && icWarn == 0 ) {
                MessageBox.Show( owner, string.Format( "{0} {1}",
                    StringResources.Wizard_Errors_ErrSingle, errs[0] ),
                    StringResources.Wizard_Errors_Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation );

                return false;
            }

            // 0 errors, 1 warning
            if ( icErr == 0 && icWarn == 1 ) {
                DialogResult res = MessageBox.Show( owner,
                    string.Format( "{0} {1}",
                    warns[0], StringResources.Wizard_Warnings_QueryContinue ),
                    StringResources.Wizard_Warnings_Title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2 );

                return ( res == DialogResult.Yes );
            }

            // 0 errors, lots of warnings
            if ( icErr == 0 && icWarn > 1 ) {
                // Each list entry goes on its own line after a newline and a tab, under a header
                // line. The continue question follows a blank line.
                string sErrors = string.Format( "{0}\n", StringResources.Wizard_Warnings_WarnMulti );

                foreach ( string err in warns )
                    sErrors += string.Format( "\n\t{0}", err );

                sErrors += string.Format( "\n\n{0}", StringResources.Wizard_Warnings_QueryContinue );

                DialogResult res = MessageBox.Show( owner, sErrors,
                    StringResources.Wizard_Warnings_Title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2 );

                return ( res == DialogResult.Yes );
            }

            // lots of errors
            if ( icErr > 1 || ( icErr == 1 && icWarn > 0 ) ) {
                string sErrors;

                if ( icErr == 1 )
                    sErrors = string.Format( "{0}\n", StringResources.Wizard_Errors_ErrSingle );
                else
                    sErrors = string.Format( "{0}\n", StringResources.Wizard_Errors_ErrMulti );

                foreach ( string err in errs )
                    sErrors += string.Format( "\n\t{0}", err );

                if ( icWarn == 1 ) {
                    sErrors += string.Format( "\n\n{0}\n", StringResources.Wizard_Errors_WarnSingle );
                    sErrors += string.Format( "\n\t{0}", warns[0] );
                } else if ( icWarn > 1 ) {
                    sErrors += string.Format( "\n\n{0}\n", StringResources.Wizard_Errors_WarnMulti );

                    foreach ( string warn in warns )
                        sErrors += string.Format( "\n\t{0}", warn );
                }

                MessageBox.Show( owner, sErrors,
                    StringResources.Wizard_Errors_Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation );

                return false;
            }

            throw new Exception(
                String.Format( StringResources.Wizard_Errors_Internalcount, icWarn, icErr ) );
        }

        #region UI Conversion tools

        /// <summary>
        /// Returns null for an invalid language, so callers adding the result to a list must check
        /// for null.
        /// </summary>
        internal static FlagsListBox.FlagsListBoxItem flbiFromLang( Garletor.Core.Globalization.Language l ) {
            if ( !l.IsValid )
                return null;

            return new FlagsListBox.FlagsListBoxItem( l.Lcid, Languages.GetDisplayName(l.Lcid), Languages.GetFlag( l.Lcid ) );
        }

        /// <summary>
        /// No selection (null) maps to a Language built from LCID 0 rather than to null.
        /// </summary>
        internal static Garletor.Core.Globalization.Language langFromFlbi( FlagsListBox.FlagsListBoxItem item ) {
            if ( null == item )
                return new Garletor.Core.Globalization.Language( 0 );

            return new Garletor.Core.Globalization.Language( item.LCID );
        }

        internal static FlagsComboBox.FlagsComboBoxItem fcbiFromLang( Garletor.Core.Globalization.Language l ) {
            if ( !l.IsValid )
                return null;

            return new FlagsComboBox.FlagsComboBoxItem( l.Lcid, Languages.GetDisplayName(l.Lcid), Languages.GetFlag( l.Lcid ) );
        }

        internal static Garletor.Core.Globalization.Language langFromFcbi( FlagsComboBox.FlagsComboBoxItem item ) {
            if ( null == item )
                return new Garletor.Core.Globalization.Language( 0 );

            return new Garletor.Core.Globalization.Language( item.LCID );
        }

        /// <summary>
        /// Returns null when nothing is selected (SelectedIndex is -1), or when the selected item
        /// is not a FlagsListBoxItem.
        /// </summary>
        internal static FlagsListBox.FlagsListBoxItem flbiSelected( FlagsListBox flb ) {
            if ( flb.SelectedIndex < 0 )
                return null;

            return flb.Items[flb.SelectedIndex] as FlagsListBox.FlagsListBoxItem;
        }

        internal static FlagsComboBox.FlagsComboBoxItem fcbiSelected( FlagsComboBox fcb ) {
            if ( fcb.SelectedIndex < 0 )
                return null;

            return fcb.Items[fcb.SelectedIndex] as FlagsComboBox.FlagsComboBoxItem;
        }

        // result pattern is P\P\..\P
        internal static string MultiCombine( params string[] args ) {
            string result = "";

            if ( args != null )
                foreach ( string pth in args )
                    result = Path.Combine( result, pth );

            return result;
        }
        #endregion

        #endregion

        #region Properties

        public static readonly string TEMPLATES_FOLDER_NAME = "Templates";
        /// <summary>
        /// Keys in the user settings store, with backslashes grouping them by wizard pane.
        /// </summary>
        public static readonly string SETTING_RECENTLIST_TMS = "NewProjectWizard\\PaneTMs\\RecentlyUsed";
        public static readonly string SETTING_LAST_SOURCE_LANGUAGE = "NewProjectWizard\\LastSourceLanguage";
        public static readonly string SETTING_LASTFOLDER_SOURCEFILES = "NewProjectWizard\\LastFolder\\Source";
        public static readonly string SETTING_LASTFOLDER_FILEBASEDTM = "NewProjectWizard\\LastFolder\\TMs";
        public static readonly string SETTING_LASTFOLDER_CONTEXTTM = "NewProjectWizard\\LastFolder\\ContextTM";
        
        /// <summary>
        /// Reads the stored ISO code and parses it back through the Language string constructor.
        /// With nothing stored, a default Language is returned. The setter stores only valid
        /// languages, so assigning an invalid one keeps the previous value.
        /// </summary>
        internal static Garletor.Core.Globalization.Language LastSourceLanguage {
            get {
                object val = UserSettings.Get( SETTING_LAST_SOURCE_LANGUAGE );
                if ( null == val )
                    return new Garletor.Core.Globalization.Language();

                return new Garletor.Core.Globalization.Language( val.ToString(  ) );
            }
            set {
                if ( value.IsValid )
                    UserSettings.Set( SETTING_LAST_SOURCE_LANGUAGE, value.IsoCode );
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( NewProjectWizard ) );
            this.SuspendLayout();

            resources.ApplyResources( this, "$this" );
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "NewProjectWizard";
            this.FormClosed += new FormClosedEventHandler( this.NewProjectWizard_FormClosed );
            this.ResumeLayout( false );
        }

        /// <summary>
        /// The wizard is shown modeless, so its owner is brought back to the front when the wizard
        /// closes.
        /// </summary>
        private void NewProjectWizard_FormClosed( object sender, FormClosedEventArgs e ) {
            if ( this.Owner != null ) {
                this.Owner.BringToFront(  );
            }
        }
        #endregion

        #region Member Variables

        /// <summary>
        /// Project application shared with every pane, the project under construction (owned by the
        /// Project setter), and the ordered pane list.
        /// </summary>
        private IApplication _synergyProjectApp;
        private IProject _project;
        private ArrayList _pages;
        #endregion
    }
}
