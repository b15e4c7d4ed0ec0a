using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// A <see cref="FlagsComboBox"/> to show the languages in a project, with an optional (<see cref="ShowSourceLanguage"/>) 
	/// source language item (shown above a line separator).
	/// </summary>
	public class ProjectLanguagesComboBox : FlagsComboBox
	{
		/// <summary>
		/// Windows sends this message to the combo box just before its drop-down list box is
		/// painted; the LParam carries that list box's handle.
		/// </summary>
		private const int WM_CTLCOLORLISTBOX = 0x0134;

		private IntPtr _childWindowHandle = IntPtr.Zero;
		private int _childWindowHeight = 0;
		private bool _showSourceLanguage = true;
		private System.ComponentModel.Container components = null;
		private IProject _project;

		/// <summary>
		/// Constructs a <see cref="ProjectLanguagesComboBox"/>.
		/// </summary>
		public ProjectLanguagesComboBox()
		{
			InitializeComponent();

			// Variable item heights are needed so item 0 can be taller than the rest when the
			// source language is shown.
			DrawMode = DrawMode.OwnerDrawVariable;
			ShouldSort = false;
			IntegralHeight = false;
		}

		/// <summary>
		/// Gets or sets whether the source language of the project should be displayed.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowSourceLanguage
		{
			get { return _showSourceLanguage; }

			set 
			{
				if (_showSourceLanguage != value)
				{
					_showSourceLanguage = value;
					
					// Fixed mode when the source item is hidden, because then every item has the
					// same height and OnMeasureItem never enlarges one.
					DrawMode = _showSourceLanguage ? DrawMode.OwnerDrawVariable : DrawMode.OwnerDrawFixed;

					RefreshData();
				}
			}
		}

		/// <summary>
		/// Refreshes the data in this control from the project (using the <see cref="FlagsComboBox.SetLanguages"/> method).
		/// The projects source language (if <see cref="ShowSourceLanguage"/> is true) and the list of target 
		/// languages are passed to the underlying combo box.
		/// </summary>
		public void RefreshData()
		{
			if ( Project != null )
			{
				ArrayList languages = new ArrayList();
				foreach ( Core.Globalization.Language targetLanguage in Project.TargetLanguages )
				{
					languages.Add(targetLanguage.Lcid);
				}

				// Only the targets are sorted, by display name; the source is inserted afterwards
				// so it always stays at index 0.
				languages.Sort(new LanguageComparer());

				// Each target item is 16 pixels tall and the source item is 23 (16 plus 7 for the
				// separator), so three targets with the source give 3 * 16 + 23 = 71.
				int itemsHeight = languages.Count * 16;
				if (ShowSourceLanguage)
				{
					languages.Insert(0, Project.SourceLanguage.Lcid);
					itemsHeight += 23; // Source language height + separator
				}

				SetLanguages(languages);

				// Two extra pixels allow for the list border; with the example above the drop-down
				// becomes 73 pixels high.
				_childWindowHeight = (itemsHeight + 2);
			}
			else
			{
				SetLanguages(null);
			}
		}

		/// <summary>
		/// Handles resizing of the popup window.
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);
		
			if (m.Msg == WM_CTLCOLORLISTBOX)
			{
                // Avoid using handle after it's been recreated!
                if (ShowSourceLanguage)
                {
                    // The handle is taken from each message instead of being kept, so a recreated
                    // list window is never moved through a stale handle.
                    _childWindowHandle = m.LParam;
                    RECT rect = new RECT();
                    WindowsAPI.GetWindowRect(_childWindowHandle, ref rect);
                    // Only the height is changed; the position and width stay as Windows laid them
                    // out.
                    WindowsAPI.MoveWindow(_childWindowHandle, rect.left, rect.top, rect.right - rect.left, _childWindowHeight, true);
                }
			}
		}
		
		/// <summary>
		/// Gets or sets the <see cref="IProject"/> from which to derive the available languages.
		/// </summary>
		public IProject Project
		{
			get 
			{
				return _project;
			}

			set
			{
				_project = value;
				RefreshData();
			}
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();

			DisplayMember = "Lcid";

			ResumeLayout(false);
		}

		/// <summary>
		/// Overriden so that if an owner-draw item height is requested the control uses 2 different heights for the different 
		/// display items.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem (e);

			// The index-0 check relies on RefreshData inserting the source language first.
			if (e.Index == 0 && ShowSourceLanguage)
			{
				// Must match the 23 pixels added in RefreshData, or the drop-down height will not
				// fit its items.
				e.ItemHeight = 23;
			}
		}

		/// <summary>
		/// Draws the source language item in a bold font with the line separator, any other item types are rendered
		/// by the base class.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// The edit portion is drawn without the separator, so only the drop-down list shows
			// it.
			if (e.Index == 0 && (e.State & DrawItemState.ComboBoxEdit) == 0 && ShowSourceLanguage)
			{
                // These lines fill the bottom 7 pixels of the item: white, white, gray, white,
                // gray, white, white, giving a double-ruled separator.
                e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 7,
                    e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 7);
                e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 6,
                    e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 6);
                e.Graphics.DrawLine(Pens.DarkGray, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 5,
                    e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 5);
                e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 4,
                    e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 4);
                e.Graphics.DrawLine(Pens.DarkGray, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 3,
                    e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 3);
                e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 2,
                    e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 2);
                e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1,
                    e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1);

				// The base draws the text in the bounds minus the 7 separator pixels so it does
				// not paint over the lines.
				DrawItemEventArgs drawItemEventArgs = new DrawItemEventArgs(e.Graphics, e.Font,
					new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 7),
					e.Index, e.State, e.ForeColor, e.BackColor);

				base.OnDrawItem (drawItemEventArgs);
			}
			else
			{
				base.OnDrawItem (e);
			}
		}

		private class LanguageComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				int lcidx = Convert.ToInt32(x);
				int lcidy = Convert.ToInt32(y);

				// Sorting is by display name, not by LCID, so the order follows the text the user
				// sees.
				return Languages.GetDisplayName(lcidx).CompareTo(Languages.GetDisplayName(lcidy));
			}
		}
	}
}
