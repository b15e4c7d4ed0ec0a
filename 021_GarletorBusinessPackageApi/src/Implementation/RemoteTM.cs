/*
 * Wraps a remote TM and keeps one connection wrapper for each serialized connection. Both lists
 * share the same serialized objects. AddTMConnection appends to both lists. DefaultConnection
 * reads and writes the IsDefault flag on the serialized entries. Because of this, a change made
 * through the setter shows up at once in the getter and in each wrapper's IsDefault.
 */
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Represents a remote TM in a package
    /// When a package object is being created through the main package object, it
    /// looks for all the objects within its implementation and pass the specific
    /// object to the relevant constructor along with the parent object.
    /// </summary>
    public class RemoteTM : TM, IRemoteTM
    {
        #region Private declarations
        private Package _package;
        private Xml.RemoteTM _remoteTMXml;
        /// <summary>
        /// This holds one wrapper per serialized connection, in the same order; the constructor
        /// fills it and AddTMConnection extends it.
        /// </summary>
        private List<RemoteConnection> _remoteConnections = new List<RemoteConnection>();
        #endregion Private declarations

        #region Constructor
        internal RemoteTM(Package package, Xml.RemoteTM remoteTMXml)
            : base(package, remoteTMXml)
        {
            _package = package;
            _remoteTMXml = remoteTMXml;
            // Wrappers are built during construction, so TMConnections already reflects every
            // serialized connection.
            LoadRemoteConnections();
        }
        #endregion Constructor

        #region Private methods
        private void LoadRemoteConnections()
        {
            foreach (Xml.RemoteConnection remoteConnectionsXml in _remoteTMXml.TMConnections)
            {
                _remoteConnections.Add(Package.Factory.CreateRemoteConnection(remoteConnectionsXml));
            }
        }
        #endregion Private methods

        #region IRemoteTM members
        public IRemoteConnection[] TMConnections
        {
            get { return _remoteConnections.ToArray(); }
        }
        
        public IRemoteConnection DefaultConnection
        {
            get
            {
                RemoteConnection defaultConnection = null;
                // The loop checks every connection without stopping early, so if several are
                // flagged default the last one wins, and the result is null if none is.
                foreach (RemoteConnection remoteConnection in _remoteConnections)
                {
                    if (remoteConnection.IsDefault)
                    {
                        defaultConnection = remoteConnection;
                    }
                }
                return defaultConnection;
            }
            set
            {
                foreach (Xml.RemoteConnection remoteConnectionXml in _remoteTMXml.TMConnections)
                {
                    // Make all the connection not default for this remtoe TM
                    if (remoteConnectionXml.IsDefault)
                    {
                        remoteConnectionXml.IsDefault = false;
                    }
                }

                // Now make the selected connection as default
                foreach (Xml.RemoteConnection remoteConnectionXml in _remoteTMXml.TMConnections)
                {
                    // Matching is by Guid, not by reference, so any IRemoteConnection with the
                    // same Guid selects the entry; if no entry matches, the TM is left with no
                    // default.
                    if (remoteConnectionXml.Guid.CompareTo(value.Guid) == 0)
                    {
                        remoteConnectionXml.IsDefault = true;
                    }
                }
            }
        }

        public IRemoteConnection AddTMConnection(string Name, System.Uri connectionUrl)
        {
            Xml.RemoteConnection remoteConnectionXml = new Xml.RemoteConnection();
            remoteConnectionXml.Name = Name;
            remoteConnectionXml.Url = connectionUrl.ToString();
            // A new connection never starts as the default; assign it to DefaultConnection to
            // select it.
            remoteConnectionXml.IsDefault = false;
            remoteConnectionXml.Guid = System.Guid.NewGuid();
            _remoteTMXml.TMConnections.Add(remoteConnectionXml);
            RemoteConnection remoteConnection = Package.Factory.CreateRemoteConnection(remoteConnectionXml);
            _remoteConnections.Add(remoteConnection);
            return remoteConnection;
        }
        #endregion IRemoteTM members
    }
}
