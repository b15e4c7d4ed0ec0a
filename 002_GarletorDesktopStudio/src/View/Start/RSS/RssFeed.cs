using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Xml;

namespace Garletor.Desktop.Studio.View.Start.RSS
{
	/// <summary>
	/// An RSS 2.0 (or Atom) feed read from a URL or a file: its title, image and items. Load
	/// never throws; a feed that can't be read or parsed is Failed and has no items.
	/// </summary>
	public class RssFeed
	{
		private string _title;
		private Image _image;
		private bool _failed;
		private List<RssItem> _items = new List<RssItem>();

		public string Title
		{
			get { return _title; }
		}

		public Image Image
		{
			get { return _image; }
		}

		public bool Failed
		{
			get { return _failed; }
		}

		public List<RssItem> Items
		{
			get { return _items; }
		}

		public void Load(string url)
		{
			// Every call starts from an empty state, so a feed loaded again never keeps what an
			// earlier load read.
			_items.Clear();
			_title = null;
			_image = null;
			_failed = false;
			try
			{
				XmlDocument document = new XmlDocument();
				document.Load(url);
				XmlElement root = document.DocumentElement;
				// An Atom document's root is <feed>; any other root is read as RSS and must then
				// have a <channel>.
				if (root.LocalName == "feed")
					ReadAtom(root);
				else
					ReadRss(root);
			}
			catch (Exception)
			{
				_failed = true;
				// Items read before the failure are dropped, so a Failed feed always has an empty
				// list. Its title and image may still be set.
				_items.Clear();
			}
		}

		private void ReadRss(XmlElement root)
		{
			XmlElement channel = Child(root, "channel");
			// Thrown so that Load's catch marks the feed Failed.
			if (channel == null)
				throw new XmlException("The document is not an RSS feed.");
			_title = Text(channel, "title");
			XmlElement image = Child(channel, "image");
			if (image != null)
				_image = LoadImage(Text(image, "url"));
			// RSS 1.0 keeps its items beside the channel, RSS 2.0 inside it.
			foreach (XmlElement parent in new XmlElement[] { channel, root })
			{
				foreach (XmlNode node in parent.ChildNodes)
				{
					XmlElement element = node as XmlElement;
					if (element == null || element.LocalName != "item")
						continue;
					RssItem item = new RssItem();
					foreach (XmlNode field in element.ChildNodes)
					{
						// LocalName drops namespace prefixes, so dc:creator is stored as creator.
						if (field is XmlElement)
							item.SetAttribute(field.LocalName, field.InnerText);
					}
					_items.Add(item);
				}
			}
		}

		private void ReadAtom(XmlElement root)
		{
			_title = Text(root, "title");
			// The logo is used when there is one; the icon only when there isn't.
			string logo = Text(root, "logo") ?? Text(root, "icon");
			if (logo != null)
				_image = LoadImage(logo);
			foreach (XmlNode node in root.ChildNodes)
			{
				XmlElement entry = node as XmlElement;
				if (entry == null || entry.LocalName != "entry")
					continue;
				RssItem item = new RssItem();
				foreach (XmlNode field in entry.ChildNodes)
				{
					XmlElement element = field as XmlElement;
					if (element == null)
						continue;
					if (element.LocalName == "link")
					{
						string rel = element.GetAttribute("rel");
						// Only a link with no rel or with rel="alternate" counts as the item's
						// link. Self, enclosure and other rels are skipped.
						if (rel == "" || rel == "alternate")
							item.SetAttribute("link", element.GetAttribute("href"));
					}
					else if (element.LocalName == "summary" || element.LocalName == "content")
						item.SetAttribute("description", element.InnerText);
					else
						item.SetAttribute(element.LocalName, element.InnerText);
				}
				_items.Add(item);
			}
		}

		private static XmlElement Child(XmlElement parent, string name)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				// Returns the first match only, compared by local name.
				if (node is XmlElement && node.LocalName == name)
					return (XmlElement)node;
			}
			return null;
		}

		private static string Text(XmlElement parent, string name)
		{
			XmlElement child = Child(parent, name);
			// Null means the element is missing; an empty element gives an empty string.
			return child == null ? null : child.InnerText.Trim();
		}

		/// <summary>The feed's image, or null when it can't be fetched.</summary>
		private static Image LoadImage(string url)
		{
			if (string.IsNullOrEmpty(url))
				return null;
			try
			{
				// A failed download or an unreadable image yields null; the feed itself doesn't
				// fail.
				using (WebClient client = new WebClient())
				{
					byte[] data = client.DownloadData(url);
					// The MemoryStream is not disposed, because an Image made by FromStream needs
					// its stream open for as long as the image is used.
					return Image.FromStream(new MemoryStream(data));
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
