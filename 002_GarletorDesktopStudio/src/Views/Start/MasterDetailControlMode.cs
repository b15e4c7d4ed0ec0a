/*
 * Two modes, Projects and Files; Projects is value zero, the default.
 */
namespace Garletor.Desktop.Studio.Views.Start
{
    public enum MasterDetailControlMode
    {
        Projects,

        Files
    }
}
