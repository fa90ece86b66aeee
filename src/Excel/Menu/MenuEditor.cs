/*
 * Builds a tree of products and groups picked from a nomenclature picker, lets the user reorder,
 * delete and open its entries, and prints an Excel report of the chosen dishes. The constructor
 * wires up the controller, the search box and the picker, and binds the controller's model to the
 * tree. LoadData must then be called to fill the picker and subscribe to entity changes before the
 * controller loads its data. Tree nodes map to ExternalHierarchyTreeItem records through
 * GetRecord, and group records get the folder icon. A static product list grows when items are
 * added from the picker, shrinks on deletion, and is the only input of the report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Resto.Data;
using Resto.Framework.Attributes.JetBrains;
using Resto.Framework.Data;
using Resto.UI.Common;
using Resto.UI.Common.Controls.Tree;
using Resto.UI.Common.ControlExtentions;
using Resto.UI.NomenclatureManagement;
using LormeDor.Plugin.Back.Report.Excel;

namespace LormeDor.Plugin.Back.Excel.Menu
{
    public partial class MenuEditor : XtraUserControl
    {
        /// <summary>
        /// Static, so every MenuEditor in the process shares this list. Each construction outside
        /// design time replaces it with an empty one.
        /// </summary>
        public static List<Product> SelectedProductsList { get; private set; }
        public MenuEditor()
        {
            this.InitializeComponent();
            // In the designer the method returns right after InitializeComponent, so the
            // controller, the picker and the live binding are never created there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            this.controller = new MenuController(this);
            // The designer leaves the search control's TreeList as null, so the search box only
            // becomes usable once this assignment runs.
            this.searchControl.TreeList = this.treeListExternalHierarchy;
            MenuEditor.SelectedProductsList = new List<Product>();
            this.nomenclatureControl = new NomenclatureControl
            {
                Parent = this.panelNomenclature
            };
            this.panelNomenclature.Controls.Add(this.nomenclatureControl);
            this.nomenclatureControl.Dock = DockStyle.Fill;
            // Replaces the designer's type-only data source with the live model;
            // bindingSourceTreeItems follows its TreeItems member, which feeds the tree.
            this.bindingSource.DataSource = this.controller.Model;
        }

        /// <summary>
        /// The picker is configured, filled and subscribed first, then the editor's own product and
        /// group listeners are attached, and the controller loads last.
        /// </summary>
        public void LoadData()
        {
            this.nomenclatureControl.SetSettings();
            this.nomenclatureControl.PopulateColumns();
            this.nomenclatureControl.PopulateAllRecords();
            this.nomenclatureControl.UpdateCategorysIncludedInMainMenu();
            this.nomenclatureControl.LoadExpandedNodes();
            this.nomenclatureControl.SubscribeEntityListeners();
            this.nomenclatureControl.SubscribeToCacheUpdateAndUpdate();
            this.nomenclatureControl.SubScribeToTreeGridUpdate();
            this.nomenclatureControl.Disable();
            EntityEventHelper.SubscribeEntityListener<Product>(this, this.OnChangingProduct);
            EntityEventHelper.SubscribeEntityListener<ProductGroup>(this, this.OnChangingProductGroup);
            this.controller.LoadData();
        }

        /// <summary>
        /// Only Update events are handled; inserts and deletes of products are ignored.
        /// Notifications are switched off while matching tree items are edited, so the tree redraws
        /// once at ResetBindings rather than once per property. The model is marked changed even
        /// when no node matched. The display name falls back to NameLocal when FullName is null or
        /// empty.
        /// </summary>
        private void OnChangingProduct(Product product, EntityEventType eventType)
        {
            if (eventType != EntityEventType.Update)
            {
                return;
            }
            this.controller.Model.TreeItems.RaiseListChangedEvents = false;
            // ToList takes a snapshot of the records before any of them are changed.
            foreach (ExternalHierarchyTreeItemProduct externalHierarchyTreeItemProduct in from treeItem in this.treeListExternalHierarchy.GetNodeList().Select(this.GetTreeProductByNode).ToList()
                                                                                            where treeItem != null
                                                                                            where treeItem.Id == product.Id
                                                                                            select treeItem)
            {
                externalHierarchyTreeItemProduct.FullName = (string.IsNullOrEmpty(product.FullName) ? product.NameLocal : product.FullName);
                externalHierarchyTreeItemProduct.ParentId = product.ParentId;
                externalHierarchyTreeItemProduct.ProductName = product.NameLocal;
            }
            this.controller.Model.TreeItems.RaiseListChangedEvents = true;
            this.controller.Model.TreeItems.ResetBindings();
            this.controller.Model.IsChanged = true;
        }

        /// <summary>
        /// Mirrors OnChangingProduct for groups: both FullName and ProductName take the group's
        /// NameLocal, and the model is always marked changed on an update.
        /// </summary>
        private void OnChangingProductGroup(ProductGroup group, EntityEventType eventType)
        {
            if (eventType != EntityEventType.Update)
            {
                return;
            }
            this.controller.Model.TreeItems.RaiseListChangedEvents = false;
            foreach (ExternalHierarchyTreeItemGroup externalHierarchyTreeItemGroup in from treeItem in this.treeListExternalHierarchy.GetNodeList().Select(this.GetTreeGroupByNode).ToList()
                                                                                         where treeItem != null
                                                                                         where treeItem.Id == @group.Id
                                                                                         select treeItem)
            {
                externalHierarchyTreeItemGroup.FullName = group.NameLocal;
                externalHierarchyTreeItemGroup.ParentId = group.ParentId;
                externalHierarchyTreeItemGroup.ProductName = group.NameLocal;
            }
            this.controller.Model.TreeItems.RaiseListChangedEvents = true;
            this.controller.Model.TreeItems.ResetBindings();
            this.controller.Model.IsChanged = true;
        }

        private void btnAddSelectedProducts_Click(object sender, EventArgs e)
        {
            // Products are added to the report list before the controller is asked, so they stay
            // in it even if the controller rejects the addition. Contains skips products already
            // present.
            foreach (Product item in nomenclatureControl.GetSelectedProductsRecursive())
            {
                if (!SelectedProductsList.Contains(item))
                    SelectedProductsList.Add(item);
            }

            if (!this.controller.AddSelectedProductsAndGroups(this.nomenclatureControl.GetSelectedProductsAndGroups()))
            {
                return;
            }
            // The picker selection is cleared only when the controller reports that the addition
            // succeeded.
            this.nomenclatureControl.ClearSelection();
        }

        /// <summary>
        /// Returns one entry per selected node, in selection order; an entry is null for a node
        /// whose record GetRecord does not resolve.
        /// </summary>
        private IList<ExternalHierarchyTreeItem> GetSelectedTreeItems()
        {
            return this.treeListExternalHierarchy.Selection.Select(this.GetTreeItemByNode).ToList();
        }

        private void treeListExternalHierarchy_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            ExternalHierarchyTreeItem treeItemByNode = this.GetTreeItemByNode(e.Node);
            if (treeItemByNode == null)
            {
                return;
            }
            // Index 1 is the folder image and index 0 the dish image, matching the key names set
            // on imageListTree.
            e.NodeImageIndex = (treeItemByNode is ExternalHierarchyTreeItemGroup ? 1 : 0);
        }

        /// <summary>
        /// Callers must check the result for null; the typed variants below let the entity
        /// listeners pick out only product or only group nodes.
        /// </summary>
        [CanBeNull]
        private ExternalHierarchyTreeItem GetTreeItemByNode([NotNull] TreeListNode node)
        {
            return this.treeListExternalHierarchy.GetRecord<ExternalHierarchyTreeItem>(node);
        }

        [CanBeNull]
        private ExternalHierarchyTreeItemProduct GetTreeProductByNode([NotNull] TreeListNode node)
        {
            return this.treeListExternalHierarchy.GetRecord<ExternalHierarchyTreeItemProduct>(node);
        }

        [CanBeNull]
        private ExternalHierarchyTreeItemGroup GetTreeGroupByNode([NotNull] TreeListNode node)
        {
            return treeListExternalHierarchy.GetRecord<ExternalHierarchyTreeItemGroup>(node);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Folder contents are gathered before DeleteSelectedItems runs, while the folder items
            // are still in the model and can be looked up by parent id.
            IList<ExternalHierarchyTreeItem> selectedTreeItems = this.GetSelectedTreeItems();

            var productsToRemove = new List<ExternalHierarchyTreeItem>();

            foreach (var item in selectedTreeItems)
            {
                // For a folder its contained items are collected, so deleting a folder also
                // removes its dishes from the report.
                if (item is ExternalHierarchyTreeItemProduct)
                    productsToRemove.Add(item);
                else
                    foreach (var folderItem in this.controller.GetAllItemsInFolderByParentId(item.Id))
                    {
                        productsToRemove.Add(folderItem);
                    }
            }

            this.controller.DeleteSelectedItems(GetSelectedTreeItems());

            // Iterates over a copy because matching products are removed from the same list. Only
            // items that really left the tree count, so a declined deletion keeps its products.
            foreach (var product in SelectedProductsList.ToArray())
            {
                // A product leaves the list only when some collected item with the same Id is no
                // longer in TreeItems. If the controller keeps an item, its product stays.
                if (productsToRemove.Any(i => i.Id == product.Id && !this.controller.Model.TreeItems.Contains(i)))
                    SelectedProductsList.Remove(product);
            }
        }

        private void barButtonItemExpand_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.treeListExternalHierarchy.ExpandAll();
        }

        private void barButtonItemCollapse_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.treeListExternalHierarchy.CollapseAll();
        }

        /// <summary>
        /// Returns the controller's answer unchanged; the host should close the editor only when it
        /// is true.
        /// </summary>
        public bool TryClose()
        {
            return this.controller.CanClose();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.controller.SaveData(false);
        }

        private void btnExportMenu_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The handler is async void, so every failure, including one from report creation, is
        /// caught here and shown in a message box instead of escaping.
        /// </summary>
        private async void btnPrintReport_Click(object sender, EventArgs e)
        {
            try
            {
                var dict = await AssemblyChartProcessor.GetAsseblyCharts(MenuEditor.SelectedProductsList);
                // A null result shows an error and writes no file.
                if (dict == null)
                {
                    System.Windows.MessageBox.Show("Не удалось получить данные о тех.картах через апи сервер, или не удалось получить список блюд для печати!", "Ошибка", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return;
                }
                // If the desktop path comes back null, it falls back to an empty string, and
                // Path.Combine then yields a bare file name relative to the current directory.
                var path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) ?? "";
                // The timestamp uses dots and a dash instead of colons, because colons are not
                // allowed in Windows file names; repeated prints a second apart get distinct
                // files.
                var fileName = "PriceListReport-" + DateTime.Now.ToString("yyyy.MM.dd - HH.mm.ss") + ".xlsx";
                await OpenXML.CreateReport(Path.Combine(path, fileName), dict);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Ошибка", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.controller.CloseWithoutSave();
        }

        private void btnSaveAndClose_Click(object sender, EventArgs e)
        {
            this.controller.SaveData(true);
        }

        /// <summary>
        /// Nodes of the same record type keep the default comparison. For a group against a
        /// product, ascending order gives -1 when the first node is a group and 1 otherwise;
        /// descending order swaps those signs.
        /// </summary>
        private void treeListExternalHierarchy_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            ExternalHierarchyTreeItem treeItemByNode = this.GetTreeItemByNode(e.Node1);
            ExternalHierarchyTreeItem treeItemByNode2 = this.GetTreeItemByNode(e.Node2);
            if (treeItemByNode.GetType() == treeItemByNode2.GetType())
            {
                return;
            }
            e.Result = ((e.SortOrder == SortOrder.Ascending) ? (treeItemByNode is ExternalHierarchyTreeItemGroup ? -1 : 1) : ((treeItemByNode is ExternalHierarchyTreeItemGroup) ? 1 : -1));
        }

        private void treeListExternalHierarchy_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click while the tree has focus opens the focused item in the
            // controller's editor.
            if (!this.treeListExternalHierarchy.Focused || e.Button != MouseButtons.Left)
            {
                return;
            }
            ExternalHierarchyTreeItem treeItemByNode = this.GetTreeItemByNode(this.treeListExternalHierarchy.FocusedNode);
            if (treeItemByNode == null)
            {
                return;
            }
            this.controller.EditNode(treeItemByNode);
        }

        private void treeListExternalHierarchy_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }
            // The Delete key goes through the same path as the button, including the cleanup of
            // the report list.
            this.btnDelete_Click(sender, e);
        }

        private void treeListExternalHierarchy_MouseClick(object sender, MouseEventArgs e)
        {
            TreeListHitInfo treeListHitInfo = this.treeListExternalHierarchy.CalcHitInfo(e.Location);
            TreeListNode node = treeListHitInfo.Node;
            if (e.Button != MouseButtons.Right || treeListHitInfo.HitInfoType != HitInfoType.Cell || node == null)
            {
                return;
            }
            // A right-click on a cell first moves focus to that node, so the menu action below
            // works on the clicked row.
            this.treeListExternalHierarchy.FocusedNode = node;
            if (this.treeListExternalHierarchy.GetRecord<ExternalHierarchyTreeItemProduct>(node) == null)
            {
                return;
            }
            // The menu opens only for product rows. It is shifted 6 px right and its own height
            // plus 3 px down from the cursor, and limited to this control's width.
            this.contextMenu.ShowWithRightLimit(this, new Point(e.Location.X + 6, e.Location.Y + this.contextMenu.Height + 3), this.Width);
        }

        private void toolStripMenuItemNavigateToNomenclature_Click(object sender, EventArgs e)
        {
            // Reads the record that the right-click focused; a group or an empty focus does
            // nothing.
            ExternalHierarchyTreeItemProduct externalHierarchyTreeItemProduct = this.treeListExternalHierarchy.GetFocusedRecord<ExternalHierarchyTreeItemProduct>();
            if (externalHierarchyTreeItemProduct == null)
            {
                return;
            }
            NomenclatureEditorsInstance.Instance.OpenProductEditor(externalHierarchyTreeItemProduct.Product);
        }

        private void btnOrderDown_Click(object sender, EventArgs e)
        {
            // After the controller moves the node, sorting is forced back to the Order column and
            // the data is refreshed so the new position shows.
            this.controller.MoveNodeDown(this.GetSelectedTreeItem());
            this.ResetSorting();
            this.treeListExternalHierarchy.RefreshDataSource();
        }

        /// <summary>
        /// When Order is already the primary sort key, nothing changes. Otherwise the tree sorts by
        /// Order and then by name, both ascending, and BeginSort and EndSort batch this into a
        /// single re-sort.
        /// </summary>
        private void ResetSorting()
        {
            if (this.clmnOrder.SortIndex == 0)
            {
                return;
            }
            this.treeListExternalHierarchy.BeginSort();
            this.clmnOrder.SortIndex = 0;
            this.clmnOrder.SortOrder = SortOrder.Ascending;
            this.clmnName.SortIndex = 1;
            this.clmnName.SortOrder = SortOrder.Ascending;
            this.treeListExternalHierarchy.EndSort();
        }

        private void btnOrderUp_Click(object sender, EventArgs e)
        {
            this.controller.MoveNodeUp(this.GetSelectedTreeItem());
            this.ResetSorting();
            this.treeListExternalHierarchy.RefreshDataSource();
        }

        /// <summary>
        /// The tree allows multi-select, but only the first node in Selection is returned; the
        /// result is null when nothing is selected.
        /// </summary>
        private ExternalHierarchyTreeItem GetSelectedTreeItem()
        {
            ExternalHierarchyTreeItem result = null;
            if (this.treeListExternalHierarchy.Selection.Count > 0)
            {
                result = this.GetTreeItemByNode(this.treeListExternalHierarchy.Selection.Cast<TreeListNode>().First());
            }
            return result;
        }
    }
}
