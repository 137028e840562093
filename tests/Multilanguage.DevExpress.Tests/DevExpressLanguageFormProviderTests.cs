using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SysaLix.Multilanguage.DevExpress.Tests
{
    /// <summary>
    /// A ribbon form as the program's forms are built: ribbon page, group and item, a bar manager
    /// with a bar and a popup menu in the components container, a layout control, a grid with
    /// lookup and button editors, a radio group and a button.
    /// </summary>
    public class FrmDxDemo : RibbonForm, IComponentForm
    {
        private readonly IContainer components = new Container();
        public readonly RibbonControl ribbon = new RibbonControl { Name = "ribbon" };
        public readonly RibbonPage rpHome = new RibbonPage { Name = "rpHome", Text = "rpHome" };
        public readonly RibbonPageGroup rpgFile = new RibbonPageGroup { Name = "rpgFile", Text = "rpgFile" };
        public readonly BarButtonItem bbiOpen = new BarButtonItem { Name = "bbiOpen", Caption = "bbiOpen" };
        public readonly BarManager barManager;
        public readonly Bar bar = new Bar { BarName = "Tools" };
        public readonly BarButtonItem bbiSave = new BarButtonItem { Name = "bbiSave", Caption = "bbiSave" };
        public readonly PopupMenu popupMenu;
        public readonly BarDockControl barDockTop = new BarDockControl { Dock = DockStyle.Top, Size = new Size(600, 0) };
        public readonly LayoutControl layoutControl = new LayoutControl { Name = "layoutControl", Dock = DockStyle.Fill };
        public readonly LayoutControlItem lciName = new LayoutControlItem { Name = "lciName", Text = "lciName", Location = new Point(0, 0), Size = new Size(560, 30), TextSize = new Size(80, 14) };
        public readonly LayoutControlItem lciGrid = new LayoutControlItem { Name = "lciGrid", Location = new Point(0, 30), Size = new Size(560, 150), TextVisible = false };
        public readonly LayoutControlItem lciKind = new LayoutControlItem { Name = "lciKind", Text = "lciKind", Location = new Point(0, 180), Size = new Size(560, 30), TextSize = new Size(80, 14) };
        public readonly TextEdit txtName = new TextEdit { Name = "txtName" };
        public readonly GridControl grid = new GridControl { Name = "grid" };
        public readonly GridView gridView = new GridView { Name = "gridView" };
        public readonly GridColumn colName = new GridColumn { Name = "colName", FieldName = "Name", Caption = "colName", Visible = true, VisibleIndex = 0 };
        public readonly GridColumn colKind = new GridColumn { Name = "colKind", FieldName = "Kind", Caption = "colKind", Visible = true, VisibleIndex = 1 };
        public readonly GridColumn colAction = new GridColumn { Name = "colAction", FieldName = "Action", Caption = "colAction", Visible = true, VisibleIndex = 2 };
        public readonly RepositoryItemLookUpEdit lookUpKind = new RepositoryItemLookUpEdit();
        public readonly RepositoryItemButtonEdit buttonAction = new RepositoryItemButtonEdit();
        public readonly RadioGroup rgKind = new RadioGroup { Name = "rgKind" };
        public readonly SimpleButton btnOk = new SimpleButton { Name = "btnOk", Text = "btnOk", Dock = DockStyle.Bottom };

        public FrmDxDemo()
        {
            barManager = new BarManager(components);
            popupMenu = new PopupMenu(components);
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            SuspendLayout();
            Name = "FrmDxDemo";
            Text = "FrmDxDemo";
            ClientSize = new Size(600, 420);

            ribbon.Items.AddRange(new BarItem[] { bbiOpen });
            ribbon.Pages.Add(rpHome);
            rpHome.Groups.Add(rpgFile);
            rpgFile.ItemLinks.Add(bbiOpen);
            Ribbon = ribbon;

            barManager.Form = this;
            barManager.DockControls.Add(barDockTop);
            barDockTop.Manager = barManager;
            barManager.Items.AddRange(new BarItem[] { bbiSave });
            barManager.Bars.Add(bar);
            bar.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(bbiSave) });
            popupMenu.Manager = barManager;
            popupMenu.LinksPersistInfo.Add(new LinkPersistInfo(bbiSave));

            lookUpKind.Columns.AddRange(new[] { new LookUpColumnInfo("Id", "Id"), new LookUpColumnInfo("Title", "Title") });
            buttonAction.Buttons.AddRange(new[] { new EditorButton { Tag = "btnDelete", Caption = "btnDelete" } });
            grid.RepositoryItems.AddRange(new RepositoryItem[] { lookUpKind, buttonAction });
            grid.MainView = gridView;
            grid.ViewCollection.AddRange(new[] { gridView });
            gridView.GridControl = grid;
            gridView.Columns.AddRange(new[] { colName, colKind, colAction });
            colKind.ColumnEdit = lookUpKind;
            colAction.ColumnEdit = buttonAction;

            rgKind.Properties.Items.AddRange(new[] { new RadioGroupItem(1, "rdoA", true, "rdoA"), new RadioGroupItem(2, "rdoB", true, "rdoB") });

            layoutControl.Controls.Add(txtName);
            layoutControl.Controls.Add(grid);
            layoutControl.Controls.Add(rgKind);
            lciName.Control = txtName;
            lciGrid.Control = grid;
            lciKind.Control = rgKind;
            var root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false, Size = new Size(560, 210) };
            root.Items.AddRange(new BaseLayoutItem[] { lciName, lciGrid, lciKind });
            layoutControl.Root = root;

            Controls.Add(layoutControl);
            Controls.Add(btnOk);
            Controls.Add(barDockTop);
            Controls.Add(ribbon);
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
        }

        public IContainer GetContainer() => components;

        protected override void Dispose(bool disposing)
        {
            if (disposing) components.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Language files in a temp folder, loaded once per process as the program does, and the
    /// DevExpress provider registered for the forms' assembly as the program's start will.
    /// </summary>
    public class DevExpressLanguageFixture
    {
        public static readonly string Assembly = typeof(FrmDxDemo).Assembly.GetName().Name;

        public DevExpressLanguageFixture()
        {
            var dir = Path.Combine(Path.GetTempPath(), "dxlang-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, Assembly + ".zh-CN.简体中文.properties"), new[]
            {
                "FrmDxDemo.FrmDxDemo=演示",
                "FrmDxDemo.rpHome=主页",
                "FrmDxDemo.rpgFile=文件",
                "FrmDxDemo.bbiOpen=打开",
                "FrmDxDemo.bbiSave=保存",
                "FrmDxDemo.lciName=名称",
                "FrmDxDemo.lciKind=种类",
                "FrmDxDemo.colName=名称列",
                "FrmDxDemo.lkpedt.Title=标题",
                "FrmDxDemo.btnDelete=删除",
                "FrmDxDemo.rdoA=甲",
                "FrmDxDemo.rdoB=乙",
                "FrmDxDemo.btnOk=确定",
            });
            File.WriteAllLines(Path.Combine(dir, Assembly + ".en-US.English.properties"), new[]
            {
                "FrmDxDemo.rpHome=Home",
                "FrmDxDemo.bbiOpen=Open",
                "FrmDxDemo.lciName=Name",
                "FrmDxDemo.colName=Name column",
                "FrmDxDemo.rdoA=Alpha",
            });
            MultilanguageManager.Init("zh-CN", dir);
            MultilanguageManager.RegisterLanguageFormProvider(typeof(FrmDxDemo).Assembly, new DevExpressLanguageFormProvider());
        }
    }

    [Collection("WinForms")]
    public class DevExpressLanguageFormProviderTests : IClassFixture<DevExpressLanguageFixture>
    {
        [Fact]
        public void TranslatesRibbonBarsLayoutGridAndRadioItems()
        {
            var manager = MultilanguageManager.GetInstance(typeof(FrmDxDemo).Assembly);
            using (var form = new FrmDxDemo())
            {
                form.Show();
                Application.DoEvents();
                Assert.True(manager.LoadForm(form));

                Assert.Equal("演示", form.Text);
                Assert.Equal("主页", form.rpHome.Text);
                Assert.Equal("文件", form.rpgFile.Text);
                Assert.Equal("打开", form.bbiOpen.Caption);
                // The ribbon shows the item's new caption.
                var ribbonStrip = form.ribbon.Controls.OfType<ToolStrip>().Single();
                Assert.Contains(ribbonStrip.Items.Cast<ToolStripItem>(), x => x.Text == "打开");
                // The bar manager's item, found through the form's components container.
                Assert.Equal("保存", form.bbiSave.Caption);
                Assert.Contains(form.barDockTop.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>(), x => x.Text == "保存");
                // The layout item's caption, shown beside its control.
                Assert.Equal("名称", form.lciName.Text);
                Assert.Contains(form.layoutControl.Controls.OfType<Label>(), x => x.Text == "名称" && x.Visible);
                // The grid column's header, the lookup column (".lkpedt" prefix, by field name) and
                // the button (by Tag).
                Assert.Equal("名称列", form.colName.Caption);
                Assert.Equal("名称列", form.grid.Columns[0].HeaderText);
                Assert.Equal("colKind", form.colKind.Caption);
                Assert.Equal("标题", form.lookUpKind.Columns[1].Caption);
                Assert.Equal("Id", form.lookUpKind.Columns[0].Caption);
                Assert.Equal("删除", form.buttonAction.Buttons[0].Caption);
                // The radio items (by Tag) and their buttons.
                Assert.Equal("甲", form.rgKind.Properties.Items[0].Description);
                Assert.Equal(new[] { "甲", "乙" }, form.rgKind.Controls.Cast<Control>().Select(x => x.Text).ToArray());
                Assert.Equal("确定", form.btnOk.Text);

                // Switching the language reloads the open form through the registered provider.
                Assert.True(manager.ChangeLanguageByCode("en-US"));
                Assert.Equal("Home", form.rpHome.Text);
                Assert.Equal("Open", form.bbiOpen.Caption);
                Assert.Equal("Name", form.lciName.Text);
                Assert.Equal("Name column", form.grid.Columns[0].HeaderText);
                Assert.Equal("Alpha", form.rgKind.Controls[0].Text);
                // Keys the English file lacks keep the text they had.
                Assert.Equal("保存", form.bbiSave.Caption);
                Assert.True(manager.ChangeLanguageByCode("zh-CN"));
                form.Close();
            }
        }

        [Fact]
        public void ChangesTheFontOfButtonsGridsBarsAndPopupMenus()
        {
            using (var form = new FrmDxDemo())
            using (var font = new Font(FontFamily.GenericSansSerif, 12f))
            {
                form.Show();
                Application.DoEvents();
                DevExpressLanguageFormProvider.ChangeFormFont(font);

                Assert.Same(font, form.btnOk.Font);
                // Grid headers bold, cells as given.
                Assert.True(form.colName.AppearanceHeader.Font.Bold);
                Assert.Equal(12f, form.colName.AppearanceHeader.Font.Size);
                Assert.True(form.grid.Columns[0].HeaderCell.Style.Font.Bold);
                Assert.Same(font, form.grid.Columns[1].DefaultCellStyle.Font);
                // Bars of the bar manager and the items of the popup menu.
                Assert.Same(font, form.bar.BarAppearance.Normal.Font);
                Assert.Same(font, form.barDockTop.Controls.OfType<ToolStrip>().Single().Font);
                Assert.Same(font, form.bbiSave.ItemAppearance.Hovered.Font);
                Assert.True(form.bbiSave.ItemAppearance.Normal.Options.UseFont);
                // The text editor is left as it was.
                Assert.NotSame(font, form.txtName.Font);
                form.Close();
            }
        }
    }
}
