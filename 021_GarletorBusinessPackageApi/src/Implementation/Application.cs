/*
 * Gives callers the entry point for packages. Creating and opening both run the license check on
 * the shared RunStatus first, then pass this application to the Factory given at construction.
 * Parameter get and set calls go unchanged to that same RunStatus.
 */
using System;

namespace Garletor.Business.PackageApi.Implementation
{
   public class Application : IApplication, IRunStatus
   {
      Factory _factory;
      RunStatus _runStatus = new RunStatus();

      internal Application(Factory factory)
      {
         _factory = factory;
      }

	  /// <summary>
	  ///  Creates a New Empty Package Object
	  /// </summary>
	  /// <returns>Empty Package Object</returns>
      public IPackage CreatePackage()
      {
         _runStatus.CheckLicense();

         return Factory.CreatePackage(this);
      }
	  public IPackage OpenPackage(string filename)
	  {
		  _runStatus.CheckLicense();

		  return Factory.CreatePackage(this, filename);
	  }


      /// <summary>
      /// Both create paths get their factory through this property, so they use the one passed to
      /// the constructor.
      /// </summary>
      internal Factory Factory
      {
         get { return _factory; }
      }


      public void GetParameters(out int val1, out int val2, out int val3, out int val4)
      {
         _runStatus.GetParameters(out val1, out val2, out val3, out val4);
      }
      public void SetParameters(int val1, int val2, int val3, int val4)
      {
         _runStatus.SetParameters(val1, val2, val3, val4);
      }
   }
}
