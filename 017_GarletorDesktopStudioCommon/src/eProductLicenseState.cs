namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Enumerates the possible definitive states of a Translation Studio license that can be detected by the application.
	/// </summary>
	public enum eProductLicenseState
	{
		/// <summary>
		/// The actual Product License state cannot be reliably detected.
		/// </summary>
		eLicenseUnknown,

		/// <summary>
		/// The product is unpopulated with a valid license.
		/// </summary>
		eLicenseNone,

		/// <summary>
		/// The product only currently has a valid trial license allowing only access to those features listed in the trial word printed on the main form.
		/// All features will expire at the time given in the trial key file.
		/// </summary>
		/// <seealso cref="Garletor.Desktop.Studio.Application.eShellState"/>
		/// <seealso cref="Garletor.Desktop.Studio.Application.FrmMain"/>
		eLicenseTrial,

		/// <summary>
		/// The product has been delivered one or more unlimited usage license keys for access to a specific feature set.
		/// The precise features allowed will be listed in the license name field of the main form title bar.
		/// </summary>
		/// <seealso cref="Garletor.Desktop.Studio.Application.FrmMain"/>
		eLicenseFull,

		/// <summary>
		/// The names the application uses for the states above.
		/// </summary>
		Trial = eLicenseTrial,
		Full = eLicenseFull,

		/// <summary>
		/// The product has been activated as a commercial edition.
		/// </summary>
		CommercialEdition
	}
}
