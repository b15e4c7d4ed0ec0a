using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Represents a remote termbase in a package; its connections work as those of RemoteTM.
    /// </summary>
    public class RemoteTermbase : Termbase, IRemoteTermbase
    {
        #region Private declarations
        private Xml.RemoteTermbase _remoteTermbaseXml;
        private List<RemoteConnection> _remoteConnections = new List<RemoteConnection>();
        #endregion Private declarations

        internal RemoteTermbase(Package package, Xml.RemoteTermbase remoteTermbaseXml)
            : base(package, remoteTermbaseXml)
        {
            _remoteTermbaseXml = remoteTermbaseXml;
            // The wrappers are built once, from the connections in the node when this object is
            // created. Later connections appear only if added through AddTermbaseConnection.
            foreach (Xml.RemoteConnection remoteConnectionXml in _remoteTermbaseXml.TermbaseConnections)
            {
                _remoteConnections.Add(Factory.CreateRemoteConnection(remoteConnectionXml));
            }
        }

        #region IRemoteTermbase members
        public IRemoteConnection[] TermbaseConnections
        {
            get { return _remoteConnections.ToArray(); }
        }

        /// <summary>
        /// Null when no connection is flagged as default.
        /// </summary>
        public IRemoteConnection DefaultConnection
        {
            get
            {
                foreach (RemoteConnection remoteConnection in _remoteConnections)
                {
                    // If several connections are flagged, the first in list order is returned.
                    if (remoteConnection.IsDefault)
                    {
                        return remoteConnection;
                    }
                }
                return null;
            }
            set
            {
                // Sets the flag on each XML node, so exactly the connection with value's Guid is
                // marked. A Guid that matches none clears every flag. A null value throws
                // NullReferenceException if there is at least one connection.
                foreach (Xml.RemoteConnection remoteConnectionXml in _remoteTermbaseXml.TermbaseConnections)
                {
                    remoteConnectionXml.IsDefault = remoteConnectionXml.Guid == value.Guid;
                }
            }
        }

        public IRemoteConnection AddTermbaseConnection(string Name, System.Uri connectionUrl)
        {
            Xml.RemoteConnection remoteConnectionXml = new Xml.RemoteConnection();
            remoteConnectionXml.Name = Name;
            // A null connectionUrl throws NullReferenceException. A new connection is not the
            // default until DefaultConnection is set.
            remoteConnectionXml.Url = connectionUrl.ToString();
            remoteConnectionXml.Guid = System.Guid.NewGuid();
            _remoteTermbaseXml.TermbaseConnections.Add(remoteConnectionXml);
            RemoteConnection remoteConnection = Factory.CreateRemoteConnection(remoteConnectionXml);
            _remoteConnections.Add(remoteConnection);
            return remoteConnection;
        }
        #endregion IRemoteTermbase members
    }
}
