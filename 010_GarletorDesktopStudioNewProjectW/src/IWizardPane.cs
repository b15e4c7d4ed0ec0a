/*
 * Declares the pane contract that exposes summary items as an untyped collection.
 */
using System.Collections;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
    internal interface IWizardPane
    {
        ICollection summaryItems { get; }
    }
}
