namespace Garletor.Desktop.Studio.Common.TranslationMemory
{
	/// <summary>
	/// Represents the server type visible to the <see cref="TranslationMemoryServerConnectionProfileControl"/>.
	/// </summary>
	public enum TranslationMemoryServerConnectionProfileControlMode
	{
		/// <summary>
		/// The control is configured to work with a translation memory server.
		/// </summary>
		TranslationMemoryServer,

		/// <summary>
		/// The control is configured to work with a termbase server.
		/// </summary>
		TermbaseServer
	}
}
