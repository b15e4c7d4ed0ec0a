/*
 * Presents one remote TM connection as a thin view over its serialized entry: every read and write
 * goes straight to that entry.
 */
using System;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Represents a connection object for a remote TM
    /// </summary>
    public class RemoteConnection : IRemoteConnection
    {
        #region Private declarations
        private Xml.RemoteConnection _remoteConnectionXml;
        #endregion Private declarations

        #region Constructor
        internal RemoteConnection(Xml.RemoteConnection remoteConnectionXml)
        {
            _remoteConnectionXml = remoteConnectionXml;
        }
        #endregion Constructor

        #region IRemoteConnection members
        public string Name
        {
            get { return _remoteConnectionXml.Name; }
            set { _remoteConnectionXml.Name = value; }
        }

        public Uri Url
        {
            // A new Uri is parsed from the stored string on every read, so a string that is not a
            // valid absolute URI makes this getter throw.
            get { return new Uri(_remoteConnectionXml.Url); }
            set { _remoteConnectionXml.Url = value.ToString(); }
        }

        public bool IsDefault
        {
            // This property is read-only here, yet it reflects changes that
            // RemoteTM.DefaultConnection makes to the same serialized object.
            get { return _remoteConnectionXml.IsDefault; }
        }

        public Guid Guid
        {
            get { return _remoteConnectionXml.Guid; }
        }
        #endregion IRemoteConnection members
    }
}
