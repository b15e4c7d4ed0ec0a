using System;
namespace Drarovex.Filters.PlugIns.OfficeCore.Exceptions
{
	/// <summary>
	/// Just a generic exception class for when the filter is communicating with a server application and gets an error.
	/// </summary>
	public class ServerApplicationConnectionException : FilterException
	{
		public ServerApplicationConnectionException(string message)
			: base(message)
		{
		}

		public ServerApplicationConnectionException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Private, so callers must always supply a message.
		/// </summary>
		private ServerApplicationConnectionException()
		{
		}

		/// <summary>
		/// Put in front of the message by the base class to mark connection failures.
		/// </summary>
		override protected string GetMessagePrefix()
		{
			return "Connection with server application error:\r\n";
		}
	}
}
