/*
 * Edits a TranslationMemorySettingsTermRecognitionOptions object through WinForms data binding. A
 * check group box is bound to Enable, and two numeric boxes are bound to MinMatchValue and
 * SearchDepth. Assigning Settings stores the object and runs Init, which clears old bindings and
 * binds the controls to the new object. Edits then flow back to that object without any explicit
 * save code.
 */
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Settings
{
    /// <summary>
    /// The user control for term recognition options.
    /// </summary>
    public class TermRecognitionOptionsControl : SettingsEditorControl
    {
        private TranslationMemorySettingsTermRecognitionOptions _termRecognitionOptions;        
        private CheckGroupBox _termRecognitionCheckGroupBox;
        /// <summary>
        /// InitializeComponent gives this box a minimum of 30 and a start value of 70, and sets no
        /// maximum there.
        /// </summary>
        private NumericUpDown _minMatchValueNumericUpDown;
        private Label _minMatchValueLabel;
        /// <summary>
        /// InitializeComponent limits this box to 10 through 999, starting at 10.
        /// </summary>
        private NumericUpDown _searchDepthNumericUpDown;
        private Label _searchDepthLabel;
        private TableLayoutPanel _tableLayoutPanel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TermRecognitionOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermRecognitionOptionsControl));
            this._termRecognitionCheckGroupBox = new Garletor.Desktop.Common.CheckGroupBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._minMatchValueLabel = new System.Windows.Forms.Label();
            this._searchDepthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._minMatchValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._searchDepthLabel = new System.Windows.Forms.Label();
            this._termRecognitionCheckGroupBox.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._searchDepthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._minMatchValueNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _termRecognitionCheckGroupBox
            // 
            this._termRecognitionCheckGroupBox.Controls.Add(this._tableLayoutPanel);
            resources.ApplyResources(this._termRecognitionCheckGroupBox, "_termRecognitionCheckGroupBox");
            this._termRecognitionCheckGroupBox.Name = "_termRecognitionCheckGroupBox";
            this._termRecognitionCheckGroupBox.TabStop = false;
            this._termRecognitionCheckGroupBox.CheckedChanged += new System.EventHandler(this._termRecognitionCheckGroupBox_CheckedChanged);
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._minMatchValueLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._searchDepthNumericUpDown, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._minMatchValueNumericUpDown, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._searchDepthLabel, 0, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _minMatchValueLabel
            // 
            resources.ApplyResources(this._minMatchValueLabel, "_minMatchValueLabel");
            this._minMatchValueLabel.Name = "_minMatchValueLabel";
            // 
            // _searchDepthNumericUpDown
            // 
            resources.ApplyResources(this._searchDepthNumericUpDown, "_searchDepthNumericUpDown");
            this._searchDepthNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this._searchDepthNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._searchDepthNumericUpDown.Name = "_searchDepthNumericUpDown";
            this._searchDepthNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // _minMatchValueNumericUpDown
            // 
            resources.ApplyResources(this._minMatchValueNumericUpDown, "_minMatchValueNumericUpDown");
            this._minMatchValueNumericUpDown.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this._minMatchValueNumericUpDown.Name = "_minMatchValueNumericUpDown";
            this._minMatchValueNumericUpDown.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this._minMatchValueNumericUpDown.ValueChanged += new System.EventHandler(this._minMatchValueNumericUpDown_ValueChanged);
            // 
            // _searchDepthLabel
            // 
            resources.ApplyResources(this._searchDepthLabel, "_searchDepthLabel");
            this._searchDepthLabel.Name = "_searchDepthLabel";
            // 
            // TermRecognitionOptionsControl
            // 
            this.Controls.Add(this._termRecognitionCheckGroupBox);
            this.Name = "TermRecognitionOptionsControl";
            resources.ApplyResources(this, "$this");
            this._termRecognitionCheckGroupBox.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._searchDepthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._minMatchValueNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region Private implementation
        private void Init()
        {
            // Without clearing first, a second Settings assignment would add a second binding to
            // the same control property, which the binding collection rejects.
            GuiUtil.ClearDataBindings(this);

            _termRecognitionCheckGroupBox.DataBindings.Add(new Binding("Checked",
                _termRecognitionOptions, "Enable"));
            // This is bound through Text rather than Value, so the box and the settings property
            // exchange the number as text.
            _minMatchValueNumericUpDown.DataBindings.Add(new Binding("Text",
                _termRecognitionOptions, "MinMatchValue"));
            _searchDepthNumericUpDown.DataBindings.Add(new Binding("Text",
                _termRecognitionOptions, "SearchDepth"));
        }

        private void _termRecognitionCheckGroupBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void _minMatchValueNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
        }
		#endregion

        #region SettingsEditorControl

        /// <summary>
        /// Gets/Sets the settings object that is being edited by this control.
        /// </summary>
        public override object Settings
        {
            get
            {
                return _termRecognitionOptions;
            }
            set
            {
                // Replacing the object alone does not move the controls; Init must rebind them to
                // it.
                _termRecognitionOptions = (TranslationMemorySettingsTermRecognitionOptions)value;
                Init();
            }
        }
		#endregion
    }
}
