using System;

using System.Drawing;

using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The IStatusBarMinimizable interface allows for easy integration of
	/// a long-running process (e.g. a queue task) into StudioManager's standard
	/// status bar progress indicator.
	/// </summary>
	public interface IStatusBarMinimizable
	{
		/// <summary>
		/// Occurs when any of the properties StatusMessage,
		/// StatusToolTip, StatusImage or PercentComplete change.
		/// </summary>
		event EventHandler StatusChanged;

		/// <summary>
		/// Returns true if processing is completed.
		/// </summary>
		bool IsCompleted
		{
			get;
		}

		/// <summary>
		/// The status message to appear in the status bar.
		/// </summary>
		string StatusMessage
		{
			get;
		}

		/// <summary>
		/// The status tooltip to appear in the status bar.
		/// </summary>
		string StatusToolTip
		{
			get;
		}

		/// <summary>
		/// The status image to appear in the status bar.
		/// </summary>
		Image StatusImage
		{
			get;
		}

		/// <summary>
		/// How much of the work is complete, from 0-100.
		/// </summary>
		int PercentComplete
		{
			// Expected range is 0 to 100 inclusive.
			get;
		}

		/// <summary>
		/// Maximize the display of this item, by e.g. opening a dialog box.
		/// </summary>
		bool Maximize();
	}

	/// <summary>
	/// An interface for manager objects which can keep track of IStatusBarMinimizable items,
	/// maintain a collection of them and quickly access their status data.
	/// </summary>
	/// <seealso cref="T:Garletor.Desktop.Studio.Common.IStatusBarMinimizable"/>
	public interface IStatusBarMinimizableManager
	{
		/// <summary>
		/// Add the specified item to the minimizable manager's collection.
		/// </summary>
		/// <param name="item">The <see cref="T:Garletor.Desktop.Studio.Common.IStatusBarMinimizable"/> instance to add</param>
		void AddStatusBarMinimizable(IStatusBarMinimizable item);

		/// <summary>
		/// Remove the specified item from the minimizable manager's collection.
		/// </summary>
		/// <param name="item">The <see cref="T:Garletor.Desktop.Studio.Common.IStatusBarMinimizable"/> instance to remove</param>
		void RemoveStatusBarMinimizable(IStatusBarMinimizable item);

		/// <summary>
		///	An array of all the minimizable items being managed.
		/// </summary>
		IStatusBarMinimizable[] Items
		{
			get;
		}
	}
}
