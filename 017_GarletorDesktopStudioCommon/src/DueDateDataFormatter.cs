/*
 * Formats due-date cells by passing every value, whether a date or not, to the inherited date-time
 * cell formatter.
 */
using System;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	public class DueDateDataFormatter : DateTimeCellDataFormatter
    {
		public override string FormatData(object data)
		{
			if (data is System.DateTime)
				return base.FormatData(data);

			return base.FormatData(data);
		}

    }
}
