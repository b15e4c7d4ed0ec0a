/*
 * Event data carrying one settable URL string; the parameterless constructor leaves it null.
 */
using System;

namespace Garletor.Desktop.Studio.Common.RSS
{
    public class LinkClickedEventArgs : EventArgs
    {
        private string _url;
        public LinkClickedEventArgs()
        {
        }

        public LinkClickedEventArgs(string url)
        {
            _url = url;
        }

        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
