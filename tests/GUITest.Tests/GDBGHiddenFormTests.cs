/*
 * These tests build GDBGHiddenForm, optionally turn its root headers on, show it, and check the
 * grid's rows, indenting, colours, read-only state and tips. Show points the working directory at
 * the test output folder first, so any relative path the form opens resolves there.
 */
namespace GUITest.Tests
{
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;

	using Syncfusion.Windows.Forms.Grid;
	using Xunit;

	/// <summary>
	/// Shows GDBGHiddenForm with the shipped data, as the program does.
	/// </summary>
	public class GDBGHiddenFormTests
	{
		private static GridDataBoundGrid Show(bool showHeaders)
		{
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			GDBGHiddenForm form = new GDBGHiddenForm();
			GridDataBoundGrid grid = (GridDataBoundGrid)form.Controls[0];
			// The |= can only switch headers on: passing false keeps whatever the form set, which
			// the second test expects to be hidden.
			grid.Binder.RootHierarchyLevel.ShowHeaders |= showHeaders;
			form.Show();
			return grid;
		}

		[Fact]
		public void OpensWithEachRowFollowedByItsChildRows()
		{
			GridDataBoundGrid grid = Show(false);
			string[] rows = grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(" ", row.Cells.Cast<DataGridViewCell>().Where(c => c.Value != null).Select(c => c.Value))).ToArray();
			Assert.Equal(new[] { "1 Finance", "10 1 Ledger", "100 10 Balance", "100 10 Alice", "11 1 Payroll", "100 11 Balance", "100 11 Bob", "2 Sales", "20 2 Orders", "200 20 Backlog", "200 20 Carol" }, rows);
		}

		[Fact]
		public void ShowsEachLevelIndentedInItsColourWithoutHeadersReadOnly()
		{
			GridDataBoundGrid grid = Show(false);
			Color[] colours = { Color.LightGray, Color.LightCyan, Color.LightSteelBlue, Color.LightSeaGreen };
			// Each entry is a row's depth: with indenting it is also the column of that row's
			// first value and the index of its colour; for example, "10 1 Ledger" at depth 1
			// starts in column 1.
			int[] levels = { 0, 1, 2, 3, 1, 2, 3, 0, 1, 2, 3 };
			Assert.Equal(levels.Length, grid.Rows.Count);
			for (int r = 0; r < levels.Length; r++)
			{
				DataGridViewCell first = grid.Rows[r].Cells.Cast<DataGridViewCell>().First(c => c.Value != null);
				Assert.Equal(levels[r], first.ColumnIndex);
				Assert.Equal(colours[levels[r]], first.Style.BackColor);
			}
			Assert.False(grid.ColumnHeadersVisible);
			grid.CurrentCell = grid[1, 0];
			// BeginEdit returns false here because the form turns editing off, which makes the
			// grid read-only.
			Assert.False(grid.BeginEdit(false));
		}

		[Fact]
		public void GivesADataCellItsTextAsTipAndAHeaderCellNone()
		{
			GridDataBoundGrid grid = Show(true);
			BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
			ToolTip toolTip = (ToolTip)typeof(GridDataBoundGrid).GetField("toolTip", own).GetValue(grid);
			Func<int, int, string> enter = (column, row) =>
			{
				Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
				// OnMouseMove is protected, so it is called through reflection, with a point 2
				// pixels inside the cell's top-left corner.
				typeof(Control).GetMethod("OnMouseMove", own).Invoke(grid, new object[] { new MouseEventArgs(0, 0, cell.X + 2, cell.Y + 2, 0) });
				return toolTip.GetToolTip(grid);
			};
			// Column 3 of row 1 holds "Ledger", since that row is indented by one column; row -1
			// is the header of column 3, which Show(true) makes visible.
			Assert.Equal("Ledger", enter(3, 1));
			Assert.Equal("", enter(3, -1));
		}
	}
}
