using System.Globalization;
using System.Resources;

namespace Garletor.ProjectApi.AutomaticTasks.DeliverProject
{
    /// <summary>The task's texts, from StringResources.resx.</summary>
    internal class StringResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Garletor.ProjectApi.AutomaticTasks.DeliverProject.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string DeliverProjectTask_MissingParameter
        {
            get { return ResourceManager.GetString("DeliverProjectTask_MissingParameter", resourceCulture); }
        }

        internal static string TaskCancelled
        {
            get { return ResourceManager.GetString("TaskCancelled", resourceCulture); }
        }
    }
}
