using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Settings
{
	/// <summary>
	/// Base for settings panels. The base accessors hold no state, so a panel that edits settings
	/// must override Settings and TM.
	/// </summary>
	public class SettingsEditorControl : UserControl
	{
		protected SettingsMode _mode;

		/// <summary>
		/// Derived classes override this to edit/display settings.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
        public virtual object Settings
		{
			get
			{
				// Returns null, and assignments are ignored unless a derived class overrides.
				return null;
			}
			set
			{
			}
		}

        [System.ComponentModel.Browsable(false)]
        public virtual Garletor.ProjectApi.Settings.TMDefinition TM
        {
            get
            {
                // Null unless overridden.
                return null;
            }
            set
            {
            }
        }

		/// <summary>
		/// Whether properties are read from a TM or from TM defaults
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public SettingsMode Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}
	}
}
