using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Galvirel.Collections;

namespace Galvirel.Controls
{
	/// <summary>
	/// Edits a DescribedStringCollection of settings as a two-column grid: each item's Name is its
	/// label; its key is the item's Value when NameByValue is set, else its Name. Values holds the
	/// edited values by key.
	/// </summary>
	public class DescribedStringCollectionControl : UserControl
	{
		private DataGridView grid;
		private DescribedStringCollection dsCollection = new DescribedStringCollection();
		private NameValueCollection values = new NameValueCollection();
		private bool nameByValue = false;

		public DescribedStringCollectionControl()
		{
			grid = new DataGridView();
			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.Columns.Add("Setting", "Setting");
			grid.Columns.Add("Value", "Value");
			grid.Columns[0].ReadOnly = true;
			this.Controls.Add(grid);
		}

		public bool NameByValue
		{
			get {return nameByValue;}
			set {nameByValue = value; FillGrid();}
		}

		public DescribedStringCollection DSCollection
		{
			get {return dsCollection;}
			set {dsCollection = value == null ? new DescribedStringCollection() : value; FillGrid();}
		}

		/// <summary>
		/// The values by key: those of the collection's items as edited in the grid, and any other
		/// key that was set, unchanged.
		/// </summary>
		public NameValueCollection Values
		{
			get
			{
				grid.EndEdit();
				NameValueCollection nv = new NameValueCollection(values);
				for (int i = 0; i < dsCollection.Count && i < grid.Rows.Count; i++)
				{
					object v = grid.Rows[i].Cells[1].Value;
					nv[KeyOf(dsCollection[i])] = v == null ? "" : v.ToString();
				}
				return nv;
			}
			set {values = value == null ? new NameValueCollection() : new NameValueCollection(value); FillGrid();}
		}

		private string KeyOf(DescribedString ds)
		{
			return nameByValue ? ds.Value : ds.Name;
		}

		private void FillGrid()
		{
			grid.Rows.Clear();
			foreach (DescribedString ds in dsCollection)
				grid.Rows.Add(ds.Name, values[KeyOf(ds)]);
		}
	}
}
