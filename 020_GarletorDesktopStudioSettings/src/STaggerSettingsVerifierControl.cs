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
            // Creates and lays out every control declared in the Designer part. It must run before any of those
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
