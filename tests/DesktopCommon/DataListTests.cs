using System.Data;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Xunit;

namespace Garletor.Tests.DesktopCommon
{
	public class DataListTests
	{
		private static DataTable Fields()
		{
			// The shape of the project and filter settings grid: grouped by IsAttributeField.
			DataTable t = new DataTable();
			t.Columns.Add("Name", typeof(string));
			t.Columns.Add("IsAttributeField", typeof(bool));
			t.Columns.Add("ProjectValue", typeof(string));
			t.Rows.Add("Client", true, "A");
			t.Rows.Add("Author", false, "B");
			t.Rows.Add("Domain", true, null);
			t.Rows.Add("Comment", false, "C");
			return t;
		}

		private static DataList Create(DataTable t, out DataListColumn name, out DataListColumn type)
		{
			DataList list = new DataList();
			name = new DataListColumn("Name", "Name", 10, 100, false);
			type = new DataListColumn("Type", "IsAttributeField", 10, 100, false);
			// Only the Project column is made with true as the last argument, and only it opens
			// for editing further down.
			list.Columns.AddRange(new[] { name, type, new DataListColumn("Project", "ProjectValue", 10, 100, true) });
			list.DataSource = t;
			return list;
		}

		[Fact]
		public void GroupsOrderRowsAndCollapsedGroupsHideThem()
		{
			DataListColumn name, type;
			using (DataList list = Create(Fields(), out name, out type))
			{
				list.SortColumn = name;
				list.GroupColumn = type;

				// The bool column gives two groups with false first. Inside each group the rows
				// are in Name order because SortColumn is Name.
				Assert.Equal(2, list.Groups.Length);
				Assert.Equal(false, list.Groups[0].Value);
				Assert.Equal(new[] { "Author", "Comment" }, Names(list.Groups[0].Rows));
				Assert.Equal(new[] { "Client", "Domain" }, Names(list.Groups[1].Rows));
				// Groups start collapsed: nothing is shown until they are expanded.
				Assert.Equal(0, list.Rows.VisibleCount);
				// A row that is not shown has ViewIndex -1.
				Assert.Equal(-1, list.Rows[0].ViewIndex);

				list.ExpandAllGroups();
				Assert.Equal(4, list.Rows.VisibleCount);
				Assert.Equal(new[] { "Author", "Comment", "Client", "Domain" }, Names(list.Rows));

				list.SelectRow(list.Groups[1].Rows[0]);
				list.Groups[1].Collapse();
				Assert.Equal(2, list.Rows.VisibleCount);
				// A row hidden by collapsing its group is no longer selected.
				Assert.Equal(0, list.SelectedRows.Count);
				// Comment, the second row of the still expanded false group, is the second visible
				// row, so its ViewIndex is 1.
				Assert.Equal(1, list.Groups[0].Rows[1].ViewIndex);
			}
		}

		[Fact]
		public void SortTurnsOverOnTheSameColumnAndKeepsSourceOrderForTies()
		{
			DataListColumn name, type;
			using (DataList list = Create(Fields(), out name, out type))
			{
				list.Sort(name);
				Assert.Equal(new[] { "Author", "Client", "Comment", "Domain" }, Names(list.Rows));
				// A second Sort on the same column turns the order to descending.
				list.Sort(name);
				Assert.Equal(SortOrder.Descending, list.SortOrder);
				Assert.Equal(new[] { "Domain", "Comment", "Client", "Author" }, Names(list.Rows));

				// Sorting by a new column starts ascending, with false before true. Ties keep
				// source order: Author before Comment and Client before Domain, as in Fields().
				list.Sort(type);
				Assert.Equal(new[] { "Author", "Comment", "Client", "Domain" }, Names(list.Rows));
			}
		}

		[Fact]
		public void SelectionSurvivesReloadAndEditedValueIsStored()
		{
			DataTable t = Fields();
			DataListColumn name, type;
			using (DataList list = Create(t, out name, out type))
			{
				int changes = 0;
				list.SelectedRowsChanged += delegate { changes++; };
				list.SelectRow(2);
				Assert.Equal(1, changes);
				// The selected object is the DataRow instance itself, not a copy.
				Assert.Same(t.Rows[2], list.GetSelectedObject());

				// After Reload the selection still points to the same DataRow.
				list.Reload();
				Assert.Same(t.Rows[2], list.GetSelectedObject());

				DataListColumn project = list.Columns[2];
				Assert.True(list.BeginEdit(list.Rows[2], project));
				Assert.True(list.IsEditing);
				// The editor that BeginEdit opens is the last control added to the body.
				TextBox editor = (TextBox)list.Body.Controls[list.Body.Controls.Count - 1];
				editor.Text = "D";
				Assert.True(list.FinishEditing());
				Assert.Equal("D", t.Rows[2]["ProjectValue"]);
				// The default parser stores an empty text as no value.
				list.BeginEdit(list.Rows[2], project);
				((TextBox)list.Body.Controls[list.Body.Controls.Count - 1]).Text = "";
				list.FinishEditing();
				Assert.True(t.Rows[2].IsNull("ProjectValue"));
				// A column that is not editable does not open.
				Assert.False(list.BeginEdit(list.Rows[2], name));
			}
		}

		[Fact]
		public void LayoutComboFollowsLayoutsGivenAfterItAndChoosesOne()
		{
			DataTable t = Fields();
			DataListColumn name, type;
			using (DataList list = Create(t, out name, out type))
			using (ComboBox box = list.GetUIStateCollectionComboBox())
			{
				// The Files view takes the combo before the file list adds its layouts.
				DataList.UIStateCollection states = new DataList.UIStateCollection();
				states.Add(new DataList.UIState("All", new[] { name, type, list.Columns[2] }, name, null));
				states.Add(new DataList.UIState("Names", new[] { name }, name, null));
				list.SetUIStateCollection(states);
				states.SetActiveState(list, "All", false);
				// The combo lists the states even though they were set after the combo was made.
				Assert.Equal(new object[] { "All", "Names" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<object>(box.Items)));
				Assert.Equal("All", box.SelectedItem);

				box.SelectedItem = "Names";
				Assert.Equal("Names", list.GetUIStateCollection().ActiveState);
				// Choosing a state in the combo makes it active and applies its columns, which
				// leaves only Name.
				Assert.Same(name, Assert.Single(list.Columns));
			}
		}

		[Fact]
		public void DataSourceSetWhileLoadingEndsLoading()
		{
			// The verification plug-ins dialog starts loading and then only sets the loaded list.
			using (DataList list = new DataList())
			{
				list.StartLoading();
				list.DataSource = Fields();
				// Setting DataSource ends loading by itself, with no separate call.
				Assert.False(list.IsLoading);
			}
		}

		private static string[] Names(System.Collections.IEnumerable rows)
		{
			System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
			foreach (DataListRow r in rows)
				names.Add((string)r.DataObject["Name"]);
			return names.ToArray();
		}
	}
}
