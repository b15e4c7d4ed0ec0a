namespace Garletor.Desktop.Studio.Common
{
    partial class CredentialControl
    {
    }
}
