/*
 * Shows a user cell as the display name from UserUtil. Values that are not IUser are passed on as
 * null.
 */
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class UserDataFormatter : ICellDataFormatter
    {
        public string FormatData(object data)
        {
            IUser u = data as IUser;
            return UserUtil.GetDisplayName(u);
        }
    }
}
