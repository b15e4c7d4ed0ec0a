/*
 * Describes a cancelable progress task that adds bilingual files. It reports the added file names,
 * failed files as string pairs, and an error text.
 */
using System.Collections;
using System.Collections.Generic;

using Garletor.Core.Globalization;

using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;

using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.NewProjectWizard.helpers
{
    public interface IBilingualFileAdder : Desktop.Studio.NewProjectWizard.dialogs.ShowProgress.ICancelableProgressTask
    {
        ICollection<string> AddedFiles { get; }
        ICollection<KeyValuePair<string, string>> BadFiles { get; }
        string Error { get; }
    }
}
