using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Xunit;

namespace Garletor.Tests.DesktopCommon
{
	public class PropertyPageContainerTests
	{
		/// <summary>
		/// Records Validate and Save calls in a shared log. RefreshData keeps the data it was
		/// given, so tests can see what each page was shown.
		/// </summary>
		private class Page : PropertyPage
		{
			public bool Valid = true;
			public readonly List<string> Log;
			public object Shown;

			public Page(string name, List<string> log)
			{
				PageName = name;
				Log = log;
			}

			public override void RefreshData() { Shown = Data; }
			public override bool OnValidateInput() { Log.Add(PageName + ".Validate"); return Valid; }
			public override void OnSave() { Log.Add(PageName + ".Save"); }
		}

		[Fact]
		public void ValidationStopsAtTheFirstRefusingPageWhichIsSelected()
		{
			List<string> log = new List<string>();
			using (PropertyPageContainer container = new PropertyPageContainer())
			{
				container.Data = "file";
				Page general = new Page("General", log), details = new Page("Details", log), other = new Page("Other", log);
				container.Add(general);
				container.Add(details);
				container.Add(other);
				// A page added later shows the container's data too.
				Assert.Equal("file", other.Shown);

				details.Valid = false;
				// Validation runs in page order and stops at Details, so Other is never asked. The
				// refusing page becomes the selected one.
				Assert.False(container.ValidateInput());
				Assert.Same(details, container.SelectedPropertyPage);
				Assert.Equal(new[] { "General.Validate", "Details.Validate" }, log.ToArray());

				log.Clear();
				details.Valid = true;
				Assert.True(container.ValidateInput());
				// Only the page whose tab was shown (Details, selected above) has loaded, and only it saves.
				using (Form form = new Form())
				{
					form.Controls.Add(container);
					form.Show();
					container.Save();
					// The container is removed before the form is disposed, since disposing a form
					// disposes its child controls; this leaves the container to the outer using
					// block.
					form.Controls.Remove(container);
				}
				Assert.Equal(new[] { "General.Validate", "Details.Validate", "Other.Validate", "Details.Save" }, log.ToArray());

				container.Data = null;
				// Setting Data refreshes every page, and a null value is passed on as well.
				Assert.Null(general.Shown);
			}
		}

		[Fact]
		public void ARefusedOkKeepsTheModalDialogOpen()
		{
			// As the options dialog does: OK with a refusing page sets DialogResult back to None.
			using (Form form = new Form())
			{
				PropertyPageContainer container = new PropertyPageContainer();
				ButtonPanel panel = new ButtonPanel();
				form.Controls.Add(container);
				form.Controls.Add(panel);
				Page page = new Page("General", new List<string>());
				page.Valid = false;
				container.Add(page);
				// The handler runs before OK closes the dialog, so putting DialogResult back to
				// None cancels that close.
				panel.ButtonClicked += delegate(Button sender, Buttons button)
				{
					if (button == Buttons.OK && !container.ValidateInput())
						form.DialogResult = DialogResult.None;
				};
				int closed = 0;
				bool closedOnRefusal = true;
				form.FormClosed += delegate { closed++; };
				// Both clicks run inside ShowDialog. The first is refused and must not close the
				// form; the second closes it with OK.
				form.Shown += delegate
				{
					panel.PerformClick(Buttons.OK);
					closedOnRefusal = closed > 0;
					page.Valid = true;
					panel.PerformClick(Buttons.OK);
				};
				Assert.Equal(DialogResult.OK, form.ShowDialog());
				Assert.False(closedOnRefusal);
				// FormClosed fires exactly once, from the second click.
				Assert.Equal(1, closed);
			}
		}

		[Fact]
		public void AThrowingOkHandlerKeepsTheModalDialogOpen()
		{
			// As Project settings does with a name that another project has: the exception is reported, and OK works again.
			using (Form form = new Form())
			{
				ButtonPanel panel = new ButtonPanel();
				form.Controls.Add(panel);
				string refusal = "taken";
				// The handler throws until refusal is cleared.
				panel.ButtonClicked += delegate(Button sender, Buttons button) { if (refusal != null) throw new InvalidOperationException(refusal); };
				List<string> reported = new List<string>();
				ThreadExceptionEventHandler report = delegate(object sender, ThreadExceptionEventArgs e) { reported.Add(e.Exception.Message); };
				form.Shown += delegate
				{
					panel.PerformClick(Buttons.OK);
					refusal = null;
					panel.PerformClick(Buttons.OK);
				};
				// The exception does not leave PerformClick. It is reported through
				// Application.ThreadException, and the Shown handler goes on to the second click.
				// The handler is detached in finally so it does not stay on the static event.
				Application.ThreadException += report;
				try { Assert.Equal(DialogResult.OK, form.ShowDialog()); }
				finally { Application.ThreadException -= report; }
				Assert.Equal(new[] { "taken" }, reported.ToArray());
			}
		}
	}
}
