using System;

namespace Drarovex.Filters.PlugIns.OfficeCore.Exceptions
{
	/// <summary>
	/// Subclass of <see cref="FilterException"/> that indicates a fundamental error in the document structure,
	/// e.g. a missing required file, an unexpected or corrupted file, or a failure to create /instantiate
	/// the required filter for a file.
	/// </summary>
	public class DocumentStructureException : FilterException
	{
		/// <summary>
		/// Constructor defining a <paramref name="message"/> describing the error.
		/// </summary>
		public DocumentStructureException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructor for chaining to <paramref name="innerException"/> and defining a (high-level)
		/// <paramref name="message"/> summarising the cause(s) of the error.
		/// </summary>
		public DocumentStructureException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Parameterless constructor kept private so that every public construction path supplies a
		/// message describing the error.
		/// </summary>
		private DocumentStructureException()
		{
		}

		/// <summary>
		/// Prefix placed before the message to mark the error as a document structure error; the
		/// line break keeps the detail on its own line.
		/// </summary>
		protected override string GetMessagePrefix()
		{
			return "Document structure error:\r\n";
		}
	}
}
