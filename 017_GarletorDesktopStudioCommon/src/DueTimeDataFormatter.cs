/*
 * Formats a due-time cell with ProjectUtil.FormatTime. The value must be a boxed DateTime, or the
 * cast throws.
 */
using System;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	public class DueTimeDataFormatter : ICellDataFormatter
	{
		public string FormatData(object data)
		{
			System.DateTime d = (System.DateTime)data;
			return ProjectUtil.FormatTime(d);
		}
	}
}
