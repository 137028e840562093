/*
 * Shows a read-only grid of ID, name and description rows in a SimpleDialog and lets the user pick
 * exactly one. A double-click and OK both go through Accept, which closes the dialog only when a
 * row with a positive ID is selected. SelectedID reads that row's first cell, and setting it
 * before showing the dialog preselects the matching row.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper.Forms
{
    /// <summary>Picks one pool entry of a type from the listed items.</summary>
    internal class DataInfo : SimpleDialog
    {
        /// <summary>
        /// One grid row; ID fills the first column, which SelectedID reads back.
        /// </summary>
        public struct DataItem
        {
            public long ID;
            public string Name;
            public string Describe;
        }

        private readonly DataGridView tblItems = new DataGridView
        {
            Name = "tblItems", ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
        };

        public DataInfo(DataItem[] items, string type, string poolID)
        {
            Text = "选择数据 " + type;
            tblItems.Columns.Add("ID", "ID");
            tblItems.Columns.Add("Name", "名称");
            tblItems.Columns.Add("Describe", "描述");
            foreach (var item in items)
                tblItems.Rows.Add(item.ID, item.Name, item.Describe);
            // Header clicks report RowIndex -1 and are ignored; a double-click on a row takes the
            // same Accept path as OK.
            tblItems.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && Accept()) DialogResult = DialogResult.OK; };
            Build(tblItems, true, 420, 240);
        }

        public long SelectedID
        {
            // Gives -1 when nothing is selected, which Accept rejects along with IDs of zero or
            // below.
            get => tblItems.SelectedRows.Count > 0 ? Convert.ToInt64(tblItems.SelectedRows[0].Cells[0].Value) : -1;
            set
            {
                tblItems.ClearSelection();
                // Matches on the first cell only; an ID that is not in the grid leaves no row
                // selected, so a later Accept fails.
                var row = tblItems.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt64(r.Cells[0].Value) == value);
                if (row != null) row.Selected = true;
            }
        }

        protected override bool Accept() => SelectedID > 0 || Fail(new Exception("未选择数据"));
    }
}
