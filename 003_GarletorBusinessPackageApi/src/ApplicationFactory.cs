using System;
using System.Configuration;
using System.Reflection;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// Defines a class factory for factories that create instances that
	/// implement the Package API.
	/// </summary>
	/// <remarks>The default behaviour of this class is to use the install implementation
	/// to create applications. To override this behaviour, add a custom configuration section
	/// named Garletor.Business.PackageApi.IApplicationFactory that has a type attribute or an element
	/// of the same name.
	/// <code language="xml">
	/// <configSections>
	///    <section name="Garletor.Business.PackageApi.IApplicationFactory" type="System.Configuration.SingleTagSectionHandler" />
	/// </configSections>
	/// <Garletor.Business.PackageApi.IApplicationFactory type="myAssemblyQualifiedType" />
	/// </code>
	/// </remarks>
	public sealed class ApplicationFactory
	{
		// The default implementation matches the installed implementation
		/// <summary>
		/// The default configuration section name containing the factory
		/// </summary>
		public const string DEFAULT_CONFIGURATION_SECTION_NAME = "Garletor.Business.PackageApi.IApplicationFactory";
		/// <summary>
		/// The default assembly name containing the default factory implementation
		/// </summary>
		public const string DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME = "Garletor.Business.PackageApi.Implementation";
		/// <summary>
		/// The default implementation of the factory
		/// </summary>
		public const string DEFAULT_IMPLEMENTATION_FACTORY_TYPENAME = "Garletor.Business.PackageApi.Implementation.Factory";

		/// <summary>
		/// Holds the resolved factory for the life of the process; once set it is never replaced or
		/// reloaded.
		/// </summary>
		private static IApplicationFactory _lazyFactory;

		private ApplicationFactory()
		{
		}

		/// <summary>
		/// Create an implementation of the Package API
		/// </summary>
		/// <returns>An application object that represents the Package API implementation.</returns>
		/// <see cref="IApplication">The application interface</see>
		public static IApplication CreateApplication()
		{
			// Each call asks the cached factory for a fresh application object.
			return Factory.CreateApplication();
		}
		
		/// <summary>
		/// Property containing a factory instance that can be
		/// used to create a new instance of a Package Api implementation.
		/// </summary>
		public static IApplicationFactory Factory
		{
			get
			{	//lazy loading of configuration
				if (null == _lazyFactory)
				{
					// Locking on the type object means any other code locking the same type shares
					// this lock.
					lock (typeof(ApplicationFactory))
					{
						// Second check under the lock so two threads racing past the first check
						// still load the factory once.
						if (null == _lazyFactory)
						{
							// load default factory from configuration section for potential override
							object factoryConfig = ConfigurationSettings.GetConfig(DEFAULT_CONFIGURATION_SECTION_NAME);
							_lazyFactory = factoryConfig as IApplicationFactory;
							System.Collections.IDictionary factorySettings = factoryConfig as System.Collections.IDictionary;
							if (null == _lazyFactory && null != factorySettings && null != (factorySettings["type"] as string))
							{
								_lazyFactory = Activator.CreateInstance(Type.GetType((string)factorySettings["type"], true)) as IApplicationFactory;
							}

							// check installed type but only when type could not be loaded from somewhere else
							if (null == _lazyFactory)
							{
								// we know for sure that the installed factory exists so load it dynamically
								// do not reference it directly - missing reference for PublicAPI dll when compiling InternalAPI solution birng produces a compile error!
								Assembly DefaultFactoryAssembly;
								// Loaded by name at run time, so the build does not need a
								// reference to the implementation assembly.
								try
								{
									DefaultFactoryAssembly = Assembly.Load(DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME);
								}
								catch(Exception exc)
								{
									throw new Exception(
										string.Format(
										"Failed to instantiate default Package API implementation '{0}' in assembly '{1}'. {2}", 
										DEFAULT_IMPLEMENTATION_FACTORY_TYPENAME, 
										DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME,
										exc.Message),
										exc);
								}

								// just checking
								if (null == DefaultFactoryAssembly)
								{
									throw new Exception(
										string.Format(
										"Failed to load assembly '{0}' with default Package API implementation.", 
										DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME
										));
								}

								string typeName = DEFAULT_IMPLEMENTATION_FACTORY_TYPENAME;
								// The configured type name wins; the interface scan below runs
								// only when that name is absent from the assembly.
								if(null == DefaultFactoryAssembly.GetType(typeName, false))
								{
									//type was not found
									//look for some IApplicationFactory implementation
									//we might be dealing with a product that combines multiple Package API implementations in same assembly
									//such as Studio which contains Studio and generic implementation
									foreach (Type factoryImplementation in DefaultFactoryAssembly.GetTypes())
									{
										// Takes the first type in GetTypes order that implements
										// the interface, so with several candidates the choice
										// depends on that order.
										if (null != factoryImplementation.GetInterface(typeof(IApplicationFactory).FullName))
										{
											typeName = factoryImplementation.FullName;
											break;
										}
									}
								}
									

								// A failure past this point throws without caching anything, so
								// the next access repeats the whole load.
								object defaultFactory;
								try
								{
									// CreateInstance needs a public parameterless constructor; if
									// the scan found nothing, typeName is still the default name
									// and this returns null.
									defaultFactory = DefaultFactoryAssembly.CreateInstance(typeName);

								}
								catch(Exception exc)
								{
									throw new Exception(
										string.Format(
										"Failed to instantiate default Package API implementation '{0}' in assembly '{1}'. {2}", 
										typeName, 
										DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME,
										exc.Message),
										exc);
								}
								

								if (null == defaultFactory)
								{
									throw new Exception(
										string.Format(
										"Failed to instantiate default Package API implementation '{0}' in assembly '{1}'. Assembly was loaded but CreateInstance for the type returns null.", 
										typeName, 
										DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME
										));
								}

								//just checking again...
								_lazyFactory = defaultFactory as IApplicationFactory;

								// Reached when the created object does not implement
								// IApplicationFactory; _lazyFactory stays null, so the load is
								// retried on the next access.
								if (null == _lazyFactory)
								{
									throw new Exception(
										string.Format(
										"Failed to instantiate default Package API implementation '{0}' in assembly '{1}'. The factory does not implement the mandatory interface {2}", 
										typeName, 
										DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME,
										typeof(IApplicationFactory).FullName
										));
								}
							}
						}
					}
				}
					

				// Once set, later reads skip the lock entirely and return the cached instance.
				return _lazyFactory;
			}
		}
	}
}
