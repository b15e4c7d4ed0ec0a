using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public static class Util
	{
		private static readonly Dictionary<string, Icon> _typeIcons = new Dictionary<string, Icon>();

		/// <summary>True when the application runs as a network-deployed (ClickOnce) application.</summary>
		public static bool IsSmartClient
		{
			get { return AppDomain.CurrentDomain.ActivationContext != null; }
		}

		/// <summary>A size in bytes as text: "512 bytes", "1.5 KB", "2.3 MB", "1.1 GB".</summary>
		public static string FormatFileSize(long size)
		{
			if (size < 1024)
				return string.Format("{0} bytes", size);
			if (size < 1024L * 1024)
				return string.Format("{0:0.#} KB", size / 1024.0);
			if (size < 1024L * 1024 * 1024)
				return string.Format("{0:0.#} MB", size / (1024.0 * 1024));
			return string.Format("{0:0.#} GB", size / (1024.0 * 1024 * 1024));
		}

		/// <summary>
		/// The icon shown for a file: the file's associated icon when it exists and can be read,
		/// otherwise a page marked with the file's extension (the same for every file of that type).
		/// </summary>
		public static Icon GetIcon(string fileName, bool smallIcon, bool openIcon)
		{
			int size = smallIcon ? 16 : 32;
			if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
			{
				try
				{
					Icon icon = Icon.ExtractAssociatedIcon(fileName);
					if (icon != null)
						return new Icon(icon, size, size);
				}
				catch (Exception)
				{
				}
			}
			string ext = string.IsNullOrEmpty(fileName) ? "" : Path.GetExtension(fileName).TrimStart('.').ToUpperInvariant();
			string key = ext + "/" + size;
			lock (_typeIcons)
			{
				Icon icon;
				if (!_typeIcons.TryGetValue(key, out icon))
				{
					using (Bitmap b = new Bitmap(size, size))
					{
						using (Graphics g = Graphics.FromImage(b))
						{
							g.SmoothingMode = SmoothingMode.AntiAlias;
							Rectangle page = new Rectangle(size / 8, 0, size - size / 4 - 1, size - 1);
							g.FillRectangle(Brushes.White, page);
							g.DrawRectangle(Pens.Gray, page);
							if (ext.Length > 0)
							{
								using (Font f = new Font(FontFamily.GenericSansSerif, size / 4f, GraphicsUnit.Pixel))
								{
									StringFormat sf = new StringFormat();
									sf.Alignment = StringAlignment.Center;
									sf.LineAlignment = StringAlignment.Center;
									g.DrawString(ext.Length > 4 ? ext.Substring(0, 4) : ext, f, Brushes.DarkBlue, page, sf);
								}
							}
						}
						icon = Icon.FromHandle(b.GetHicon());
					}
					_typeIcons[key] = icon;
				}
				return icon;
			}
		}

		public static Bitmap IconToBitmap(Icon icon)
		{
			return icon.ToBitmap();
		}

		public static Bitmap IconToBitmap(Icon icon, int width, int height)
		{
			Bitmap b = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				using (Icon sized = new Icon(icon, width, height))
				{
					g.DrawIcon(sized, new Rectangle(0, 0, width, height));
				}
			}
			return b;
		}

		/// <summary>Lets the user pick a folder; null when the dialog is cancelled.</summary>
		public static string ShowFolderBrowserDialog(IWin32Window owner, string description, string selectedPath)
		{
			return ShowFolderBrowserDialog(owner, description, selectedPath, BrowseFlags.NewDialogStyle);
		}

		public static string ShowFolderBrowserDialog(IWin32Window owner, string description, string selectedPath, BrowseFlags flags)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = description ?? "";
				dialog.ShowNewFolderButton = (flags & BrowseFlags.NoNewFolderButton) == 0;
				if (!string.IsNullOrEmpty(selectedPath))
					dialog.SelectedPath = selectedPath;
				if (dialog.ShowDialog(owner) != DialogResult.OK)
					return null;
				return dialog.SelectedPath;
			}
		}
	}

	public static class FontUtil
	{
		/// <summary>The same font in another style.</summary>
		public static Font DeriveFont(Font font, FontStyle style)
		{
			return new Font(font, style);
		}
	}

	/// <summary>Reads the messages other instances of the application send with WM_COPYDATA.</summary>
	public static class ProcessCommunication
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct COPYDATASTRUCT
		{
			public IntPtr dwData;
			public int cbData;
			public IntPtr lpData;
		}

		/// <summary>The string carried by the COPYDATASTRUCT at lParam (UTF-16, as it is sent).</summary>
		public static string GetMsgString(IntPtr lParam)
		{
			if (lParam == IntPtr.Zero)
				return null;
			COPYDATASTRUCT data = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
			if (data.lpData == IntPtr.Zero)
				return null;
			return Marshal.PtrToStringUni(data.lpData, data.cbData / 2).TrimEnd('\0');
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	/// <summary>
	/// The window calls the application makes, done through WinForms on the application's own
	/// windows (Mono has no user32); a handle that is not one of them is left alone and gives false.
	/// </summary>
	public static class WindowsAPI
	{
		public static bool GetWindowRect(IntPtr hWnd, ref RECT rect)
		{
			Control c = Control.FromHandle(hWnd);
			if (c == null)
				return false;
			Rectangle r = c.Parent == null ? c.Bounds : c.Parent.RectangleToScreen(c.Bounds);
			rect.left = r.Left;
			rect.top = r.Top;
			rect.right = r.Right;
			rect.bottom = r.Bottom;
			return true;
		}

		public static bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint)
		{
			Control c = Control.FromHandle(hWnd);
			if (c == null)
				return false;
			Rectangle r = new Rectangle(x, y, width, height);
			c.Bounds = c.Parent == null ? r : c.Parent.RectangleToClient(r);
			if (repaint)
				c.Invalidate();
			return true;
		}

		public static bool SetForegroundWindow(IntPtr hWnd)
		{
			Form f = Control.FromHandle(hWnd) as Form;
			if (f == null)
				return false;
			f.Activate();
			return true;
		}
	}

	/// <summary>Shows and clears status bar messages; a temporary message hides the permanent one.</summary>
	public interface IStatusMessenger
	{
		void SetMessage(string message, bool isTemporary, TimeSpan timeSpan);
		void ResetMessage(bool isTemporary);
	}

	public delegate void AsyncWorkerStart();

	/// <summary>
	/// Runs work on a background thread and then the completion method on the owner's UI thread.
	/// A cancelled worker doesn't call its completion method. An exception from the work is shown
	/// on the UI thread.
	/// </summary>
	public class AsyncWorker
	{
		private readonly Control _owner;
		private readonly AsyncWorkerStart _work;
		private readonly AsyncWorkerStart _completed;
		private readonly bool _useWaitCursor;
		private readonly List<KeyValuePair<Delegate, bool>> _whenCompleted = new List<KeyValuePair<Delegate, bool>>();
		private volatile bool _cancelled;
		private volatile bool _isCompleted;
		private Thread _thread;
		private SynchronizationContext _context;

		public AsyncWorker(Control owner, AsyncWorkerStart work, AsyncWorkerStart completed)
			: this(owner, work, completed, false)
		{
		}

		public AsyncWorker(Control owner, AsyncWorkerStart work, AsyncWorkerStart completed, bool useWaitCursor)
		{
			_owner = owner;
			_work = work;
			_completed = completed;
			_useWaitCursor = useWaitCursor;
		}

		public bool IsCompleted
		{
			get { return _isCompleted; }
		}

		public bool IsCancelled
		{
			get { return _cancelled; }
		}

		/// <summary>
		/// Adds a method called on the UI thread once the work is done, after the completion
		/// method; it is called even when the worker was cancelled if alsoWhenCancelled is true.
		/// </summary>
		public void InvokeWhenCompleted(Delegate method, bool alsoWhenCancelled)
		{
			_whenCompleted.Add(new KeyValuePair<Delegate, bool>(method, alsoWhenCancelled));
		}

		public void Start()
		{
			if (_useWaitCursor && _owner != null)
				_owner.UseWaitCursor = true;
			_context = SynchronizationContext.Current;
			_thread = new Thread(Run);
			_thread.IsBackground = true;
			_thread.Start();
		}

		public void Cancel()
		{
			_cancelled = true;
		}

		private void Run()
		{
			Exception error = null;
			try
			{
				if (_work != null)
					_work();
			}
			catch (Exception ex)
			{
				error = ex;
			}
			_isCompleted = true;
			MethodInvoker done = delegate { Completed(error); };
			if (_owner != null && _owner.IsHandleCreated && !_owner.IsDisposed)
			{
				try
				{
					_owner.BeginInvoke(done);
					return;
				}
				catch (InvalidOperationException)
				{
				}
			}
			if (_context != null)
				_context.Post(delegate { done(); }, null);
			else
				done();
		}

		private void Completed(Exception error)
		{
			if (_useWaitCursor && _owner != null)
				_owner.UseWaitCursor = false;
			if (error != null && !_cancelled)
				MessageHelper.ShowError(_owner, error);
			if (!_cancelled && error == null && _completed != null)
				_completed();
			foreach (KeyValuePair<Delegate, bool> p in _whenCompleted)
			{
				if (!_cancelled || p.Value)
					p.Key.DynamicInvoke();
			}
		}
	}

	/// <summary>A list that reports every change through Changed.</summary>
	public class CollectionWithEvents : CollectionBase
	{
		public event EventHandler Changed;

		public int Add(object item)
		{
			return List.Add(item);
		}

		public object this[int index]
		{
			get { return List[index]; }
			set { List[index] = value; }
		}

		protected override void OnInsertComplete(int index, object value) { OnChanged(); }
		protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
		protected override void OnSetComplete(int index, object oldValue, object newValue) { OnChanged(); }
		protected override void OnClearComplete() { OnChanged(); }

		protected virtual void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
