// Stand-in for Spring.NET (Spring.Core): only the members the program calls.
using Spring.Objects.Factory;

namespace Spring.Context
{
	/// <summary>
	/// An object container configured from object definitions.
	/// </summary>
	public interface IApplicationContext : IObjectFactory
	{
	}
}
