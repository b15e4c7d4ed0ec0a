using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.Desktop.Studio.View.Start.RSS
{
	/// <summary>
	/// RSS feed item
	/// </summary>
	public class RssItem
	{
        #region Private Fields

        private Dictionary<string, string> _attributes=null;
        #endregion

        #region Constructors

        /// <summary>
		/// Default empty constructor
		/// </summary>
		public RssItem()
		{
			this._attributes=new Dictionary<string, string>();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the title of the news story as specified in the feed
		/// </summary>
		/// <seealso cref="this[string]"/>
		/// <example lang="C#">
		/// RssItem story = reader.Retrieve("http://feeds.example/news");
		/// Console.Writeline(story.Title);
		/// </example>
		public string Title
		{
			get
			{
				return GetValue("title");
			}
		}

		/// <summary>
		/// Returns the hyperlink to the story body
		/// </summary>
		/// <example lang="C#">
		/// RssItem story = reader.Retrieve("http://feeds.example/news");
		/// Console.Writeline(story.Link);
		/// </example>
		public string Link
		{
			get
			{
				return GetValue("link");
			}
		}

		/// <summary>
		/// Returns the full or summarised description of a news story
		/// </summary>
		/// <example lang="C#">
		/// RssItem story = reader.Retrieve("http://feeds.example/news");
		/// Console.Writeline(story.Description);
		/// </example>
		public string Description
		{
			get
			{
				return GetValue("description");
			}
		}

		/// <summary>
		/// Indexer that allows retrieval of any attribute assigned to an rssfeed item
		/// </summary>
		/// <example lang="C#">
		/// RssItem story = reader.Retrieve("http://feeds.example/news");
		/// Console.Writeline(story["atom:id"]);
		/// </example>
		[Browsable(false)]
		public string this[string key]
		{
			get
			{
				return GetValue(key);
			}
		}

		/// <summary>
		/// Dictionary of all attributes in an <see cref="RssItem"/>.
		/// </summary>
		[Browsable(false)]
		public Dictionary<string, string> Attributes
		{
			// Returns the live dictionary; entries added through it skip the lowercasing and
			// trimming done by SetAttribute.
			get
			{
				return _attributes;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Set an attribute
		/// </summary>
		/// <param name="name">Name of the attribute</param>
		/// <param name="val">Value of the attribute</param>
		public void SetAttribute(string name,string val)
		{
			// Keys are lowercased with the current culture and values are trimmed. If the name is
			// already present, the first value is kept and later ones are ignored.
			string key=name.ToLower();
			if(!Attributes.ContainsKey(key))
			{
				Attributes.Add(key,val.Trim());
			}
		}

		/// <summary>
		/// Fetches value of an attribute
		/// </summary>
		/// <param name="name">Name of the attribute</param>
		/// <returns>Value for the attribute</returns>
		protected string GetValue(string name)
		{
			// The name is looked up as given, without lowercasing, so callers must pass lowercase
			// keys: this["Title"] returns null while this["title"] finds the value. A missing key
			// also gives null.
			if(!_attributes.ContainsKey(name))
			{
				return null;
			}
			else
			{
				return _attributes[name];
			}
		}

		#endregion
	}
}
