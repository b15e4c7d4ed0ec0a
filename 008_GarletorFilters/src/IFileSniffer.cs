/*
 * COM interface, with fixed Guid and DispId, through which callers invoke Sniff.
 */
using System;
using System.Runtime.InteropServices;

namespace Garletor.Filters
{
	[Guid("6157B4AF-1C30-43e3-8044-E4BFC71F0CD5")]
	public interface IFileSniffer
	{
		[DispId(1)]
		FileType Sniff(string fileName);
	}
}
