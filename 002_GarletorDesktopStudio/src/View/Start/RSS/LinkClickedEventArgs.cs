/*
 * Carries one URL string with a click event; the parameterless constructor leaves it null until
 * URL is set.
 */
using System;

namespace Garletor.Desktop.Studio.View.Start.RSS
{	
	public class LinkClickedEventArgs : EventArgs
	{
		private string _url;

		public LinkClickedEventArgs(){}

		public LinkClickedEventArgs(string url)
		{
			this._url = url;
		}

		public string URL {
			get { return _url; }
			set { _url = value; }
		}
	}
}
