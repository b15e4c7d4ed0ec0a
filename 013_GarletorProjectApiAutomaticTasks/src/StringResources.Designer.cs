using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Garletor.ProjectApi.AutomaticTasks.STagVerification
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), CompilerGenerated, DebuggerNonUserCode]
    internal class StringResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal StringResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Garletor.ProjectApi.AutomaticTasks.STagVerification.StringResources", typeof(StringResources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AutomaticTaskDisplayName
        {
            get
            {
                return ResourceManager.GetString("AutomaticTaskDisplayName", resourceCulture);
            }
        }
        internal static string STagVerificationReport_CreatedAt
        {
            get
            {
                return ResourceManager.GetString("STagVerificationReport_CreatedAt", resourceCulture);
            }
        }
        internal static string STagVerificationReport_Customer
        {
            get
            {
                return ResourceManager.GetString("STagVerificationReport_Customer", resourceCulture);
            }
        }
        internal static string STagVerificationReport_DueDate
        {
            get
            {
                return ResourceManager.GetString("STagVerificationReport_DueDate", resourceCulture);
            }
        }
        internal static string STagVerificationReport_FileDetails
        {
            get
            {
                return ResourceManager.GetString("STagVerificationReport_FileDetails", resourceCulture);
            }
        }
        internal static string STagVerificationReport_Files
        {
            get
            {
                return ResourceManager.GetString("STagVerificationReport_Files", resourceCulture);
            }
        }
        internal static string STagVerificationReport_Project
        {
            get
            {
                return ResourceManager.GetString("STagVerificationReport_Project", resourceCulture);
            }
        }
        internal static string STagVerificationReport_Statistics
        {
            get
            {
                return ResourceManager.GetString("STagVerificationReport_Statistics", resourceCulture);
            }
        }
        internal static string STagVerificationReport_Summary
        {
            get
            {
                return ResourceManager.GetString("STagVerificationReport_Summary", resourceCulture);
            }
        }
        internal static string STagVerificationReport_Title
        {
            get
            {
                return ResourceManager.GetString("STagVerificationReport_Title", resourceCulture);
            }
        }
        internal static string STagVerificationTask_ErrorsAndWarnings
        {
            get
            {
                return ResourceManager.GetString("STagVerificationTask_ErrorsAndWarnings", resourceCulture);
            }
        }
        internal static string STagVerificationTask_ErrorsAndWarningsButNoReportCreated
        {
            get
            {
                return ResourceManager.GetString("STagVerificationTask_ErrorsAndWarningsButNoReportCreated", resourceCulture);
            }
        }
        internal static string STagVerificationTask_OK
        {
            get
            {
                return ResourceManager.GetString("STagVerificationTask_OK", resourceCulture);
            }
        }
        internal static string STagVerificationTask_Warnings
        {
            get
            {
                return ResourceManager.GetString("STagVerificationTask_Warnings", resourceCulture);
            }
        }
        internal static string VerificationReport_Errors
        {
            get
            {
                return ResourceManager.GetString("VerificationReport_Errors", resourceCulture);
            }
        }
        internal static string VerificationReport_Total
        {
            get
            {
                return ResourceManager.GetString("VerificationReport_Total", resourceCulture);
            }
        }
        internal static string VerificationReport_Warnings
        {
            get
            {
                return ResourceManager.GetString("VerificationReport_Warnings", resourceCulture);
            }
        }
    }
}
