/*
 * Edits a list of paragraph style names held in a
 * TranslationMemorySettingsNonTranslatableParagraphs object through a text box, a list box and Add
 * and Delete buttons. Assigning Settings stores the object and runs Init, which turns a null Style
 * array into an empty one, fills the text box and binds the list. Add and Delete never change the
 * array in place. Each builds a new array, assigns it back to Style and calls DataBind, so the
 * list box and the button states follow. Settings must be set before either button is clicked,
 * because both handlers read the stored object.
 */
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Settings
{
    /// <summary>
    /// The user control for non-translatable paragraph settings.
    /// </summary>
    public class NonTranslatableParagraphsControl : SettingsEditorControl
    {
        /// <summary>
        /// The object being edited. Its Style array is replaced wholesale on each add or delete, so
        /// the caller sees every change through this same object.
        /// </summary>
        private TranslationMemorySettingsNonTranslatableParagraphs _nonTranslatableParagraphs;        
        private ListBox _stylesListBox;
        private Button _addButton;
        private Button _deleteButton;
        private TextBox _styleTextBox;
        private SingleLineGroupBox _groupBox;
        private TableLayoutPanel _tableLayoutPanel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public NonTranslatableParagraphsControl()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonTranslatableParagraphsControl));
            this._stylesListBox = new System.Windows.Forms.ListBox();
            this._styleTextBox = new System.Windows.Forms.TextBox();
            this._addButton = new System.Windows.Forms.Button();
            this._deleteButton = new System.Windows.Forms.Button();
            this._groupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._groupBox.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _stylesListBox
            // 
            resources.ApplyResources(this._stylesListBox, "_stylesListBox");
            this._stylesListBox.DisplayMember = "Name";
            this._stylesListBox.Name = "_stylesListBox";
            this._stylesListBox.ValueMember = "Name";
            // 
            // _styleTextBox
            // 
            resources.ApplyResources(this._styleTextBox, "_styleTextBox");
            this._styleTextBox.Name = "_styleTextBox";
            this._styleTextBox.TextChanged += new System.EventHandler(this._styleTextBox_TextChanged);
            // 
            // _addButton
            // 
            resources.ApplyResources(this._addButton, "_addButton");
            this._addButton.Name = "_addButton";
            this._addButton.Click += new System.EventHandler(this._addButton_Click);
            // 
            // _deleteButton
            // 
            resources.ApplyResources(this._deleteButton, "_deleteButton");
            this._deleteButton.Name = "_deleteButton";
            this._deleteButton.Click += new System.EventHandler(this._deleteButton_Click);
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this._tableLayoutPanel);
            resources.ApplyResources(this._groupBox, "_groupBox");
            this._groupBox.Name = "_groupBox";
            this._groupBox.TabStop = false;
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._styleTextBox, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._deleteButton, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._stylesListBox, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._addButton, 1, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // NonTranslatableParagraphsControl
            // 
            this.Controls.Add(this._groupBox);
            this.Name = "NonTranslatableParagraphsControl";
            resources.ApplyResources(this, "$this");
            this._groupBox.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        #region Private implementation
        private void Init()
        {
            // An empty array lets DataBind and both click handlers read Style.Length without
            // checking for null.
            if (_nonTranslatableParagraphs.Style == null)
            {
                _nonTranslatableParagraphs.Style = new TranslationMemorySettingsNonTranslatableParagraphsStyle[0];
            }

            if (_nonTranslatableParagraphs.Style.Length > 0)
            {
                // Prefills the box with the first style's name, so Add starts enabled whenever
                // styles already exist.
                _styleTextBox.Text = _nonTranslatableParagraphs.Style[0].Name;
            }

            DataBind();
        }

        private void DataBind()
        {
            // Reassigning the data source to the new array is what refreshes the list after each
            // add or delete, since a plain array raises no change notifications.
            _stylesListBox.DataSource = _nonTranslatableParagraphs.Style;
            
            // enable/disable buttons
            _deleteButton.Enabled = _nonTranslatableParagraphs.Style.Length > 0;
            _addButton.Enabled = _styleTextBox.Text.Length > 0;
        }

        /// <summary>
        /// Add is enabled while the box holds a style name, so a first style can be typed in.
        /// </summary>
        private void _styleTextBox_TextChanged(object sender, EventArgs e)
        {
            _addButton.Enabled = _styleTextBox.Text.Length > 0;
        }

        private void _deleteButton_Click(object sender, EventArgs e)
        {
            TranslationMemorySettingsNonTranslatableParagraphsStyle style = 
                (TranslationMemorySettingsNonTranslatableParagraphsStyle)_stylesListBox.SelectedItem;

            // The new array is one shorter. Delete is only enabled while Style has items, so the
            // length here is at least zero.
            TranslationMemorySettingsNonTranslatableParagraphsStyle[]
                styles = new TranslationMemorySettingsNonTranslatableParagraphsStyle
                    [_nonTranslatableParagraphs.Style.Length - 1];

            int i = 0;

            foreach (TranslationMemorySettingsNonTranslatableParagraphsStyle s in 
                _nonTranslatableParagraphs.Style)
            {
                // Each style not equal to the selected one is copied across in order. For example,
                // deleting A from [C, A, B] gives [C, B].
                if (!s.Equals(style))
                {
                    styles[i++] = s;
                }
            }

            _nonTranslatableParagraphs.Style = styles;
            DataBind();
        }

        private void _addButton_Click(object sender, EventArgs e)
        {
            if (_styleTextBox.Text.Length > 0)
            {
                TranslationMemorySettingsNonTranslatableParagraphsStyle style = 
                    new TranslationMemorySettingsNonTranslatableParagraphsStyle();
                style.Name = _styleTextBox.Text;

                // Array.IndexOf compares using the style type's Equals, and a name it already
                // finds is not added again.
                if (Array.IndexOf(_nonTranslatableParagraphs.Style, style) == -1)
                {
                    TranslationMemorySettingsNonTranslatableParagraphsStyle[] styles =
                        new TranslationMemorySettingsNonTranslatableParagraphsStyle[_nonTranslatableParagraphs.Style.Length + 1];

                    // The new style goes first and the existing ones shift up by one. For example,
                    // adding C to [A, B] gives [C, A, B].
                    styles[0] = style;
                    Array.Copy(_nonTranslatableParagraphs.Style, 0, styles, 1,
                        _nonTranslatableParagraphs.Style.Length);

                    _nonTranslatableParagraphs.Style = styles;
                    DataBind();
                }
            }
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
                return _nonTranslatableParagraphs;
            }
            set
            {
                // The value must be a non-null TranslationMemorySettingsNonTranslatableParagraphs.
                // Another type fails the cast, and null fails when Init reads Style.
                _nonTranslatableParagraphs = (TranslationMemorySettingsNonTranslatableParagraphs)value;
                Init();
            }
        }
		#endregion
    }
}
