// Stand-in for Syncfusion's grid, a commercial library: written from what GDBGHiddenForm calls, on DataGridView.
namespace Syncfusion.Windows.Forms.Grid
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	public enum GridShowCurrentCellBorder { GrayWhenLostFocus }

	public enum GridSortBehavior { DoubleClick }

	public delegate void GridQueryCellInfoEventHandler(object sender, GridQueryCellInfoEventArgs e);

	public class GridStyle
	{
		public string Text, CellTipText;
		public Color BackColor;
		public bool AutoSize, WrapText;
	}

	public class GridHierarchyLevel
	{
		internal string RelationName;
		public readonly GridStyle RowStyle = new GridStyle();
		public bool ShowHeaders = true;
	}

	public class GridBinder
	{
		internal List<GridHierarchyLevel> Levels = new List<GridHierarchyLevel> { new GridHierarchyLevel() };
		public bool EnableAddNew = true, EnableEdit = true;
		public GridHierarchyLevel RootHierarchyLevel { get { return this.Levels[0]; } }

		public GridHierarchyLevel AddRelation(string relationName)
		{
			this.Levels.Add(new GridHierarchyLevel { RelationName = relationName });
			return this.Levels[this.Levels.Count - 1];
		}
	}

	/// <summary>
	/// A cell, counted from the header row 0 and header column 0.
	/// </summary>
	public class GridQueryCellInfoEventArgs : EventArgs
	{
		public int RowIndex, ColIndex;
		public GridStyle Style;
	}

	public class GridDataBoundGridModel
	{
		public event GridQueryCellInfoEventHandler QueryCellInfo;

		internal GridStyle QueryCell(int rowIndex, int colIndex, string text)
		{
			GridQueryCellInfoEventArgs e = new GridQueryCellInfoEventArgs { RowIndex = rowIndex, ColIndex = colIndex, Style = new GridStyle { Text = text } };
			this.QueryCellInfo?.Invoke(this, e);
			return e.Style;
		}
	}

	/// <summary>
	/// Shows the rows of a DataSet's table, each followed by its child rows, level after level.
	/// </summary>
	public class GridDataBoundGrid : DataGridView
	{
		private ToolTip toolTip = new ToolTip { ShowAlways = true };
		private string mouseCell;

		public new object DataSource;
		public new string DataMember;
		public readonly GridBinder Binder = new GridBinder();
		public readonly GridDataBoundGridModel Model = new GridDataBoundGridModel();
		public readonly GridStyle TableStyle = new GridStyle();
		/// <summary>
		/// The Syncfusion grid applies these settings to its layout, sorting and updating; this
		/// stub stores them all but reads only IndentHierarchies and AllowDragSelectedCols.
		/// </summary>
		public bool IndentHierarchies, AllowDragSelectedCols, OptimizeInsertRemoveCells, SmartSizeBox, UseListChangedEvent;
		public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior;
		public GridSortBehavior SortBehavior;

		/// <summary>
		/// The colour around the cells.
		/// </summary>
		public new Color BackColor
		{
			get { return this.BackgroundColor; }
			set { this.BackgroundColor = value; }
		}

		/// <summary>
		/// Fills the grid when it is first shown, once the form has set it up.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.AllowUserToOrderColumns = this.AllowDragSelectedCols;
			this.ColumnHeadersVisible = this.Binder.RootHierarchyLevel.ShowHeaders;
			this.DefaultCellStyle.BackColor = this.BackgroundColor;
			this.DefaultCellStyle.WrapMode = this.TableStyle.WrapText ? DataGridViewTriState.True : DataGridViewTriState.False;
			this.AddRows(((DataSet)this.DataSource).Tables[this.DataMember].Select(), 0);
			this.AllowUserToAddRows = this.Binder.EnableAddNew;
			this.ReadOnly = !this.Binder.EnableEdit;
			if (this.TableStyle.AutoSize)
				this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
		}

		private void AddRows(DataRow[] rows, int depth)
		{
			int indent = this.IndentHierarchies ? depth : 0;
			foreach (DataRow row in rows)
			{
				for (int c = this.ColumnCount; c < indent + row.ItemArray.Length; c++)
					this.Columns.Add("", row.Table.Columns[c - indent].ColumnName);
				DataGridViewRow gridRow = this.Rows[this.Rows.Add()];
				for (int c = 0; c < row.ItemArray.Length; c++)
				{
					gridRow.Cells[indent + c].Value = row[c];
					gridRow.Cells[indent + c].Style.BackColor = this.Binder.Levels[depth].RowStyle.BackColor;
				}
				if (depth + 1 < this.Binder.Levels.Count)
					this.AddRows(row.GetChildRows(this.Binder.Levels[depth + 1].RelationName), depth + 1);
			}
		}

		/// <summary>
		/// Asks for the style of the cell that the mouse enters, headers too, and shows its tip.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			HitTestInfo hit = this.HitTest(e.X, e.Y);
			if (hit.ToString() == this.mouseCell)
				return;
			this.mouseCell = hit.ToString();
			string text = hit.ColumnIndex < 0 ? "" : hit.RowIndex < 0 ? this.Columns[hit.ColumnIndex].HeaderText : Convert.ToString(this[hit.ColumnIndex, hit.RowIndex].Value);
			this.toolTip.Hide(this);
			// The Syncfusion grid raises QueryCellInfo for each cell it draws and applies the
			// whole returned style; this stub raises it only when the mouse enters a new cell, and
			// uses only CellTipText.
			this.toolTip.SetToolTip(this, hit.Type == DataGridViewHitTestType.None ? null : this.Model.QueryCell(hit.RowIndex + 1, hit.ColumnIndex + 1, text).CellTipText);
		}
	}
}
