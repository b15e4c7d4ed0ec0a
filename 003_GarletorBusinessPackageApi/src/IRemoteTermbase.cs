using System;
using Garletor.Core.Globalization;
namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IRemoteTermbase interface definition.
	/// </summary>
	public interface IRemoteTermbase : ITermbase, IPackageObject
	{
		/// <summary>
		/// Retrieves all IConnection objects associated with remote TB
		/// </summary>
		IRemoteConnection[] TermbaseConnections { get; }

		/// <summary>
		/// Gets or sets the value of the DefaultConnection associated with a remote TB.
		/// </summary>
		IRemoteConnection DefaultConnection { get; set; }

		/// <summary>
		/// Adds an additional connection to the TB
		/// </summary>
		IRemoteConnection AddTermbaseConnection(string Name, Uri connectionUrl);
	}
}
