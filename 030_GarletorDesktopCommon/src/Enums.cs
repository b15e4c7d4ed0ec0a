using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>The standard buttons a ButtonPanel can show; OK and Ok name the same button.</summary>
	[Flags]
	public enum Buttons
	{
		None = 0,
		OK = 1,
		Ok = OK,
		Cancel = 2,
		Yes = 4,
		YesToAll = 8,
		No = 16,
		NoToAll = 32,
		Help = 64,
		YesYesToAllNoNoToAllCancel = Yes | YesToAll | No | NoToAll | Cancel
	}

	public delegate void ButtonClickEventHandler(Button sender, Buttons buttonType);

	/// <summary>How a DataList cell is put into editing.</summary>
	public enum EditAction
	{
		None,
		Activate,
		Button,
		Click,
		ClickOnRow,
		ClickTwice,
		Control,
		CustomClick,
		DoubleClick,
		LeftClick,
		SelectRow,
		ShortClick,
		SingleClick
	}

	public enum CheckBoxType
	{
		CheckBox,
		RadioButton,
		SingleCheckBox
	}

	public enum CellAlignment
	{
		TopLeft, TopCenter, TopRight,
		MiddleLeft, MiddleCenter, MiddleRight,
		BottomLeft, BottomCenter, BottomRight,
		Left = MiddleLeft, Center = MiddleCenter, Right = MiddleRight, CenterRight = MiddleRight
	}

	/// <summary>Options of Util.ShowFolderBrowserDialog.</summary>
	[Flags]
	public enum BrowseFlags
	{
		None = 0,
		EditBox = 1,
		NewDialogStyle = 2,
		NoNewFolderButton = 4
	}

	/// <summary>Thrown to stop a job the user has cancelled.</summary>
	public class CancelException : Exception
	{
		public CancelException() : base("The operation was cancelled.") {}
		public CancelException(string message) : base(message) {}
	}
}
