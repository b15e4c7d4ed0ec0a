namespace Garletor.Desktop.Studio.Common.Verification
{
	/// <summary>
	/// Enumerates the modes in which the <see cref="VerifyFilesDialog"/> can operate (ie. how the dialog was opened).
	/// </summary>
	public enum VerifyFilesDialogMode
	{
		/// <summary>
		/// Verification.
		/// </summary>
		Verification,

		/// <summary>
		/// S-Tag verification.
		/// </summary>
		STagVerification
	}
}
