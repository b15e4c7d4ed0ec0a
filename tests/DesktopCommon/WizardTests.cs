using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Xunit;

namespace Garletor.Tests.DesktopCommon
{
	public class WizardTests
	{
		private class Page : WizardInteriorPage
		{
			public bool AllowNext = true;
			public readonly List<string> Calls;

			public Page(Wizard w, List<string> calls, string title) : base(w)
			{
				Calls = calls;
				Title = title;
			}

			public override void Init(bool back) { Calls.Add(Title + (back ? ".InitBack" : ".Init")); }
			public override bool ValidateNext() { return AllowNext; }
			public override void Next() { Calls.Add(Title + ".Next"); }
			public override void Back() { Calls.Add(Title + ".Back"); }
			public override bool CanFinish() { return NextPage == null; }
		}

		[Fact]
		public void PagesFollowNextPageAndBackReturnsWhereItCameFrom()
		{
			List<string> calls = new List<string>();
			using (Wizard wizard = new Wizard())
			{
				Page a = new Page(wizard, calls, "A"), b = new Page(wizard, calls, "B"), c = new Page(wizard, calls, "C");
				wizard.StartPage = a;
				a.NextPage = b;
				b.NextPage = c;
				List<WizardPage> left = new List<WizardPage>();
				wizard.Next += delegate(WizardPage p) { left.Add(p); };
				wizard.Show();

				Assert.Same(a, wizard.CurrentPage);
				// The start page has nowhere to go back to.
				Assert.False(wizard.GoBack());

				b.AllowNext = false;
				// A allows Next, so the wizard moves to B. B's ValidateNext then refuses, so it
				// stays on B and B.Next is not called.
				Assert.True(wizard.GoNext());
				Assert.False(wizard.GoNext());
				Assert.Same(b, wizard.CurrentPage);

				b.AllowNext = true;
				Assert.True(wizard.GoNext());
				Assert.Same(c, wizard.CurrentPage);
				Assert.False(c.HasNextPage);
				// On the last page GoNext does nothing and returns false.
				Assert.False(wizard.GoNext());
				// Next fires with the page being left, once for each step that succeeded.
				Assert.Equal(new WizardPage[] { a, b }, left.ToArray());

				Assert.True(wizard.GoBack());
				Assert.True(wizard.GoBack());
				Assert.Same(a, wizard.CurrentPage);
				// Going back calls Back on the page being left and Init(true) on the page returned
				// to. C never gets Next.
				Assert.Equal(new[] { "A.Init", "A.Next", "B.Init", "B.Next", "C.Init", "C.Back", "B.InitBack", "B.Back", "A.InitBack" }, calls.ToArray());

				// A has a NextPage, so it cannot finish. Two steps forward reach C, which finishes
				// with OK and hides the wizard.
				Assert.False(wizard.DoFinish());
				wizard.GoNext();
				wizard.GoNext();
				Assert.True(wizard.DoFinish());
				Assert.Equal(DialogResult.OK, wizard.DialogResult);
				Assert.False(wizard.Visible);
			}
		}
	}
}
