using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common.Files
{
	/// <summary>
	/// The file type options: whether Word documents are translated in Word (the Word workflow)
	/// rather than in the tag editor. The option can only be turned on where Word can be used.
	/// </summary>
	public class FileTypesOptionsControl : UserControl
	{
		private readonly CheckBox _useWordWorkflowCheckBox = new CheckBox();

		public FileTypesOptionsControl()
		{
			_useWordWorkflowCheckBox.Text = StringResources.FileTypesOptionsControl_UseWordWorkflow;
			_useWordWorkflowCheckBox.Bounds = new Rectangle(8, 8, 380, 20);
			_useWordWorkflowCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(_useWordWorkflowCheckBox);
			Size = new Size(396, 40);
		}

		[DefaultValue(false)]
		public bool UseWordWorkflow
		{
			get { return _useWordWorkflowCheckBox.Checked; }
			set { _useWordWorkflowCheckBox.Checked = value; }
		}

		[DefaultValue(true)]
		public bool CanUseWordWorkflow
		{
			get { return _useWordWorkflowCheckBox.Enabled; }
			set { _useWordWorkflowCheckBox.Enabled = value; }
		}
	}
}
