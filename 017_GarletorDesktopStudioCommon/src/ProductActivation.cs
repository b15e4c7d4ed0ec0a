using System;
using Garletor.Core.Licensing;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The product's licence state, read from the licence client. Product activation itself (an
	/// online service) is not part of this program: no state this class reports is an activated
	/// or commercial edition.
	/// </summary>
	public static class ProductActivation
	{
		/// <summary>
		/// None when the licence client refuses the workbench licence; Unknown when it grants one,
		/// because without the activation service the edition cannot be told.
		/// </summary>
		public static eProductLicenseState ProductLicenseState
		{
			get
			{
				License license = new License();
				try
				{
					License.InitializeTrustedStorage();
					license.CheckOut(Licensing.FEATURE_WORKBENCH, Licensing.FEATURE_WORKBENCH_VERSION, Environment.UserName, Environment.MachineName,
						LicenseCheckOutMode.Default, LicenseReusePolicy.CheckOutOfCurrentProcess);
				}
				catch (LicenseCheckoutException ex)
				{
					Logging.DefaultLog.Info("No product licence: " + ex.Message);
					return eProductLicenseState.eLicenseNone;
				}
				license.CheckIn();
				return eProductLicenseState.eLicenseUnknown;
			}
		}

		/// <summary>
		/// Tells the user that the product cannot be activated from here and returns the licence
		/// state, which is unchanged.
		/// </summary>
		public static eProductLicenseState ShowActivationWizard()
		{
			eProductLicenseState state = ProductLicenseState;
			AppUtil.HideSplashScreen();
			MessageHelper.ShowInformation(AppUtil.DefaultOwnerForm, StringResources.ProductActivation_NotAvailable);
			return state;
		}
	}
}
