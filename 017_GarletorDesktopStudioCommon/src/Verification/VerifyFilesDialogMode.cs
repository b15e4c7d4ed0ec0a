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
		STagVerification,

		/// <summary>
		/// The names the callers use: Verify, Default, Normal and SourceFilesOnly run the
		/// verification, VerifySTags the S-Tag verification.
		/// </summary>
		Verify = Verification,
		Default = Verification,
		Normal = Verification,
		SourceFilesOnly = Verification,
		VerifySTags = STagVerification
	}
}
