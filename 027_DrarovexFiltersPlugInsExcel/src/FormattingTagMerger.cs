/*
 * Exposes the shared OfficeCore formatting tag merger to COM under its own GUID and ProgId, adding
 * no behaviour of its own.
 */
using System;

using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace Drarovex.Filters.PlugIns.Excel
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM clients reach the
	/// object only through the interfaces it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("2AA3493F-5C8E-4fbb-A169-48A224E88268")]
	[ProgId("Drarovex.ExcelFormattingTagMerger")]
	public class FormattingTagMerger:Drarovex.Filters.PlugIns.OfficeCore.FormattingTagMerger
	{
		// cstr
		public FormattingTagMerger()
		{
		}
	}
}
