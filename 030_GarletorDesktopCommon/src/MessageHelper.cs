using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>Shows an error that carries an exception; the application installs its own.</summary>
	public interface IErrorDisplay
	{
		void ShowError(IWin32Window owner, Exception ex, string message);
		void ShowError(IWin32Window owner, Exception ex);
	}

	/// <summary>
	/// The message boxes of the application. Errors with an exception go to ErrorDisplay when one is
	/// set, otherwise to a plain message box.
	/// </summary>
	public static class MessageHelper
	{
		public static IErrorDisplay ErrorDisplay { get; set; }

		static string Caption
		{
			get { return Application.ProductName; }
		}

		public static void ShowError(string message)
		{
			ShowError(null, message);
		}

		public static void ShowError(IWin32Window owner, string message)
		{
			MessageBox.Show(owner, message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowError(IWin32Window owner, Exception ex)
		{
			if (ErrorDisplay != null)
				ErrorDisplay.ShowError(owner, ex);
			else
				ShowError(owner, ex.Message);
		}

		public static void ShowError(IWin32Window owner, Exception ex, string message)
		{
			if (ErrorDisplay != null)
				ErrorDisplay.ShowError(owner, ex, message);
			else
				ShowError(owner, message + Environment.NewLine + Environment.NewLine + ex.Message);
		}

		/// <summary>Shows the string stored under the key in the calling assembly's resources.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ShowLocalizedError(IWin32Window owner, string key)
		{
			ShowError(owner, ResourceHelper.GetString(Assembly.GetCallingAssembly(), key) ?? key);
		}

		public static void ShowInformation(IWin32Window owner, string message)
		{
			MessageBox.Show(owner, message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void ShowWarning(IWin32Window owner, string message)
		{
			MessageBox.Show(owner, message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static DialogResult AskYesNoQuestion(IWin32Window owner, string question)
		{
			return MessageBox.Show(owner, question, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		public static DialogResult ShowOkCancelError(IWin32Window owner, string message)
		{
			return MessageBox.Show(owner, message, Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
		}

		public static DialogResult ShowOkCancelWarning(IWin32Window owner, string message)
		{
			return MessageBox.Show(owner, message, Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
		}
	}
}
