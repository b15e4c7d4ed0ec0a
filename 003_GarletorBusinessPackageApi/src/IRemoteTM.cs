using System;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IRemoteTM interface definition.
	/// </summary>
	public interface IRemoteTM : ITM, IPackageObject
	{
		/// <summary>
		/// Retrieves all IConnection objects associated with remote TM
		/// </summary>
		IRemoteConnection[] TMConnections { get; }

		/// <summary>
		/// Gets or sets the value of the DefaultConnection associated with a remote TM.
		/// </summary>
		IRemoteConnection DefaultConnection { get; set; }

		/// <summary>
		/// Adds an additional connection to the TM
		/// </summary>
		IRemoteConnection AddTMConnection(string Name, Uri connectionUrl);
		
	}
}
