/*
 * Declares an Exception subclass whose three constructors pass an optional message and inner
 * exception unchanged to the base Exception.
 */
using System;

namespace Garletor.Business.PackageApi
{
	public class PackageApiException : Exception
	{
		public PackageApiException()
		{
		}
		public PackageApiException(string message) : base(message)
		{
		}
		public PackageApiException(string message, Exception exception) : base(message, exception)
		{
		}
	}
}
