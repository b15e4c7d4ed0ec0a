using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The common part of all the URLs. For example http://www.server.com/dev/ is a type
	/// and all links http://www.server.com/dev/page1.htm, http://www.server.com/dev/error.htm etc.
	/// use it.
	/// </summary>
	public class LinkType
	{
		/// <summary>
		/// Registry shared across the process, keyed by UrlPart; registering the same UrlPart again
		/// replaces the earlier type.
		/// </summary>
		private static Hashtable _linkTypes;

		private string _urlPart;
		private Icon _icon;

		[NonSerialized]
		private Bitmap _lazyLargeBitmap;

		[NonSerialized]
		private Bitmap _lazySmallBitmap;

		static LinkType()
		{
			_linkTypes = new Hashtable();
		}

		public static void RegisterLinkType(LinkType linkType)
		{
			_linkTypes[linkType.UrlPart] = linkType;
		}

		public static LinkType GetLinkType(string urlPart)
		{
			// Gives null for an UrlPart that was never registered.
			return (LinkType)_linkTypes[urlPart];
		}

		public LinkType(){}

		public LinkType(string urlPart, Icon icon) : this(urlPart, icon, true)
		{}
		
		private bool _navigateToServer = true;

		public LinkType(string urlPart, Icon icon, bool navigateToServer)
		{
			_urlPart = urlPart;
			_icon = icon;
			_navigateToServer = navigateToServer;
		}

		public string UrlPart
		{
			get{ return _urlPart; }
			set{ 
				_urlPart = value;

				// With no icon of its own, the type takes the icon from the registered type with
				// the same UrlPart, so that type must be registered before this setter runs.
				if(_icon == null)
				{
					LinkType lt = LinkType.GetLinkType(UrlPart);
					Icon = lt.Icon;
				}

			}
		}

		[XmlIgnore]
		public Icon Icon
		{
			get{ return _icon; }
			set{ 
				_icon = value; 
			}
		}

		public Bitmap LargeBitmap
		{
			get
			{
				// Each bitmap is made once from the icon at first use; changing Icon later does
				// not refresh it.
				if ( _lazyLargeBitmap == null )
				{
					_lazyLargeBitmap = Util.IconToBitmap(Icon, 24, 24);
				}
				return _lazyLargeBitmap;
			}
		}

		public Bitmap SmallBitmap
		{
			get
			{
				if ( _lazySmallBitmap == null )
				{
					_lazySmallBitmap = Util.IconToBitmap(Icon, 16, 16);
				}
				return _lazySmallBitmap;
			}
		}

        /// <summary>
        /// Defines if this link type should be navigated with the webbrowser or not. If it's
        /// not navigated to in the webbrowser then it's passed along to the OS.
        /// </summary>
        public bool NavigateToServer
        {
            get{ return _navigateToServer;  }
            set{ _navigateToServer = value; }
        }

		#region Equals, operators and hashcode - Supporting ArrayList.Sort()

		/// <summary>
		/// Equality goes only by UrlPart, which also keeps it in line with GetHashCode.
		/// </summary>
		public override bool Equals(object o)
		{
			LinkType other = o as LinkType;
			return (object)other != null && other.UrlPart == this.UrlPart;
		}
		
		public static bool operator == (LinkType t1, LinkType t2)
		{
			// Two nulls are equal; a null and a non-null are not.
			return object.Equals(t1, t2);
		}

		/// <seealso cref="operator ==">
		/// </seealso>
		public static bool operator != (LinkType t1, LinkType t2)
		{
			return !object.Equals(t1, t2);
		}

        /// <seealso cref="Object.GetHashCode">
		/// </seealso>
		public override int GetHashCode()
		{
			return this.UrlPart.GetHashCode();
		}

		#endregion
	}
	
    /// <summary>
    /// A link is a url split into a BaseUrl, the link type, which is the first part of a url:
    /// for http://www.server.com/dev/default.htm the 
    /// type is "http://www.server.com/dev/" and the rest of the URL is the QueryString "default.htm". A link
    /// also has a name, which is used in the UI.
    /// </summary>
    public class Link
    {
        private LinkType                _linkType;
        private string                  _name        = "";
        /// <summary>
        /// Placeholder base address so that Url and PlainBaseUrl have a value before one is set.
        /// </summary>
        private Uri                     _baseUrl     = new Uri("morpheus://test");
        private string                  _queryString = "";
        private ArrayList               _queryStringParts;
        private object                   _data       = null;


        public Link()
        {}

        public Link(string name, Uri baseUrl, LinkType linkType, string queryString)
        {
            _name        = name;
            _baseUrl     = baseUrl;
            _linkType    = linkType;
            _queryString = queryString;
        }
		
		public Link(string name, Uri baseUrl, LinkType linkType) : this(name, baseUrl, linkType, "")
        {}


        public string Name
        {
            get{ return _name; }
            set{ _name = value; }
        }

        [XmlIgnore]
        public Uri BaseUrl
        {
            get{ return _baseUrl; }
            set{ _baseUrl = value; }
        }

        /// <summary>
        /// Utility method for when the Xml Serializer is used (which doesn't support the way the Url is set
        /// but there's no method for Set)
        /// </summary>
        public string PlainBaseUrl
        {
            // Serialized in place of BaseUrl, which is marked XmlIgnore.
            get{ return _baseUrl.AbsoluteUri; }
            set{ _baseUrl = new Uri(value);}
        }

        public string QueryString
        {
            get{ return _queryString; }
            set{ 
                // Clears the parsed parts so the indexer parses the new string on its next use.
                _queryStringParts = null;
                _queryString = value;
            }
        }

        /// <summary>
        /// The entire URL is BaseUrl + link type + QueryString.
        /// </summary>
        [XmlIgnore]
        public Uri Url
        {
            get
            {  
                string entireLink = _baseUrl.ToString() +
                                    "/" +
                                    _linkType.UrlPart +
                                    "?" + 
                                    _queryString;
                
                return new Uri(entireLink);
            }
        }


        public string this[string parameterName]
        {
            get
            {
                if(_queryStringParts == null)
                {
                    string[] parts = _queryString.Split('&');
                    _queryStringParts = new ArrayList();
                    
                    for(int i=0; i < parts.Length; i++)
                    {
                        // Pieces with no "=" or more than one are dropped, so "a=b=c" cannot be
                        // looked up.
                        string[] nameValueParts = parts[i].Split('=');

                        // assume that all parts of query string are nameValue pairs
                        // for example nurl.dll?obid=10152&action=common
                        if(nameValueParts.Length == 2)
                        {
                            _queryStringParts.Add(nameValueParts);
                        }
                    }
                }

                foreach(string[] nameValue in _queryStringParts)
                {
                    // Names are compared with case taken into account; when a name occurs twice
                    // the first value is returned, and null when it is missing.
                    if(nameValue[0] == parameterName)
                    {
                        return nameValue[1];
                    }
                }

                return null;
            }
        }

        public LinkType LinkType
        {
            get{ return _linkType; }
            set{ _linkType = value; }
        }

        public override string ToString()
        {
            return Url.ToString();
        }

        public object Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public DataObject CreateDataObject()
        {
            DataObject dob = new DataObject();
            // The link is offered as the object, as plain text of its full address and as an HTML
            // anchor.
            dob.SetData(typeof(Link), this);
            dob.SetData(DataFormats.Text, ToString());

            // Name and address are inserted without escaping.
            string htmlLink = "<a href=\"" + 
                ToString() +
                "\">" +
                Name +
                "</a>";

            dob.SetData(DataFormats.Html, htmlLink);

            return dob;
        }
    }
}
