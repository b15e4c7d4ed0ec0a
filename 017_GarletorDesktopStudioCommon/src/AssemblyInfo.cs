using System.Runtime.CompilerServices;

// The tests store a credential the way the logon dialogs do (CredentialProvider.AddCredential).
[assembly: InternalsVisibleTo("Garletor.Tests")]
