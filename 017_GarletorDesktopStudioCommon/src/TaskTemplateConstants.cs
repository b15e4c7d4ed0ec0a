/*
 * Constant task template identifiers used for verification tasks.
 */
namespace Garletor.Desktop.Studio.Common
{
    public class TaskTemplateConstants
    {
        public const string VERIFICATION = "Verify";
        public const string STAGVERIFICATION = "VerifySTags";
    }
}
