/*
 * Shows a server cell as its Name. The value must be an IServer.
 */
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	public class ServerDataFormatter : ICellDataFormatter
	{
		public string FormatData(object data)
		{
			IServer server = (IServer)data;
			return server.Name;
		}
	}
}
