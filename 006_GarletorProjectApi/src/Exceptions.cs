using System;

namespace Garletor.ProjectApi
{
    public class ProjectApiException : Exception
    {
        public ProjectApiException(string message) : base(message)
        {
        }

        public ProjectApiException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>A remote server could not be reached; the caller may log it in offline instead.</summary>
    public class ServerConnectionException : ProjectApiException
    {
        readonly IServer _server;

        public ServerConnectionException(IServer server, string message, Exception innerException)
            : base(message, innerException)
        {
            _server = server;
        }

        public IServer Server { get { return _server; } }
    }

    /// <summary>The user cancelled the logon the credential provider asked for.</summary>
    public class LogonCanceledException : ProjectApiException
    {
        public LogonCanceledException() : base("The logon was cancelled.")
        {
        }
    }

    /// <summary>An operation was cancelled by the user.</summary>
    public class CancelException : ProjectApiException
    {
        public CancelException() : base("The operation was cancelled.")
        {
        }
    }

    /// <summary>A translation memory's source or target language does not fit the project.</summary>
    public class InvalidTranslationMemoryLanguageException : ProjectApiException
    {
        public InvalidTranslationMemoryLanguageException(string message) : base(message)
        {
        }

        public bool IsSource { get; set; }
    }
}
