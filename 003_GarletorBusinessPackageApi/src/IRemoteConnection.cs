using System;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IRemoteConnection interface definition.
	/// A connection to a remote TM or Termbase.
	/// </summary>
	public interface IRemoteConnection
	{
		/// <summary>
		/// Retrieve or store the logical name of the connection.
		/// </summary>
		string Name { get; set; }
		/// <summary>
		/// Retrieve or store the URL of the connection.
		/// </summary>
		Uri Url { get; set; }
		/// <summary>
		/// Retrieve whether this is the default connection.
		/// </summary>
		bool IsDefault { get; }
		/// <summary>
		/// Retrieves the unique identifier of the connection.
		/// </summary>
		Guid Guid { get; }
	}
}
