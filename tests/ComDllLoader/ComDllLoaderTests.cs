using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Garletor.Tests.ComDllLoader
{
    public class ComDllLoaderTests
    {
        [Fact]
        public void LoadsThePreloadedTerminologyServerAndRefusesAnUnknownProgId()
        {
            // The start preloads every DLL beside the program, then loads the COM servers by ProgId.
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultiTermIX.dll"));
            var loader = new Drarovex.Common.ComDllLoader.ComDllLoader();
            loader.ProgIds = new[] { "MultiTermIX.Application" };
            // The first loader passes if Load returns without throwing; it is disposed before the
            // second loader is built.
            loader.Load();
            loader.Dispose();

            var unknown = new Drarovex.Common.ComDllLoader.ComDllLoader();
            unknown.ProgIds = new[] { "No.Such.Server" };
            // An unknown ProgId makes Load throw a plain Exception that names the ProgId;
            // Assert.Throws needs that exact type, so a subclass would fail here.
            Exception error = Assert.Throws<Exception>(() => unknown.Load());
            Assert.Contains("No.Such.Server", error.Message);
        }
    }
}
