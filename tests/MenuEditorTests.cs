using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DocumentFormat.OpenXml.Packaging;
using Cell = DocumentFormat.OpenXml.Spreadsheet.Cell;
using Column = DocumentFormat.OpenXml.Spreadsheet.Column;
using LormeDor.Plugin.Back.Excel.Menu;
using LormeDor.Plugin.Back.Report.Report;
using NUnit.Framework;
using Resto.Data;
using Resto.Framework.Data;
using Resto.Framework.UI.Common;
using Resto.UI.NomenclatureManagement;
using static LormeDor.Plugin.Back.Tests.TestHost;

namespace LormeDor.Plugin.Back.Tests
{
    /// <summary>
    /// Opens the menu tab in a host window as the example host does: from the plug-in's menu group
    /// through the tab manager.
    /// </summary>
    public class MenuEditorTests
    {
        private Form host;
        private TabControl tabs;
        private MenuEditor editor;

        [SetUp]
        public void OpenMenuTab()
        {
            // Load clears the list and deserializes fresh objects from the file, so ParentId or
            // NameLocal changes made by one test do not reach the next.
            EntityManager.INSTANCE.Load(DataFile);
            tabs = new TabControl { Dock = DockStyle.Fill };
            host = new Form { Size = new Size(1200, 800) };
            host.Controls.Add(tabs);
            // Showing the form creates and lays out its controls; the height and screen position
            // checks and the hit-testing in MouseOn depend on that geometry.
            host.Show();
            // The tab manager is a static singleton and works on whichever TabControl was set
            // last, so this must come before OpenTab.
            TabManager.INSTANCE.TabControl = tabs;
            // The cast throws unless the group's first item is a MenuItem carrying a tab page.
            var menuItem = (Resto.BackApi.Core.MenuItem)new PluginPrintAssemlyChartReport().MenuGroup.Items[0];
            // The fresh TabControl has no tab with this page's id, so OpenTab creates the control,
            // calls LoadData, docks it, adds a tab named by GetTabPageName and selects it.
            TabManager.INSTANCE.OpenTab(menuItem.TabPage);
            // OpenTab adds exactly one control to the new tab, so Controls[0] is the control the
            // page created.
            editor = (MenuEditor)tabs.SelectedTab.Controls[0];
            // Runs the pending window messages so layout and any queued work settle before the
            // test acts.
            Application.DoEvents();
        }

        [TearDown]
        public void CloseHost()
        {
            // Disposing the form also disposes the tabs and the editor inside them, which removes
            // any EntityEventHelper listener owned by one of its controls, so saves in later tests
            // reach only the new editor.
            host.Dispose();
        }

        /// <summary>
        /// Find searches all descendants; Single makes a missing or repeated name fail at once.
        /// </summary>
        private T Find<T>(string name) where T : Control => (T)editor.Controls.Find(name, true).Single();

        private TreeList Tree => Find<TreeList>("treeListExternalHierarchy");

        /// <summary>
        /// The path is editor, the panelNomenclature panel, its single NomenclatureControl, and
        /// that control's single checkbox TreeView.
        /// </summary>
        private TreeView Catalogue => editor.Controls.Find("panelNomenclature", true).Single().Controls.OfType<NomenclatureControl>().Single().Controls.OfType<TreeView>().Single();

        /// <summary>
        /// Pre-order walk: each node comes before its children, at any depth.
        /// </summary>
        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => Nodes(n.Nodes).Prepend(n));

        private ExternalHierarchyTreeItem Item(TreeListNode node) => (ExternalHierarchyTreeItem)Tree.GetDataRecordByNode(node);

        /// <summary>
        /// StartsWith rather than equality lets Node("Борщ") still find the item after its full
        /// name becomes "Борщ украинский"; Single throws when two items share the prefix.
        /// </summary>
        private TreeListNode Node(string fullName) => Tree.GetNodeList().Single(n => Item(n).FullName.StartsWith(fullName));

        /// <summary>
        /// Single over groups and products together, so the name must be unique across both.
        /// </summary>
        private static Guid IdOf(string name) => EntityManager.INSTANCE.GetAll<ProductTreeEntity>().Single(e => e.Name == name).Id;

