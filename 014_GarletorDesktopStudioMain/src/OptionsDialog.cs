/*
 * Shows a fixed-size options form whose property page container supplies the pages that callers
 * add through Pages. OK validates every page and keeps the form open on failure, otherwise saves;
 * Cancel tells the pages to cancel. Help requests open the selected page's help topic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Main
{
	public class OptionsDialog : System.Windows.Forms.Form
	{
		private Garletor.Desktop.Common.ButtonPanel _buttonPanel;
		private Garletor.Desktop.Common.PropertyPageContainer _propertyPageContainer;
		private System.Windows.Forms.Button _resetToDefaultsButton;

		private System.ComponentModel.Container components = null;

		public OptionsDialog()
		{
			InitializeComponent();
		}

		public IList Pages
		{
			// Returns the container itself as an IList, so callers fill the dialog by adding pages
			// to this list before showing it.
			get { return _propertyPageContainer; }
		}

        /// <summary>
        /// Gets context help.
        /// </summary>
        /// <param name="hevent"></param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
	        base.OnHelpRequested (hevent);

            // A HelpId of 0 is treated as having no topic, so no help window opens.
            if (_propertyPageContainer.SelectedPropertyPage != null && _propertyPageContainer.SelectedPropertyPage.HelpId != 0)
            {
                Garletor.Desktop.Common.Help.ShowHelp(this, _propertyPageContainer.SelectedPropertyPage.HelpId);
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog));
			this._resetToDefaultsButton = new System.Windows.Forms.Button();
			this._propertyPageContainer = new Garletor.Desktop.Common.PropertyPageContainer();
			this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
			this.SuspendLayout();
			// 
			// _resetToDefaultsButton
			// 
			resources.ApplyResources(this._resetToDefaultsButton, "_resetToDefaultsButton");
			this._resetToDefaultsButton.Name = "_resetToDefaultsButton";
			this._resetToDefaultsButton.Click += new System.EventHandler(this._resetToDefaultsButton_Click);
			// 
			// _propertyPageContainer
			// 
			resources.ApplyResources(this._propertyPageContainer, "_propertyPageContainer");
			this._propertyPageContainer.BackColor = System.Drawing.Color.Transparent;
			this._propertyPageContainer.Data = null;
			this._propertyPageContainer.Name = "_propertyPageContainer";
			this._propertyPageContainer.SelectedPropertyPage = null;
			this._propertyPageContainer.SelectedPropertyPageIndex = -1;
			this._propertyPageContainer.TabAlignment = System.Windows.Forms.TabAlignment.Top;
			// 
			// _buttonPanel
			// 
			this._buttonPanel.ButtonHeight = 23;
			this._buttonPanel.ButtonMargin = 4;
			this._buttonPanel.ButtonRightMargin = 8;
			this._buttonPanel.ButtonTopMargin = 8;
			this._buttonPanel.ButtonWidth = 80;
			resources.ApplyResources(this._buttonPanel, "_buttonPanel");
			this._buttonPanel.Name = "_buttonPanel";
			this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
			// 
			// OptionsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._resetToDefaultsButton);
			this.Controls.Add(this._propertyPageContainer);
			this.Controls.Add(this._buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsDialog";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void _resetToDefaultsButton_Click(object sender, EventArgs e)
		{
			this._propertyPageContainer.ResetToDefaults();
		}

		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			switch (buttonType)
			{
				case Buttons.OK:
					if (!this._propertyPageContainer.ValidateInput())
					{
						// Setting DialogResult to None stops a modal form from closing, so the
						// user can correct the invalid input before anything is saved.
						this.DialogResult = DialogResult.None;
						return;
					}
					this._propertyPageContainer.Save();
					break;

				case Buttons.Cancel:
					this._propertyPageContainer.Cancel();
					break;
			}
		}		
	}
}
