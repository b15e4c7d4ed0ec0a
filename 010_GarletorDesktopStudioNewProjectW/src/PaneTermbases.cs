/*
 * Lets the user choose the termbases of the wizard's project, mark one as master, and map project
 * languages to the master's indexes. The pane edits projectWizard.Project directly, with
 * TermbasesControl as its list view. OnShow binds the control to the current project, fills
 * default index mappings when none exist, reloads, and then sets which buttons are enabled.
 * ValidateNext requires a master whenever termbases exist and pushes the control's state into the
 * project. The button handlers add, remove, promote or reorder termbases and reload the control
 * after each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard {
    public class PaneTermbases : Garletor.Desktop.Common.WizardInteriorPage, IWizardPane {

        public PaneTermbases( NewProjectWizard wizard, IApplication program )
            : base( wizard ) {
            // base(wizard) has already run by this point; a null wizard still fails construction
            // here.
            if ( null == wizard )
                throw new ArgumentException(  );

            this.Title = StringResources.PaneTermbases_Title;
            this.SubTitle = StringResources.PaneTermbases_Subtitle;

            projectWizard = wizard;

            InitializeComponent(  );

            this.Image = Garletor.Desktop.Studio.NewProjectWizard.ImageResources.New_Project;
            this.Name = "PaneTermbases";
        }

        #region Infrastructure

        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose(  );
            }

            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager( typeof( PaneTermbases ) );
            this.tableLayoutPanel = new TableLayoutPanel();
            this.termbasesControl = new TermbasesControl();
            this.label1 = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.addButton = new Button();
            this.defaultButton = new Button();
            this.upButton = new Button();
            this.removeButton = new Button();
            this.downButton = new Button();
            this.label2 = new Label();
            this._bodyPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            this._bodyPanel.Controls.Add( this.tableLayoutPanel );
            resources.ApplyResources( this._bodyPanel, "_bodyPanel" );
            resources.ApplyResources( this.tableLayoutPanel, "tableLayoutPanel" );
            this.tableLayoutPanel.Controls.Add( this.termbasesControl, 0, 1 );
            this.tableLayoutPanel.Controls.Add( this.label1, 0, 0 );
            this.tableLayoutPanel.Controls.Add( this.tableLayoutPanel2, 0, 2 );
            this.tableLayoutPanel.Controls.Add( this.label2, 1, 0 );
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.SetColumnSpan( this.termbasesControl, 2 );
            resources.ApplyResources( this.termbasesControl, "termbasesControl" );
            this.termbasesControl.Editable = true;
            this.termbasesControl.Name = "termbasesControl";
            this.termbasesControl.Project = null;
            this.termbasesControl.TermbaseSelectionChanged +=
                new System.EventHandler( this.termbasesControl_TermbaseSelectionChanged );
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            resources.ApplyResources( this.tableLayoutPanel2, "tableLayoutPanel2" );
            this.tableLayoutPanel.SetColumnSpan( this.tableLayoutPanel2, 2 );
            this.tableLayoutPanel2.Controls.Add( this.addButton, 0, 0 );
            this.tableLayoutPanel2.Controls.Add( this.defaultButton, 1, 0 );
            this.tableLayoutPanel2.Controls.Add( this.upButton, 2, 0 );
            this.tableLayoutPanel2.Controls.Add( this.removeButton, 0, 1 );
            this.tableLayoutPanel2.Controls.Add( this.downButton, 2, 1 );
            this.tableLayoutPanel2.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            resources.ApplyResources( this.addButton, "addButton" );
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler( this.addButton_Click );
            resources.ApplyResources( this.defaultButton, "defaultButton" );
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.UseVisualStyleBackColor = true;
            this.defaultButton.Click += new System.EventHandler( this.defaultButton_Click );
            resources.ApplyResources( this.upButton, "upButton" );
            this.upButton.Name = "upButton";
            this.upButton.UseVisualStyleBackColor = true;
            this.upButton.Click += new System.EventHandler( this.upButton_Click );
            resources.ApplyResources( this.removeButton, "removeButton" );
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler( this.removeButton_Click );
            resources.ApplyResources( this.downButton, "downButton" );
            this.downButton.Name = "downButton";
            this.downButton.UseVisualStyleBackColor = true;
            this.downButton.Click += new System.EventHandler( this.downButton_Click );
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PaneTermbases";
            this._bodyPanel.ResumeLayout( false );
            this.tableLayoutPanel.ResumeLayout( false );
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout( false );
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout( false );

        }
        #endregion

        #endregion

        #region Private/Internal methods & Nested Classes

        /// <summary>
        /// Identifies a termbase by name together with its server's name. Its sameTermbase method
        /// serves as an Array.Exists predicate, so a termbase with the same name on a different
        /// server counts as distinct.
        /// </summary>
        internal class TermbaseComparison {
            private readonly string name;
            private readonly string serverName;

            public TermbaseComparison( string termbaseName, string termbaseServerName ) {
                name = termbaseName;
                serverName = termbaseServerName;
            }

            public bool sameTermbase( ITermbase termbase ) {
                return ( termbase.Name == name ) && ( termbase.Server.Name == serverName );
            }
        }

        #endregion

        #region Dialog operations

        /// <summary>
        /// Builds the lines shown on the summary pane, with a tab at the start of each detail line
        /// for indentation. The result is empty when there is no project. With no termbases, a
        /// single "none" line follows the heading. Otherwise it lists the master, each entry of
        /// Termbases, and then one line per language-to-index mapping of the master.
        /// </summary>
        public ICollection summaryItems {
            get {
                ArrayList results = new ArrayList(  );

                if ( null == ( projectWizard.Project ) )
                    return results;

                results.Add( StringResources.PaneTermbases_Summary );

                if ( projectWizard.Project.Termbases.Length == 0 ) {
                    results.Add( "\t" + StringResources.PaneTermbases_NoTermbases );
                } else {
                    // write the master termbase
                    results.Add(
                        "\t" +
                            String.Format(
                                StringResources.PaneTermbases_SummaryMaster,
                                projectWizard.Project.MasterTermbase.Name,
                                projectWizard.Project.MasterTermbase.Server.Name
                                )
                        );

                    // write the other termbases
                    foreach ( ITermbase tm in projectWizard.Project.Termbases ) {
                        results.Add(
                            "\t" +
                                String.Format(
                                    StringResources.PaneTermbases_TermbaseOnServer,
                                    tm.Name,
                                    tm.Server.Name
                                    )
                            );
                    }

                    // write the master termbase mapping information
                    results.Add( StringResources.PaneTermbases_SummaryMasterIndexes );

                    foreach ( KeyValuePair<Garletor.Core.Globalization.Language, string> kvp in projectWizard.Project.MasterTermbaseIndexes ) {
                        results.Add(
                            "\t" +
                                String.Format(
                                    StringResources.PaneTermbases_SummaryIndexEntry,
                                    kvp.Key.GetEnglishLanguageNameFromLcid(),
                                    kvp.Value
                                    )
                            );
                    }
                }

                return results;
            }
        }

        /// <summary>
        /// Default mappings are picked before Reload so the control shows them. Buttons are enabled
        /// last, after the list reflects the current selection.
        /// </summary>
        public override void OnShow(  ) {
            base.OnShow(  );

            termbasesControl.Editable = true;
            termbasesControl.Project = projectWizard.Project;

            pickDefaultMappings(  );
            termbasesControl.Reload(  );
            enableControls(  );
        }

        public override void Help(  ) {
            Garletor.Desktop.Common.Help.ShowHelp( this, Garletor.Desktop.Studio.Common.Help.HIDD_ADDING_TERMBASES );
        }

        public override void Cancel(  ) {
            projectWizard.Cancel( true );
        }

        /// <summary>
        /// With no project this returns false and the wizard stays on this pane. Having termbases
        /// but no master shows an error and blocks; an empty termbase list is allowed.
        /// </summary>
        public override bool ValidateNext(  ) {
            if ( null == ( projectWizard.Project ) )
                return false;

            // this checks if there's a master termbase
            if ( ( projectWizard.Project.Termbases.Length > 0 ) && ( projectWizard.Project.MasterTermbase == null ) ) {
                IList errs = new ArrayList(  );
                errs.Add( StringResources.PaneTermbases_NextWarn_NoMaster );

                return NewProjectWizard.showErrorsAndWarnings( this, errs, null );
            }


            // The master is saved before UpdateProject and reassigned afterwards, so the project
            // keeps the master chosen on this pane whatever UpdateProject writes.
            ITermbase master = projectWizard.Project.MasterTermbase;
            termbasesControl.UpdateProject(  );
            projectWizard.Project.MasterTermbase = master;

            return true;
        }

        /// <summary>
        /// Remove needs a selection. Set-as-master needs a selection that is not already the
        /// master. Up and down are never enabled for the master. When a master exists, up needs idx
        /// &gt; 1, so idx 1 is disabled and idx 2 is enabled; without a master it needs idx &gt; 0.
        /// Down is disabled on the last row.
        /// </summary>
        private void enableControls(  ) {
            if ( null == projectWizard.Project )
                return;

            bool hasSelectedTermbase = null != termbasesControl.SelectedItem;
            bool hasMasterTermbase = null != projectWizard.Project.MasterTermbase;
            int idx = termbasesControl.SelectedIndex;

            removeButton.Enabled = hasSelectedTermbase;
            defaultButton.Enabled = hasSelectedTermbase && ( !hasMasterTermbase || ( termbasesControl.SelectedItem != projectWizard.Project.MasterTermbase ) );
            upButton.Enabled = ( hasSelectedTermbase && ( termbasesControl.SelectedItem != projectWizard.Project.MasterTermbase ) && (
                ( !hasMasterTermbase && ( idx > 0 ) ) || ( hasMasterTermbase && ( idx > 1 ) )
                ) );
            downButton.Enabled = ( hasSelectedTermbase && ( termbasesControl.SelectedItem != projectWizard.Project.MasterTermbase ) && ( idx < ( termbasesControl.TermbaseCount - 1 ) ) );
        }

        #endregion

        #region Control event handlers

        /// <summary>
        /// Termbases already in the project (same name and server) are skipped. If exactly one was
        /// picked and there was no master, it becomes the master and default mappings are filled.
        /// Any exception is shown as an error message instead of escaping the click handler.
        /// </summary>
        private void addButton_Click( object sender, EventArgs e ) {
            try {
                SelectTermbaseDialog form = new SelectTermbaseDialog( projectWizard.Project );

                if ( form.ShowDialog(  ) == DialogResult.OK ) {
                    foreach ( ITermbase termbase in form.SelectedTermbases ) {
                        if (
                            false == Array.Exists(
                                projectWizard.Project.Termbases,
                                new TermbaseComparison(
                                    termbase.Name,
                                    termbase.Server.Name ).sameTermbase ) ) {
                            projectWizard.Project.AddTermbase( termbase );
                        }
                    }

                    // if there was no master termbase, and only one was selected, make it the master
                    if ( ( form.SelectedTermbases.Length == 1 ) && ( projectWizard.Project.MasterTermbase == null ) ) {
                        projectWizard.Project.MasterTermbase = form.SelectedTermbases[0];
                        termbasesControl.MasterTermbaseChanged(  );
                        pickDefaultMappings(  );
                    }

                    termbasesControl.Reload(  );
                }
            } catch ( Exception ex ) {
                MessageHelper.ShowError( this, ex.Message );
            }
        }

        private void removeButton_Click( object sender, EventArgs e ) {
            // Whether the selection is the master is checked before removal, since the comparison
            // cannot be made once it is gone.
            bool changedMaster = ( termbasesControl.SelectedItem == projectWizard.Project.MasterTermbase );

            projectWizard.Project.RemoveTermbase( termbasesControl.SelectedItem );

            if ( changedMaster )
                termbasesControl.MasterTermbaseChanged(  );

            termbasesControl.Reload(  );
        }

        private void defaultButton_Click( object sender, EventArgs e ) {
            projectWizard.Project.MasterTermbase = termbasesControl.SelectedItem;
            // Clearing the mappings is required because pickDefaultMappings only fills an empty
            // mapping set. Without this, the new master would keep the old master's index names.
            projectWizard.Project.MasterTermbaseIndexes = new Dictionary<Garletor.Core.Globalization.Language, string>(  );

            termbasesControl.MasterTermbaseChanged(  );
            pickDefaultMappings(  );
            termbasesControl.Reload(  );
        }

        private void upButton_Click( object sender, EventArgs e ) {
            termbasesControl.MoveSelected( -1 );
        }

        private void downButton_Click( object sender, EventArgs e ) {
            termbasesControl.MoveSelected( 1 );
        }

        private void termbasesControl_TermbaseSelectionChanged( object sender, EventArgs e ) {
            enableControls(  );
        }

        /// <summary>
        /// Runs only when the control is editable, a master exists, and no mappings are set yet.
        /// Source and target languages are each matched against the master's indexes in this order:
        /// an exact language match, then a rough match only if exactly one index qualifies, then a
        /// bare language-code match. Languages with no match are left unmapped.
        /// </summary>
        void pickDefaultMappings(  ) {
            if ( !termbasesControl.Editable )
                return;

            if ( ( null == projectWizard.Project.MasterTermbase ) || ( projectWizard.Project.MasterTermbaseIndexes.Count != 0 ) )
                return;

            Garletor.Core.Globalization.Language[] langs = new Garletor.Core.Globalization.Language[( projectWizard.Project.TargetLanguages.Length + 1 )];
            langs[0] = projectWizard.Project.SourceLanguage;
            projectWizard.Project.TargetLanguages.CopyTo( langs, 1 );

            foreach ( Garletor.Core.Globalization.Language lang in langs ) {
                // see if you can find an exact match
                int idx = Array.FindIndex(
                    termbasesControl.MasterIndexes,
                    delegate( ITermbaseIndex index ) {
                        return index.Language.Equals( lang );
                    }
                    );
                if ( idx != -1 ) {
                    projectWizard.Project.MasterTermbaseIndexes.Add( lang, termbasesControl.MasterIndexes[idx].Name );
                    continue;
                }

                // then try a rough match - but only if there was one
                ITermbaseIndex[] indexes = Array.FindAll(
                    termbasesControl.MasterIndexes,
                    delegate( ITermbaseIndex index ) {
                        return index.RoughlyEquals( lang );
                    }
                    );
                // No rough match skips the language entirely, without trying the code-only match.
                // Two or more rough matches fall through to the code-only match. For example,
                // "de-AT" with rough matches on "de-DE" and "de-CH" goes on to look for an index
                // whose code is "de".
                switch ( indexes.Length ) {
                    // no suitable languages found in termbase
                    case 0:
                        continue;
                    // one suitable language found in termbase
                    case 1:
                        projectWizard.Project.MasterTermbaseIndexes.Add( lang, termbasesControl.MasterIndexes[Array.FindIndex(
                            termbasesControl.MasterIndexes,
                            delegate( ITermbaseIndex index ) {
                                return index.RoughlyEquals( lang );
                            }
                            )].Name );
                        continue;
                }

                // finally, try a language code only match
                int idx2 = Array.FindIndex(
                    termbasesControl.MasterIndexes,
                    delegate( ITermbaseIndex index ) {
                        // Strips the region part: "en-US" becomes "en", while "fr" stays "fr".
                        string shortIso = ( lang.IsoCode.Contains( "-" ) ? lang.IsoCode.Substring( 0, lang.IsoCode.IndexOf( "-" ) ) : lang.IsoCode );
                        return index.Language.IsoCode == shortIso;
                    }
                    );
                if ( idx2 != -1 ) {
                    projectWizard.Project.MasterTermbaseIndexes.Add( lang, termbasesControl.MasterIndexes[idx2].Name );
                }
            }
        }

        #endregion

        #region Member variables

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private Label label1;
        private Label label2;
        private TermbasesControl termbasesControl;
        private TableLayoutPanel tableLayoutPanel2;
        private Button addButton;
        private Button defaultButton;
        private Button upButton;
        private Button removeButton;
        private Button downButton;
        /// <summary>
        /// Owning wizard; its Project is the object this pane edits.
        /// </summary>
        private NewProjectWizard projectWizard;

        #endregion
    }
}
