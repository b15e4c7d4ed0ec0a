// Stand-in for Spring.NET (Spring.Core): only the members the program calls.
using System;

namespace Spring.Objects.Factory
{
	/// <summary>
	/// Hands out the objects defined in a container by name.
	/// </summary>
	public interface IObjectFactory
	{
		/// <summary>
		/// Returns the object defined under <paramref name="name"/>; it must be a
		/// <paramref name="requiredType"/> (when that is not null).
		/// </summary>
		object GetObject(string name, Type requiredType);
	}
}
