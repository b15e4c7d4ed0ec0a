using System;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Complex task templates of the Studio's project template
	/// </summary>
	public static class ComplexTaskTemplates
	{
		public const string UPDATETM = "UpdateTM";
		public const string FINALIZE = "Finalize";
		public const string DELIVERPROJECT = "DeliverProject";

		/// <summary>
		/// Get the task template for the specified name
		/// </summary>
		/// <param name="workflow">The workflow</param>
		/// <param name="name">Name</param>
		/// <returns>The task template</returns>
		public static IComplexTaskTemplate GetComplexTaskTemplate(IWorkflow workflow, string name)
		{
			// Returns null from the cast when the template exists but is not complex, which is
			// treated the same as not found.
			IComplexTaskTemplate taskTemplate = workflow.GetTaskTemplate(name) as IComplexTaskTemplate;
			if (taskTemplate == null)
			{
				// Missing templates raise an exception rather than returning null, so callers can
				// use the result directly.
				throw new ApplicationException(string.Format(StringResources.ComplexTaskTemplates_TemplateNotFound, name));
			}

			return taskTemplate;
		}
	}
}
