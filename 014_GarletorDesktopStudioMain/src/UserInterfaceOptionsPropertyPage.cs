using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Main
{
	/// <summary>
	/// Options page for the interface language. Each radio button's Tag holds the culture name of
	/// its resource directory.
	/// </summary>
	public class UserInterfaceOptionsPropertyPage : Garletor.Desktop.Common.PropertyPage
    {
        #region Private fields

		System.Windows.Forms.Label _descriptionLabel;
		System.Windows.Forms.RadioButton _englishRadioButton;
		System.Windows.Forms.RadioButton _frenchRadioButton;
		System.Windows.Forms.RadioButton _germanRadioButton;
		System.Windows.Forms.RadioButton _spanishRadioButton;
		System.Windows.Forms.RadioButton _japaneseRadioButton;
		System.Windows.Forms.RadioButton _chineseRadioButton;
		System.ComponentModel.IContainer components;

        #endregion

        #region Construction and destruction

		public UserInterfaceOptionsPropertyPage()
		{
			InitializeComponent();

            // A nonzero HelpId is what lets OptionsDialog show context help for this page.
            this.HelpId = Garletor.Desktop.Studio.Common.Help.HIDD_CHANGING_USER_INTERFACE_LANGUAGE;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #endregion

        #region Windows Form Designer generated code

		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserInterfaceOptionsPropertyPage));
            this._descriptionLabel = new System.Windows.Forms.Label();
            this._englishRadioButton = new System.Windows.Forms.RadioButton();
            this._frenchRadioButton = new System.Windows.Forms.RadioButton();
            this._germanRadioButton = new System.Windows.Forms.RadioButton();
            this._spanishRadioButton = new System.Windows.Forms.RadioButton();
            this._japaneseRadioButton = new System.Windows.Forms.RadioButton();
            this._chineseRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _descriptionLabel
            // 
            resources.ApplyResources(this._descriptionLabel, "_descriptionLabel");
            this._descriptionLabel.Name = "_descriptionLabel";

            // 
            // _englishRadioButton
            // 
            resources.ApplyResources(this._englishRadioButton, "_englishRadioButton");
            this._englishRadioButton.Name = "_englishRadioButton";
            this._englishRadioButton.Tag = "";
            this._englishRadioButton.UseVisualStyleBackColor = true;
            // 
            // _frenchRadioButton
            // 
            resources.ApplyResources(this._frenchRadioButton, "_frenchRadioButton");
            this._frenchRadioButton.Name = "_frenchRadioButton";
            this._frenchRadioButton.Tag = "fr";
            this._frenchRadioButton.UseVisualStyleBackColor = true;
            // 
            // _germanRadioButton
            // 
            resources.ApplyResources(this._germanRadioButton, "_germanRadioButton");
            this._germanRadioButton.Name = "_germanRadioButton";
            this._germanRadioButton.Tag = "de";
            this._germanRadioButton.UseVisualStyleBackColor = true;
            // 
            // _spanishRadioButton
            // 
            resources.ApplyResources(this._spanishRadioButton, "_spanishRadioButton");
            this._spanishRadioButton.Name = "_spanishRadioButton";
            this._spanishRadioButton.Tag = "es";
            this._spanishRadioButton.UseVisualStyleBackColor = true;
            // 
            // _japaneseRadioButton
            // 
            resources.ApplyResources(this._japaneseRadioButton, "_japaneseRadioButton");
            this._japaneseRadioButton.Name = "_japaneseRadioButton";
            this._japaneseRadioButton.Tag = "ja";
            this._japaneseRadioButton.UseVisualStyleBackColor = true;
            // 
            // _chineseRadioButton
            // 
            resources.ApplyResources(this._chineseRadioButton, "_chineseRadioButton");
            this._chineseRadioButton.Name = "_chineseRadioButton";
            this._chineseRadioButton.Tag = "zh-CN";
            this._chineseRadioButton.UseVisualStyleBackColor = true;
            // 
            // UserInterfaceOptionsPropertyPage
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._chineseRadioButton);
            this.Controls.Add(this._englishRadioButton);
            this.Controls.Add(this._descriptionLabel);
            this.Controls.Add(this._frenchRadioButton);
            this.Controls.Add(this._germanRadioButton);
            this.Controls.Add(this._spanishRadioButton);
            this.Controls.Add(this._japaneseRadioButton);
            this.Name = "UserInterfaceOptionsPropertyPage";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
		}
		#endregion

        #region PropertyPage overrides

        /// <summary>
        /// OnLoad overrides base class PropertyPage OnLoad event handler, to
        /// show current properties.
        /// </summary>
        /// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// Base load runs first; the enabling and checking below then apply to the loaded
			// controls.
			base.OnLoad (e);

			// English always enabled.
            _englishRadioButton.Enabled = true;
			
			// Enable radio buttons based on UI language features.
			_frenchRadioButton.Enabled  = UILanguageSupported("fr");
			_germanRadioButton.Enabled  = UILanguageSupported("de");
			_spanishRadioButton.Enabled = UILanguageSupported("es");
			_japaneseRadioButton.Enabled = UILanguageSupported("ja");
			// A language button is enabled only when its resource directory exists next to the
			// application.
			_chineseRadioButton.Enabled = UILanguageSupported("zh-cn");

			// Check radio button corresponding to current UI language, defaulting
			// to english.
			switch (ResourceHelper.UILanguage.TwoLetterISOLanguageName.Substring(0, 2))
			{
				case "fr" : _frenchRadioButton.Checked = true;	 break;
				case "de" : _germanRadioButton.Checked = true;	 break;
				case "es" : _spanishRadioButton.Checked = true;	 break;
				case "ja" : _japaneseRadioButton.Checked = true; break;
				case "zh" : _chineseRadioButton.Checked = true; break;
				default   : _englishRadioButton.Checked = true;	 break;
			}
        }

        /// <summary>
        /// OnSave overrides base class PropertyPage OnSave event handler, to save
        /// any chanes to the current properties.
        /// </summary>
        public override void OnSave()
        {
			// Select the specific culture corresponding to the checked radio button.
			// If one is not checked (which should never happen), select the invariant culture.
			string cultureName;
            // Specific cultures are saved, not the neutral names the buttons are matched on at
            // load time.
            if (_englishRadioButton.Checked) cultureName = "en-us";
			else if (_germanRadioButton.Checked) cultureName = "de-de";
			else if (_frenchRadioButton.Checked) cultureName = "fr-fr";
			else if (_spanishRadioButton.Checked) cultureName = "es-es";
			else if (_japaneseRadioButton.Checked) cultureName = "ja-jp";
			else if (_chineseRadioButton.Checked) cultureName = "zh-cn";
			else cultureName = "";

			// Update the studio UI's culture. Note that other windows may continue to show the old UI culture.
            UserInterfaceOptions.TrySetUserInterfaceLanguage(new CultureInfo(cultureName));
        }

        /// <summary>
        /// ResetToDefaults overrides base class PropertyPage ResetToDefaults event handler, to
        /// reset to default properties.
        /// </summary>
        public override void ResetToDefaults()
        {
            // Checking English unchecks the sibling buttons automatically. Nothing is applied
            // until OnSave runs.
            _englishRadioButton.Checked = true;
        }

        #endregion

        #region Private methods

		/// <summary>
		/// A language counts as available when a folder named after the culture exists under the
		/// application directory.
		/// </summary>
		bool UILanguageSupported(string cultureName)
		{
			// English is a special case, the resource directory is named 'en', whereas the culture info is 'en-us'.
			if (cultureName == (string)_englishRadioButton.Tag) return true;

			// Check if the resource directory for the specified language exists.
			return Directory.Exists(System.IO.Path.Combine(AppUtil.ApplicationDirectory, cultureName));
		}

        #endregion
	}
}
