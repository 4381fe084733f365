// Stand-in for Infragistics.Win.UltraWinGrid (the commercial Infragistics grid, not to be had):
// UltraGrid as the WinForms DataGridView it acts as, with DisplayLayout.Bands[0].Columns over the
// DataGridView's columns, and the row/element types its callers use to find what was double-clicked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A DataGridView whose layout is reached through DisplayLayout, as the grid's callers do.</summary>
	public class UltraGrid : DataGridView, IAdjustableHost
	{
		private readonly UltraGridLayout layout;

		public UltraGrid()
		{
			layout = new UltraGridLayout(this);
		}

		public UltraGridLayout DisplayLayout { get { return layout; } }

		/// <summary>The grid's type name, as the callers compare it.</summary>
		public override string ToString() { return GetType().FullName; }

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			layout.UIElement.LastElementEntered = ElementFromPoint(e.X, e.Y);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			layout.UIElement.LastElementEntered = null;
		}

		/// <summary>The innermost element at a client point: a cell (inside its row), a row header (the row), or the grid area (headers and the rest).</summary>
		internal UIElement ElementFromPoint(int x, int y)
		{
			HitTestInfo hit = HitTest(x, y);
			UltraGridUIElement gridElement = layout.UIElement;
			if (hit.RowIndex >= 0 && hit.RowIndex < Rows.Count)
			{
				RowUIElement rowElement = new RowUIElement(this, gridElement, new UltraGridRow(Rows[hit.RowIndex]));
				if (hit.Type == DataGridViewHitTestType.Cell) return new UIElement(this, rowElement, null);
				return rowElement;
			}
			return new UIElement(this, gridElement, null);
		}

		/// <summary>A column-header divider or row-header divider under the point (the places that resize), or null.</summary>
		UIElement IAdjustableHost.AdjustableElementFromPoint(Point point)
		{
			const int nGrip = 3;
			HitTestInfo hit = HitTest(point.X, point.Y);
			if (hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex >= 0)
			{
				Rectangle rc = GetColumnDisplayRectangle(hit.ColumnIndex, false);
				if (point.X >= rc.Right - nGrip || point.X <= rc.Left + nGrip) return new UIElement(this, layout.UIElement, Columns[hit.ColumnIndex]);
			}
			if (hit.Type == DataGridViewHitTestType.RowHeader && hit.RowIndex >= 0)
			{
				Rectangle rc = GetRowDisplayRectangle(hit.RowIndex, false);
				if (point.Y >= rc.Bottom - nGrip || point.Y <= rc.Top + nGrip) return new UIElement(this, layout.UIElement, Rows[hit.RowIndex]);
			}
			return null;
		}
	}

	/// <summary>The grid's layout: its bands (band 0 is the grid's own rows and columns) and its top element.</summary>
	public class UltraGridLayout
	{
		private readonly BandsCollection bands;
		private readonly UltraGridUIElement element;

		internal UltraGridLayout(UltraGrid grid)
		{
			bands = new BandsCollection(grid);
			element = new UltraGridUIElement(grid);
		}

		public BandsCollection Bands { get { return bands; } }
		public UltraGridUIElement UIElement { get { return element; } }
	}

	/// <summary>The grid control's top element; remembers the element the mouse was last over.</summary>
	public class UltraGridUIElement : UIElement
	{
		internal UltraGridUIElement(UltraGrid grid) : base(grid, null, grid) { }

		public UIElement LastElementEntered { get; internal set; }
	}

	/// <summary>The element of one row.</summary>
	public class RowUIElement : UIElement
	{
		internal RowUIElement(UltraGrid grid, UIElement parent, UltraGridRow row) : base(grid, parent, row) { }
	}

	/// <summary>A row of the grid.</summary>
	public class UltraGridRow
	{
		internal readonly DataGridViewRow row;
		internal UltraGridRow(DataGridViewRow row) { this.row = row; }
	}

	public class BandsCollection
	{
		private readonly UltraGridBand band0;

		internal BandsCollection(UltraGrid grid) { band0 = new UltraGridBand(grid); }

		/// <summary>Only band 0 exists: a DataGridView shows one level of rows.</summary>
		public UltraGridBand this[int index]
		{
			get
			{
				if (index != 0) throw new ArgumentOutOfRangeException("index");
				return band0;
			}
		}
	}

	public class UltraGridBand
	{
		private readonly ColumnsCollection columns;

		internal UltraGridBand(UltraGrid grid) { columns = new ColumnsCollection(grid); }

		public ColumnsCollection Columns { get { return columns; } }
	}

	/// <summary>The band's columns, over the DataGridView's columns (Key is the column's Name).</summary>
	public class ColumnsCollection : IEnumerable
	{
		private readonly UltraGrid grid;
		private readonly Dictionary<DataGridViewColumn, UltraGridColumn> dicColumns = new Dictionary<DataGridViewColumn, UltraGridColumn>();

		internal ColumnsCollection(UltraGrid grid) { this.grid = grid; }

		public int Count { get { return grid.Columns.Count; } }

		public UltraGridColumn this[int index] { get { return Wrap(grid.Columns[index]); } }

		public UltraGridColumn this[string key]
		{
			get
			{
				DataGridViewColumn col = grid.Columns[key];
				if (col == null) throw new ArgumentException("Key not found: " + key, "key");
				return Wrap(col);
			}
		}

		private UltraGridColumn Wrap(DataGridViewColumn col)
		{
			UltraGridColumn ugc;
			if (!dicColumns.TryGetValue(col, out ugc))
			{
				ugc = new UltraGridColumn(col);
				dicColumns[col] = ugc;
			}
			return ugc;
		}

		public IEnumerator GetEnumerator()
		{
			List<UltraGridColumn> lst = new List<UltraGridColumn>();
			foreach (DataGridViewColumn col in grid.Columns) lst.Add(Wrap(col));
			return lst.GetEnumerator();
		}
	}

	public class UltraGridColumn
	{
		private readonly DataGridViewColumn column;
		private readonly ColumnHeader header;
		private readonly RowLayoutColumnInfo rowLayoutColumnInfo;

		internal UltraGridColumn(DataGridViewColumn column)
		{
			this.column = column;
			header = new ColumnHeader(column);
			rowLayoutColumnInfo = new RowLayoutColumnInfo(column);
		}

		public string Key { get { return column.Name; } }
		public int Width { get { return column.Width; } set { column.Width = value; } }
		public bool Hidden { get { return !column.Visible; } set { column.Visible = !value; } }
		public ColumnHeader Header { get { return header; } }
		public RowLayoutColumnInfo RowLayoutColumnInfo { get { return rowLayoutColumnInfo; } }
	}

	public class ColumnHeader
	{
		private readonly DataGridViewColumn column;

		internal ColumnHeader(DataGridViewColumn column) { this.column = column; }

		public string Caption { get { return column.HeaderText; } set { column.HeaderText = value; } }

		/// <summary>The column's place among the shown columns.</summary>
		public int VisiblePosition
		{
			get { return column.DisplayIndex; }
			set
			{
				if (column.DataGridView == null) { column.DisplayIndex = value; return; }
				// Mono sorts columns of equal DisplayIndex in no set order, so a column given a taken
				// place may land beside it: lay out the order asked by moving each column past the last.
				List<DataGridViewColumn> lst = new List<DataGridViewColumn>();
				foreach (DataGridViewColumn col in column.DataGridView.Columns) if (col != column) lst.Add(col);
				lst.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
				lst.Insert(Math.Max(0, Math.Min(value, lst.Count)), column);
				foreach (DataGridViewColumn col in lst) col.DisplayIndex = lst.Count;
			}
		}
	}

	/// <summary>A column's size in the row layout; a preferred width above 0 is the column's width.</summary>
	public class RowLayoutColumnInfo
	{
		private readonly DataGridViewColumn column;
		private Size szPreferred = Size.Empty;

		internal RowLayoutColumnInfo(DataGridViewColumn column) { this.column = column; }

		public Size PreferredCellSize
		{
			get { return szPreferred; }
			set
			{
				szPreferred = value;
				if (value.Width > 0) column.Width = value.Width;
			}
		}
	}
}