        /// <summary>
        /// Every catalogue node whose text is one of the names is checked, whatever its depth,
        /// before the add button is pressed.
        /// </summary>
        private void Add(params string[] names)
        {
            foreach (var node in Nodes(Catalogue.Nodes).Where(n => names.Contains(n.Text)))
                node.Checked = true;
            Find<SimpleButton>("btnAddSelectedProducts").PerformClick();
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // The On* raisers of Control are protected, so reflection calls them to stand in for
            // real key and mouse input.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        private MouseEventArgs MouseOn(TreeListNode node, MouseButtons button, int clicks)
        {
            // Scans the tree's rows from the top at x = 150 and takes the first point whose hit
            // info is the node; First throws when no visible row shows it.
            var point = Enumerable.Range(0, Tree.Height).Select(y => new Point(150, y)).First(p => Tree.CalcHitInfo(p).Node == node);
            return new MouseEventArgs(button, clicks, point.X, point.Y, 0);
        }

        [Test]
        public void MenuTabShowsTreeButtonsAndCatalogue()
        {
            // OpenTab names the tab from the page's GetTabPageName.
            Assert.That(tabs.SelectedTab.Text, Is.EqualTo("Выгрузка меню для печати"));
            Assert.That(Tree.Visible && Tree.Height > 100, Is.True);
            Assert.That(Tree.Columns.Where(c => c.Visible).Select(c => c.Caption), Is.EquivalentTo(new[] { "Наименование", "Продукт", "Порядок" }));
            foreach (var (name, text) in new[] { ("btnDelete", "Удалить"), ("buttonActions", "Действия"), ("btnBarcodeExport", "Печать отчета"), ("btnAddSelectedProducts", "Добавить выбранные") })
                Assert.That(Find<Control>(name).Visible && Find<Control>(name).Text == text, Is.True, name);
            // Catalogue roots are the items whose parent is no group, sorted groups first and then
            // by name, so the product Хлеб comes after the four groups.
            Assert.That(Catalogue.Nodes.Cast<TreeNode>().Select(n => n.Text), Is.EqualTo(new[] { "Бар", "Заготовки", "Кухня", "Продукты", "Хлеб" }));
            // The catalogue must start below the bottom edge of the tree on screen.
            Assert.That(Catalogue.PointToScreen(Point.Empty).Y, Is.GreaterThan(Tree.PointToScreen(new Point(0, Tree.Height)).Y));
        }

        [Test]
        public void AddingPutsItemsUnderTheirParentsAndProductsInTheReportList()
        {
            Add("Кухня", "Супы", "Борщ", "Хлеб");

            // Супы and Борщ are nested under their catalogue parents, so only Кухня and Хлеб are
            // roots.
            Assert.That(Tree.Nodes.Select(n => Item(n).FullName), Is.EquivalentTo(new[] { "Кухня", "Хлеб" }));
            Assert.That(Node("Супы").ParentNode, Is.SameAs(Node("Кухня")));
            Assert.That(Node("Борщ").ParentNode, Is.SameAs(Node("Супы")));
            Assert.That(Item(Node("Борщ")).ProductName, Is.EqualTo("Борщ"));
            // Products inside checked groups count too: Солянка, the steak and the purée were
            // never checked, and Борщ, both checked itself and inside checked groups, appears
            // once.
            Assert.That(MenuEditor.SelectedProductsList.Select(p => p.Name),
                Is.EquivalentTo(new[] { "Борщ", "Солянка", "Стейк из говядины", "Картофельное пюре", "Хлеб" }));
            Assert.That(Nodes(Catalogue.Nodes).Any(n => n.Checked), Is.False);
        }

        [Test]
        public void NestedGroupsAreOrderedAmongTheirSiblings()
        {
            Add("Кухня", "Супы", "Горячие блюда");

            // Both groups sit in Кухня; their orders match the catalogue's sibling order, groups
            // first and then by name.
            Assert.That(Item(Node("Горячие блюда")).Order, Is.EqualTo(0));
            Assert.That(Item(Node("Супы")).Order, Is.EqualTo(1));
            Tree.FocusedNode = Node("Супы");
            // Moving Супы up swaps it with Горячие блюда, so Супы becomes Кухня's first child.
            Find<SimpleButton>("btnOrderUp").PerformClick();
            Assert.That(Node("Кухня").FirstNode, Is.SameAs(Node("Супы")));
        }

        [Test]
        public void DeletingAsksAndRemovesItemsWithTheirChildren()
        {
            Add("Кухня", "Супы", "Борщ", "Хлеб");
            Tree.FocusedNode = Node("Супы");
            var deleteButton = Find<SimpleButton>("btnDelete");

            // With No, nothing goes: the four nodes Кухня, Супы, Борщ and Хлеб stay, and so does
            // Борщ in the product list.
            AnswerDialog(deleteButton.PerformClick, dialog => ClickButton(dialog, "No"));
            Assert.That(Tree.GetNodeList(), Has.Count.EqualTo(4));
            Assert.That(MenuEditor.SelectedProductsList.Select(p => p.Name), Does.Contain("Борщ"));

            // With Yes, Супы goes with its child Борщ; Солянка, never checked itself, stays in the
            // list.
            Assert.That(AnswerDialog(deleteButton.PerformClick, dialog => ClickButton(dialog, "Yes")), Is.Not.Null);
            Assert.That(Tree.GetNodeList().Select(n => Item(n).FullName), Is.EquivalentTo(new[] { "Кухня", "Хлеб" }));
            Assert.That(MenuEditor.SelectedProductsList.Select(p => p.Name), Does.Not.Contain("Борщ").And.Contain("Солянка"));

            Tree.FocusedNode = Node("Хлеб");
            // The Delete key, raised on key-up, asks and deletes just as the button does.
            AnswerDialog(() => Raise(Tree, "OnKeyUp", new KeyEventArgs(Keys.Delete)), dialog => ClickButton(dialog, "Yes"));
            Assert.That(Tree.GetNodeList().Select(n => Item(n).FullName), Is.EqualTo(new[] { "Кухня" }));
            Assert.That(MenuEditor.SelectedProductsList.Select(p => p.Name), Does.Not.Contain("Хлеб"));
        }

        [Test]
        public void MovingSwapsWithTheNeighbourOfTheSameKindAndSortsByOrder()
        {
            // In the tree Супы and Бар become root groups beside the root product Хлеб, with Борщ
            // and Солянка under Супы.
            Add("Супы", "Борщ", "Солянка", "Хлеб", "Бар");

            Tree.FocusedNode = Node("Солянка");
            Find<SimpleButton>("btnOrderUp").PerformClick();
            // One move up gives Солянка order 0, ahead of Борщ.
            Assert.That(Node("Супы").Nodes.Select(n => Item(n).ProductName), Is.EqualTo(new[] { "Солянка", "Борщ" }));
            Assert.That(Item(Node("Солянка")).Order, Is.EqualTo(0));

            // The last one stays where it is; groups stay before products.
            Tree.FocusedNode = Node("Борщ");
            Find<SimpleButton>("btnOrderDown").PerformClick();
            Assert.That(Item(Node("Борщ")).Order, Is.EqualTo(1));
            Tree.FocusedNode = Node("Бар");
            Find<SimpleButton>("btnOrderDown").PerformClick();
            Assert.That(Tree.Nodes.Select(n => Item(n).FullName), Is.EqualTo(new[] { "Супы", "Бар", "Хлеб" }));

            // Deleting a middle item keeps the orders consecutive, so the next move still swaps.
            Add("Заготовки", "Продукты");
            // Once Заготовки is gone, Продукты must follow Бар directly for a single move up to
            // land it second.
            Tree.FocusedNode = Node("Заготовки");
            AnswerDialog(Find<SimpleButton>("btnDelete").PerformClick, dialog => ClickButton(dialog, "Yes"));
            Tree.FocusedNode = Node("Продукты");
            Find<SimpleButton>("btnOrderUp").PerformClick();
            Assert.That(Tree.Nodes.Select(n => Item(n).FullName), Is.EqualTo(new[] { "Супы", "Продукты", "Бар", "Хлеб" }));

            // A product added beside a folder is ordered among the products alone.
            var soups = IdOf("Супы");
            // The parent is changed on the loaded entity without Save, so no Update event fires
            // and the catalogue tree keeps its old shape.
            EntityManager.INSTANCE.GetAll<ProductGroup>().Single(g => g.Name == "Горячие блюда").ParentId = soups;
            Add("Горячие блюда");
            EntityManager.INSTANCE.GetAll<Product>().Single(p => p.Name == "Лимонад").ParentId = soups;
            Add("Лимонад");
            Tree.FocusedNode = Node("Лимонад");
            Find<SimpleButton>("btnOrderUp").PerformClick();
            // The group item has no product name, hence the null first; Лимонад, added after
            // Солянка and Борщ, passes Борщ but does not pass the group.
            Assert.That(Node("Супы").Nodes.Select(n => Item(n).ProductName), Is.EqualTo(new[] { null, "Солянка", "Лимонад", "Борщ" }));
        }

        [Test]
        public void ActionsExpandAndCollapseTheWholeTree()
        {
            Add("Кухня", "Супы", "Борщ");
            // The actions are read from the drop-down's popup menu links, in menu order.
            var actions = Find<DropDownButton>("buttonActions").DropDownControl.LinksPersistInfo.Select(l => l.Item).ToList();
            Assert.That(actions.Select(i => i.Caption), Is.EqualTo(new[] { "Развернуть все", "Свернуть все" }));

            actions[0].PerformClick();
            // Expand all must leave every node that has children expanded; collapse all must leave
            // none expanded.
            Assert.That(Tree.GetNodeList().Where(n => n.Nodes.Count > 0).All(n => n.Expanded), Is.True);
            actions[1].PerformClick();
            Assert.That(Tree.GetNodeList().Any(n => n.Expanded), Is.False);
        }

        [Test]
        public void SearchMovesFocusToMatchingNodesAndTurnsRedWithoutOne()
        {
            Add("Кухня", "Супы", "Борщ", "Солянка", "Горячие блюда");
            var search = Find<Control>("searchControl");
            var box = search.Controls.OfType<TextBox>().Single();

            // Typing alone moves focus, and matching ignores case: "БОРЩ" finds Борщ.
            box.Text = "БОРЩ";
            Assert.That(Tree.FocusedNode, Is.SameAs(Node("Борщ")));
            box.Text = "бо";
            Assert.That(Tree.FocusedNode, Is.SameAs(Node("Борщ")));
            ClickButton(search, ">");
            Assert.That(Tree.FocusedNode, Is.SameAs(Node("Солянка")));
            ClickButton(search, ">");
            // Next wraps: from Солянка it comes back to Борщ.
            Assert.That(Tree.FocusedNode, Is.SameAs(Node("Борщ")));
            ClickButton(search, "<");
            Assert.That(Tree.FocusedNode, Is.SameAs(Node("Солянка")));
            // Backward the search comes to a folder after its children, not before.
            box.Text = "о";
            Tree.FocusedNode = Node("Супы");
            ClickButton(search, "<");
            Assert.That(Tree.FocusedNode, Is.SameAs(Node("Горячие блюда")));
            Assert.That(box.ForeColor, Is.Not.EqualTo(Color.Red));

            box.Text = "пицца";
            // With no match the text turns red; a match sets the system window text colour again.
            Assert.That(box.ForeColor, Is.EqualTo(Color.Red));
        }

        [Test]
        public void DoubleClickAndContextMenuOpenTheCatalogueEditor()
        {
            Add("Супы", "Борщ");
            Tree.Focus();
            Tree.FocusedNode = Node("Борщ");
            var product = AnswerDialog(() => Raise(Tree, "OnMouseDoubleClick", MouseOn(Node("Борщ"), MouseButtons.Left, 2)), dialog => dialog.Close());
            Assert.That(product, Does.StartWith("Борщ|").And.Contain("Борщ с говядиной и сметаной"));

            Tree.Focus();
            Tree.FocusedNode = Node("Супы");
            // A group's editor has only the Name and NameLocal boxes.
            var group = AnswerDialog(() => Raise(Tree, "OnMouseDoubleClick", MouseOn(Node("Супы"), MouseButtons.Left, 2)), dialog => dialog.Close());
            Assert.That(group, Does.StartWith("Супы|"));

            Raise(Tree, "OnMouseClick", MouseOn(Node("Борщ"), MouseButtons.Right, 1));
            // The menu item is a private field of the editor, so it is read by reflection.
            var menuItem = (ToolStripMenuItem)typeof(MenuEditor).GetField("toolStripMenuItemNavigateToNomenclature", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
            Assert.That(menuItem.Owner.Visible, Is.True);
            Assert.That(AnswerDialog(menuItem.PerformClick, dialog => dialog.Close()), Does.StartWith("Борщ|"));
        }

        [Test]
        public void ChangesSavedInTheCatalogueShowInTheTree()
        {
            Add("Кухня", "Супы", "Борщ");
            Tree.Focus();
            Tree.FocusedNode = Node("Борщ");
            AnswerDialog(() => Raise(Tree, "OnMouseDoubleClick", MouseOn(Node("Борщ"), MouseButtons.Left, 2)), dialog =>
            {
                // Edit adds boxes in the order Name, NameLocal, FullName, so the last box is
                // FullName; OK writes it back and Save raises the Update event.
                dialog.Controls.OfType<TextBox>().Last().Text = "Борщ украинский";
                ClickButton(dialog, "OK");
            });
            Assert.That(Item(Node("Борщ")).FullName, Is.EqualTo("Борщ украинский"));

            var soups = EntityManager.INSTANCE.GetAll<ProductGroup>().Single(g => g.Name == "Супы");
            soups.NameLocal = "Первые блюда";
            soups.ParentId = Guid.Empty;
            EntityManager.INSTANCE.Save(soups);
            // After the save the item keeps Супы's id, is found by the local name, and has moved
            // to the root beside Кухня.
            Assert.That(Item(Node("Первые блюда")).Id, Is.EqualTo(IdOf("Супы")));
            Assert.That(Tree.Nodes.Select(n => Item(n).FullName), Is.EquivalentTo(new[] { "Кухня", "Первые блюда" }));
        }

        [Test]
        public void PrintWritesTheWorkbookOnTheDesktop()
        {
            WriteAuthorization("password");
            var desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Directory.CreateDirectory(desktop);
            // Old reports are deleted so that Single below finds only this run's file.
            foreach (var old in Directory.GetFiles(desktop, "PriceListReport-*.xlsx"))
                File.Delete(old);
            Add("Борщ", "Лимонад", "Хлеб");

            var message = Messages(() =>
            {
                Find<SimpleButton>("btnBarcodeExport").PerformClick();
                // Pumps messages for up to 30 seconds until a workbook appears on the desktop,
                // then for one more second before reading it.
                for (var wait = DateTime.Now.AddSeconds(30); DateTime.Now < wait && Directory.GetFiles(desktop, "*.xlsx").Length == 0; )
                    Application.DoEvents();
                for (var wait = DateTime.Now.AddSeconds(1); DateTime.Now < wait; )
                    Application.DoEvents();
            });

            var file = Directory.GetFiles(desktop, "PriceListReport-*.xlsx").Single();
            Assert.That(message, Does.Contain("Файл успешно сформирован!").And.Contain(file));
            using (var document = SpreadsheetDocument.Open(file, false))
            {
                // Maps each cell reference to its value text; ToDictionary throws on a repeated
                // reference.
                var strings = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().ToDictionary(c => c.CellReference.Value, c => c.CellValue.Text);
                Assert.That(strings["A1"], Is.EqualTo("Организация: ООО «Лорме Дор»"));
                Assert.That(strings["A2"], Is.EqualTo("Структурное подразделение: Ресторан на Невском"));
                var columns = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Column>();
                // Each column entry covers one column: A to D are 45, 22, 18 and 15 wide.
                Assert.That(columns.Select(c => (c.Min.Value, c.Max.Value, c.Width.Value)), Is.EqualTo(new[] { (1u, 1u, 45.0), (2u, 2u, 22.0), (3u, 3u, 18.0), (4u, 4u, 15.0) }));
                Assert.That(strings["A5"], Is.EqualTo("МЕНЮ"));
                Assert.That((strings["A10"], strings["B11"]), Is.EqualTo(("Бар", "Не задан")));
                Assert.That(strings["A12"], Is.EqualTo("Супы"));
                // The decimals are interpolated in the current culture, so the expected text uses
                // the same decimal separator as the workbook.
                Assert.That(strings["A13"], Does.StartWith("Борщ\n  (Состав: ").And.Contain("Свёкла").And.Contain("Говядина").And.Not.Contain("Бульон")
                    .And.Contain($"В 100г: белки - {3.2m} г, жиры - {4.0m} г, углеводы - {6.7m} г").And.EndWith($"ккал: {72.5m}"));
                Assert.That((strings["B13"], strings["C13"], strings["D13"]), Is.EqualTo(("Варится на говяжьем бульоне, подаётся со сметаной", "300/30 г", "350")));
                // Хлеб is a root product and sits under its own heading row; with no nutrition
                // values its nutrition line shows zeros.
                Assert.That((strings["A14"], strings["A15"], strings["C15"]), Is.EqualTo(("Блюда из родительской папки", "Хлеб\nВ 100г: белки - 0 г, жиры - 0 г, углеводы - 0 г\nЭнергетическая ценность на 100г, ккал: 0", "0")));
            }
        }

        [Test]
        public void ClosingTheTabAsksTheEditor()
        {
            // CloseCurrentTab removes and disposes the tab only when the page's Closed returns
            // true, so an empty tab list and a disposed editor show that the page agreed.
            TabManager.INSTANCE.CloseCurrentTab();
            Assert.That(tabs.TabPages, Is.Empty);
            Assert.That(editor.IsDisposed, Is.True);
        }
    }
}
