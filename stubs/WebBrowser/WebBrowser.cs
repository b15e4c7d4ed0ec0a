// Stand-in for the browser engine behind Mono's WebBrowser control (Mono.WebBrowser.IWebBrowser,
// loaded as "Mono.WebKit.WebBrowser" from the assembly "mono-webkit" when MONO_BROWSER_ENGINE is
// "webkit"). Mono has the control but no engine on this system, so navigation never completed. It
// is no browser: it reads the page a file: URL or Render hands it, shows its text without markup
// (an XML document as its source) in the control, and reports the navigation as committed and
// finished; it runs no script and has no DOM.
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
	public class WebBrowser : IWebBrowser, INavigation
	{
		private TextBox _view;
		private string _url;
		private string _html;

		public WebBrowser()
		{
		}

		public bool Load(IntPtr handle, int width, int height)
		{
			Control host = Control.FromHandle(handle);
			if (host == null)
				return false;
			_view = new TextBox();
			_view.Multiline = true;
			_view.ReadOnly = true;
			_view.ScrollBars = ScrollBars.Vertical;
			_view.BorderStyle = BorderStyle.None;
			_view.BackColor = System.Drawing.SystemColors.Window;
			_view.Dock = DockStyle.Fill;
			host.Controls.Add(_view);
			return true;
		}

		public void Shutdown() { }
		public void FocusIn(FocusOption focus) { }
		public void FocusOut() { }
		public void Activate() { }
		public void Deactivate() { }
		public void Resize(int width, int height) { }

		public void Render(byte[] data)
		{
			Render(new StreamReader(new MemoryStream(data), true).ReadToEnd());
		}

		public void Render(string html)
		{
			Render(html, "about:blank", "text/html");
		}

		public void Render(string html, string uri, string contentType)
		{
			Show(html, uri);
		}

		public void ExecuteScript(string script) { }

		public bool Initialized { get { return _view != null; } }
		public IWindow Window { get { return null; } }
		public IDocument Document { get { return null; } }
		public bool Offline { get; set; }
		public INavigation Navigation { get { return this; } }

		public event NodeEventHandler KeyDown { add { } remove { } }
		public event NodeEventHandler KeyPress { add { } remove { } }
		public event NodeEventHandler KeyUp { add { } remove { } }
		public event NodeEventHandler MouseClick { add { } remove { } }
		public event NodeEventHandler MouseDoubleClick { add { } remove { } }
		public event NodeEventHandler MouseDown { add { } remove { } }
		public event NodeEventHandler MouseEnter { add { } remove { } }
		public event NodeEventHandler MouseLeave { add { } remove { } }
		public event NodeEventHandler MouseMove { add { } remove { } }
		public event NodeEventHandler MouseUp { add { } remove { } }
		public event EventHandler Focus { add { } remove { } }
		public event CreateNewWindowEventHandler CreateNewWindow { add { } remove { } }
		public event AlertEventHandler Alert { add { } remove { } }
		public event LoadStartedEventHandler LoadStarted { add { } remove { } }
		public event LoadCommitedEventHandler LoadCommited;
		public event ProgressChangedEventHandler ProgressChanged { add { } remove { } }
		public event LoadFinishedEventHandler LoadFinished;
		public event StatusChangedEventHandler StatusChanged { add { } remove { } }
		public event SecurityChangedEventHandler SecurityChanged { add { } remove { } }
		public event ContextMenuEventHandler ContextMenuShown { add { } remove { } }
		public event NavigationRequestedEventHandler NavigationRequested { add { } remove { } }

		#region INavigation

		public bool CanGoBack { get { return false; } }
		public bool CanGoForward { get { return false; } }
		public bool Back() { return false; }
		public bool Forward() { return false; }
		public void Home() { }
		// The page is shown again as it was read: the program may have removed its file since.
		public void Reload() { if (_html != null) Show(_html, _url); }
		public void Reload(ReloadOption option) { Reload(); }
		public void Stop() { }
		public void Go(int index) { }
		public void Go(int index, bool relative) { }

		public void Go(string url)
		{
			Go(url, LoadFlags.None);
		}

		/// <summary>Shows a local file's page; any other address shows the address itself.</summary>
		public void Go(string url, LoadFlags flags)
		{
			if (url == null)
				return;
			Uri uri;
			string html = Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile && File.Exists(uri.LocalPath)
				? File.ReadAllText(uri.LocalPath)
				: WebUtility.HtmlEncode(url);
			Show(html, url);
		}

		public int HistoryCount { get { return 0; } }

		#endregion

		/// <summary>
		/// Shows the page's text (an XML document that is no HTML page as its indented source),
		/// then reports the load as the engine's events do, after the caller returns.
		/// </summary>
		private void Show(string html, string url)
		{
			_url = url;
			_html = html;
			if (html.IndexOf("<html", StringComparison.OrdinalIgnoreCase) < 0 && html.TrimStart().StartsWith("<"))
			{
				try
				{
					XmlDocument document = new XmlDocument();
					document.LoadXml(html);
					StringWriter source = new StringWriter();
					using (XmlTextWriter writer = new XmlTextWriter(source))
					{
						writer.Formatting = Formatting.Indented;
						document.Save(writer);
					}
					html = WebUtility.HtmlEncode(source.ToString()).Replace("\n", "<br>");
				}
				catch (XmlException)
				{
				}
			}
			string text = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<(br|p|div|tr|h\d|li|table)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<t[dh]\b[^>]*>", "\t", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<[^>]*>", "");
			_view.Text = WebUtility.HtmlDecode(Regex.Replace(text, @"(\r?\n\s*){3,}", "\r\n\r\n")).Trim();
			_view.BeginInvoke(new MethodInvoker(delegate
			{
				if (LoadCommited != null)
					LoadCommited(this, new LoadCommitedEventArgs(url));
				if (LoadFinished != null)
					LoadFinished(this, new LoadFinishedEventArgs(url));
			}));
		}
	}
}
