/*
 * Serializable holder for the local and remote termbase lists, both created empty so that the
 * getters of a new instance never return null.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents a termbase instance which shall hold information about local and remote termbases
    /// </summary>
    public class Termbases
    {
        public List<LocalTermbase> LocalTermbases
        {
            get { return _localTermbases; }
            set { _localTermbases = value; }
        }

        public List<RemoteTermbase> RemoteTermbases
        {
            get
            {
                return _remoteTermbase;
            }
            set
            {
                // The setter stores the given list object itself without copying it, so later
                // changes to that list show up here.
                _remoteTermbase = value;
            }
        }

        private List<LocalTermbase> _localTermbases = new List<LocalTermbase>();
        private List<RemoteTermbase> _remoteTermbase = new List<RemoteTermbase>();
    }
}
