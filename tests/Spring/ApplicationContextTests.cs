using System;
using System.CodeDom;
using System.IO;
using Garletor.Core.Spring;
using Spring.Objects.Factory;
using Xunit;

namespace Garletor.Tests.Spring
{
	public class ApplicationContextTests
	{
		// The options dialog is defined the same way: a prototype whose get-only list is filled
		// with nested objects. CodeNamespace.Types is such a list.
		private const string Definitions =
			"<objects xmlns='http://www.springframework.net'>" +
			"  <object id='Namespace' type='System.CodeDom.CodeNamespace, System' singleton='false'>" +
			"    <property name='Name' value='Garletor.Pages'/>" +
			"    <property name='Types'>" +
			"      <list>" +
			"        <object type='System.CodeDom.CodeTypeDeclaration, System'><property name='Name' value='First'/></object>" +
			"        <object type='System.CodeDom.CodeTypeDeclaration, System'><property name='Name' value='Second'/></object>" +
			"      </list>" +
			"    </property>" +
			"  </object>" +
			"</objects>";

		[Fact]
		public void CreatesDefinedObjectWithItsListFromDefinitionsFile()
		{
			string file = Path.Combine(Path.GetTempPath(), "spring-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(file, Definitions);
			try
			{
				ApplicationContext.Resources = new string[] { file };
				IObjectFactory factory = (IObjectFactory)ApplicationContext.GetApplicationContext();

				CodeNamespace first = (CodeNamespace)factory.GetObject("Namespace", typeof(CodeNamespace));
				Assert.Equal("Garletor.Pages", first.Name);
				Assert.Equal(2, first.Types.Count);
				Assert.Equal("Second", first.Types[1].Name);
				// A prototype: each request gets a new object, so disposing one leaves the next intact.
				Assert.NotSame(first, factory.GetObject("Namespace", typeof(CodeNamespace)));
				Assert.Throws<InvalidCastException>(() => factory.GetObject("Namespace", typeof(string)));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
