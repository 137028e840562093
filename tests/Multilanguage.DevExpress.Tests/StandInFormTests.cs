using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SysaLix.Multilanguage.DevExpress.Tests
{
    public class Part
    {
        public string Name { get; set; }
        public bool Checked { get; set; }
    }

    /// <summary>
    /// A form of the DevExpress stand-in's controls, built as the designers build them: tabs, a
    /// layout of editors, a grid, tiles and a ribbon.
    /// </summary>
    public class FrmStandIn : RibbonForm
    {
        public readonly RibbonControl ribbon = new RibbonControl();
        public readonly RibbonPage page = new RibbonPage { Text = "Home" };
        public readonly RibbonPageGroup group = new RibbonPageGroup { Text = "Run" };
        public readonly BarButtonItem biStart = new BarButtonItem { Caption = "Start" };
        public readonly BarToggleSwitchItem tsForward = new BarToggleSwitchItem { Caption = "Forward" };
        public readonly XtraTabControl tabs = new XtraTabControl { Dock = DockStyle.Fill };
        public readonly XtraTabPage pageEdit = new XtraTabPage { Text = "Edit" };
        public readonly XtraTabPage pageTiles = new XtraTabPage { Text = "Tiles" };
        public readonly LayoutControl layout = new LayoutControl { Dock = DockStyle.Fill };
        public readonly TextEdit txtName = new TextEdit();
        public readonly SpinEdit spnCount = new SpinEdit();
        public readonly ComboBoxEdit cmbMode = new ComboBoxEdit();
        public readonly CheckEdit chkOn = new CheckEdit();
        public readonly GridControl grid = new GridControl();
        public readonly GridView gridView = new GridView();
        public readonly GridColumn colName = new GridColumn { FieldName = "Name", Caption = "Name", Visible = true, VisibleIndex = 0 };
        public readonly GridColumn colChecked = new GridColumn { FieldName = "Checked", Caption = "Checked", Visible = true, VisibleIndex = 1, ColumnEdit = new RepositoryItemCheckEdit() };
        public readonly TileControl tiles = new TileControl { Dock = DockStyle.Fill, ItemSize = 80, RowCount = 1 };
        public readonly TileGroup tileGroup = new TileGroup();

        public FrmStandIn()
        {
            Text = "Stand-in";
            ClientSize = new Size(640, 480);
            ribbon.Items.AddRange(new BarItem[] { biStart, tsForward });
            ribbon.Pages.Add(page);
            page.Groups.Add(group);
            group.ItemLinks.Add(biStart);
            group.ItemLinks.Add(tsForward);

            ((System.ComponentModel.ISupportInitialize)layout).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spnCount).BeginInit();
            // Designer order: the value before the range.
            ((BaseEdit)spnCount).EditValue = new decimal(new[] { 250, 0, 0, 65536 });
            spnCount.Properties.MaxValue = 100;
            spnCount.Properties.MinValue = 1;
            spnCount.Properties.Increment = 0.5m;
            cmbMode.Properties.Items.AddRange(new object[] { "Fast", "Slow" });
            cmbMode.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            chkOn.Properties.Caption = "Enabled";
            var parts = new List<Part> { new Part { Name = "A" }, new Part { Name = "B", Checked = true }, new Part { Name = "C" } };
            grid.MainView = gridView;
            gridView.GridControl = grid;
            gridView.Columns.AddRange(new[] { colName, colChecked });
            grid.DataSource = parts;
            var items = new (string text, Control control, int height)[] { ("Name", txtName, 28), ("Count", spnCount, 28), ("Mode", cmbMode, 28), ("", chkOn, 28), ("", grid, 160) };
            var root = new LayoutControlGroup { GroupBordersVisible = false, Size = new Size(600, 300) };
            var groupBox = new LayoutControlGroup { Text = "Settings", Location = new Point(0, 0), Size = new Size(600, 300) };
            int y = 0;
            foreach (var (text, control, height) in items)
            {
                layout.Controls.Add(control);
                groupBox.Items.Add(new LayoutControlItem { Text = text, TextVisible = text != "", TextSize = new Size(60, 14), Control = control, Location = new Point(0, y), Size = new Size(580, height) });
                y += height;
            }
            root.Items.Add(groupBox);
            layout.Root = root;
            ((System.ComponentModel.ISupportInitialize)spnCount).EndInit();
            ((System.ComponentModel.ISupportInitialize)layout).EndInit();

            for (int i = 0; i < 4; i++)
            {
                var tile = new TileItem { Text = "T" + i, Tag = i.ToString(), ItemSize = TileItemSize.Medium };
                tile.AppearanceItem.Normal.BackColor = i % 2 == 0 ? Color.SeaGreen : Color.IndianRed;
                tileGroup.Items.Add(tile);
            }
            tiles.Groups.Add(tileGroup);

            pageEdit.Controls.Add(layout);
            pageTiles.Controls.Add(tiles);
            tabs.TabPages.AddRange(new[] { pageEdit, pageTiles });
            Controls.Add(tabs);
            Controls.Add(ribbon);
        }
    }

    /// <summary>
    /// The stand-in's controls open in a form under X, take input and raise the events the
    /// program's code handles.
    /// </summary>
    [Collection("WinForms")]
    public class StandInFormTests
    {
        static void Raise(Control control, string handler, EventArgs e)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        [Fact]
        public void FormOpensAndItsControlsRaiseTheirEvents()
        {
            using (var form = new FrmStandIn())
            {
                var events = new List<string>();
                form.biStart.ItemClick += (s, e) => events.Add("ItemClick " + e.Item.Caption);
                form.tsForward.CheckedChanged += (s, e) => events.Add("CheckedChanged " + ((BarToggleSwitchItem)e.Item).Checked);
                form.txtName.EditValueChanged += (s, e) => events.Add("Name " + form.txtName.EditValue);
                form.spnCount.EditValueChanged += (s, e) => events.Add("Count " + form.spnCount.EditValue);
                form.cmbMode.EditValueChanged += (s, e) => events.Add("Mode " + form.cmbMode.EditValue);
                form.chkOn.EditValueChanged += (s, e) => events.Add("On " + form.chkOn.EditValue);
                form.gridView.FocusedRowChanged += (s, e) => events.Add("Row " + e.FocusedRowHandle + " " + ((Part)form.gridView.GetFocusedRow()).Name);
                form.gridView.CellValueChanged += (s, e) => events.Add("Cell " + e.Column.FieldName + " " + e.Value);
                form.tabs.SelectedPageChanged += (s, e) => events.Add("Page " + e.Page.Text);
                form.tiles.SelectedItemChanged += (s, e) => events.Add("Tile " + e.Item.Text);
                form.tileGroup.Items[2].ItemClick += (s, e) => events.Add("TileClick " + e.Item.Tag);

                form.Show();
                Application.DoEvents();
                // Laid out inside the form: the editors after their captions, in the group box.
                Assert.True(form.txtName.Visible && form.txtName.Width > 400, form.txtName.Bounds.ToString());
                Assert.Contains(form.layout.Controls.OfType<GroupBox>(), x => x.Text == "Settings");
                Assert.Equal(3, form.grid.Rows.Count);
                Assert.Equal(new[] { "Name", "Checked" }, form.grid.Columns.Cast<DataGridViewColumn>().Select(x => x.HeaderText));
                // The value set before the range is kept within it, with its decimal shown.
                Assert.Equal(25m, form.spnCount.EditValue);
                Assert.Equal(1, form.spnCount.DecimalPlaces);

                var strip = form.ribbon.Controls.OfType<ToolStrip>().Single();
                strip.Items.Cast<ToolStripItem>().Single(x => x.Text == "Start").PerformClick();
                ((ToolStripButton)strip.Items.Cast<ToolStripItem>().Single(x => x.Text == "Forward")).PerformClick();
                form.txtName.Text = "part-1";
                form.spnCount.Value = 30;
                form.cmbMode.SelectedIndex = 1;
                form.chkOn.Checked = true;
                form.grid.CurrentCell = form.grid[0, 2];
                form.grid[1, 0].Value = true;
                form.tabs.SelectedTabPage = form.pageTiles;
                Application.DoEvents();
                var tileView = form.tiles.Controls[2];
                Raise(tileView, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

                Assert.Equal(new[]
                {
                    "ItemClick Start", "CheckedChanged True", "Name part-1", "Count 30", "Mode Slow", "On True",
                    "Row 2 C", "Cell Checked True", "Page Tiles", "Tile T2", "TileClick 2",
                }, events.Where(x => !x.StartsWith("Row 0")));
                Assert.Same(form.tileGroup.Items[2], form.tiles.SelectedItem);
                Assert.True(form.tsForward.Checked);
                form.Close();
            }
        }

        /// <summary>
        /// Real X input: xdotool clicks sent to the controls' own windows (other test programs
        /// may show windows on the same display at the same time).
        /// </summary>
        [Fact]
        public void TakesMouseClicksUnderX()
        {
            using (var form = new FrmStandIn { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
            {
                TileItem clicked = null;
                var started = false;
                form.tiles.ItemClick += (s, e) => clicked = e.Item;
                form.biStart.ItemClick += (s, e) => started = true;
                form.Show();
                WaitFor(() => form.Visible && form.ribbon.IsHandleCreated);

                var strip = form.ribbon.Controls.OfType<ToolStrip>().Single();
                var start = strip.Items.Cast<ToolStripItem>().Single(x => x.Text == "Start").Bounds;
                ClickAt(strip, new Point(start.X + start.Width / 2, start.Y + start.Height / 2));
                WaitFor(() => started);
                Assert.True(started);

                form.tabs.SelectedTabPage = form.pageTiles;
                WaitFor(() => form.tiles.Controls.Count > 1 && form.tiles.Controls[1].IsHandleCreated && form.tiles.Controls[1].Visible);
                ClickAt(form.tiles.Controls[1], new Point(20, 20));
                WaitFor(() => clicked != null);
                Assert.Same(form.tileGroup.Items[1], clicked);
                Assert.Same(clicked, form.tiles.SelectedItem);
                form.Close();
            }
        }

        static void ClickAt(Control control, Point point)
        {
            var window = control.Handle;
            Xdotool($"mousemove --window {window} {point.X} {point.Y} click --window {window} 1");
        }

        static void Xdotool(string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }

        static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Application.DoEvents();
        }
    }
}
