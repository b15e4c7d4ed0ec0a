/*
 * Lazily builds one Spring.Net application context and caches it in static state shared by the
 * whole process. The first call tries the "spring/context" configuration section, then falls back
 * to the XML files in Resources, and throws if neither is available.
 */
#region

using System;
using System.Configuration;
using Spring.Context;
using Spring.Context.Support;

#endregion

namespace Garletor.Core.Spring
{
    /// <summary>
    /// Implementation of the Spring.Net context
    /// </summary>
    public class ApplicationContext
    {
        private static string[] _resources;
        /// <summary>
        /// Once this is non-null, every later call returns it unchanged, so Resources must be set
        /// before the first call to have any effect.
        /// </summary>
        private static IApplicationContext _appContext;

        /// <summary>
        /// The Spring.Net XML files
        /// </summary>
        public static string[] Resources
        {
            get
            {
                return ApplicationContext._resources;
            }
            set
            {
                ApplicationContext._resources = value;
            }
        }

        /// <summary>
        /// Creates and returns the Spring.Net application context
        /// </summary>
        public static IApplicationContext GetApplicationContext()
        {
            if (ApplicationContext._appContext != null)
            {
                return ApplicationContext._appContext;
            }
            // The "as" cast yields null when the section is absent or is not an
            // IApplicationContext, which falls through to the XML fallback.
            ApplicationContext._appContext = (ConfigurationSettings.GetConfig("spring/context") as IApplicationContext);
            if (ApplicationContext._appContext != null)
            {
                return ApplicationContext._appContext;
            }
            if (ApplicationContext.Resources != null)
            {
                ApplicationContext._appContext = new XmlApplicationContext(ApplicationContext.Resources);
            }
            else
            {
                // Reached only when the configuration section gave nothing and Resources was never
                // set.
                throw new Exception("Unable to retrieve application context.");
            }
            return ApplicationContext._appContext;
        }
    }
}
