using System.Xml.Serialization;
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents a TMS instance which shall hold information about local and remote TMs
    /// </summary>
    public class TMs
    {
        /// <summary>
        /// Local and remote TMs are kept in separate lists, so their order is not shared between
        /// the two.
        /// </summary>
        public List<LocalTM> LocalTMs
        {
            get { return _localTMs; }
            set { _localTMs = value; }
        }

        public List<RemoteTM> RemoteTMs
        {
            get
            {
                return _remoteTM;
            }
            set
            {
                _remoteTM = value;
            }
        }

        private List<LocalTM> _localTMs = new List<LocalTM>();
        private List<RemoteTM> _remoteTM = new List<RemoteTM>();
    }
}
