// Stand-in for the licence server client (Garletor.Core.Licensing). The licence server can't be
// had, so this client always refuses: CheckOut throws LicenseCheckoutException on every call and
// no setting, date, file or environment makes it succeed.
using System;

namespace Garletor.Core.Licensing
{
	/// <summary>
	/// How a checkout is made.
	/// </summary>
	public enum LicenseCheckOutMode
	{
		Default,
		CheckPackage
	}

	/// <summary>
	/// Which holders of a licence may share it.
	/// </summary>
	[Flags]
	public enum LicenseReusePolicy
	{
		CheckOutOfCurrentProcess = 1,
		CheckOutOfProcessesFromThisWorkstationRunningUnderTheSameUserId = 2,
		CheckOutFromProcessesRunningLocallyUsingTheSharingMechanism = 4,
		EnableMultipleUse = 8
	}

	/// <summary>
	/// The reason a checkout failed.
	/// </summary>
	public enum LicenseCheckoutExceptionId
	{
		UnknownError,
		NoLicenseServer
	}

	/// <summary>
	/// Thrown when a licence cannot be checked out.
	/// </summary>
	[Serializable]
	public class LicenseCheckoutException : Exception
	{
		private readonly LicenseCheckoutExceptionId _exceptionId;

		public LicenseCheckoutException(LicenseCheckoutExceptionId exceptionId, string message)
			: base(message)
		{
			_exceptionId = exceptionId;
		}

		public LicenseCheckoutExceptionId ExceptionId
		{
			get { return _exceptionId; }
		}
	}

	/// <summary>
	/// What the licence server says about a checked-out licence.
	/// </summary>
	public class LicenseInfo
	{
		private readonly string _vendorDefinition;

		public LicenseInfo(string vendorDefinition)
		{
			_vendorDefinition = vendorDefinition;
		}

		public string VendorDefinition
		{
			get { return _vendorDefinition; }
		}
	}

	/// <summary>
	/// A licence for one feature, checked out from the licence server.
	/// </summary>
	public class License
	{
		/// <summary>
		/// Prepares the local trusted storage of the licence client. There is none here.
		/// </summary>
		public static void InitializeTrustedStorage()
		{
		}

		/// <summary>
		/// Null, as long as no licence is checked out (which is always).
		/// </summary>
		public LicenseInfo LicenseInfo
		{
			get { return null; }
		}

		/// <summary>
		/// Asks the licence server for the feature. There is no licence server, so this always
		/// throws <see cref="LicenseCheckoutException"/>.
		/// </summary>
		public void CheckOut(string feature, string version, string user, string machine, LicenseCheckOutMode mode, LicenseReusePolicy policy)
		{
			throw new LicenseCheckoutException(LicenseCheckoutExceptionId.NoLicenseServer,
				string.Format("No licence server is available to check out feature '{0}' version {1} for {2} on {3}.", feature, version, user, machine));
		}

		/// <summary>
		/// Returns a checked-out licence to the server; with nothing checked out it does nothing.
		/// </summary>
		public void CheckIn()
		{
		}
	}
}
