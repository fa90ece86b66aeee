/*
 * Edits a flat list of tree items held in Model.TreeItems, where ParentId links a child to its
 * parent and Order ranks siblings. Siblings are ranked per runtime type, so products and groups
 * under one parent are numbered separately. Bulk edits switch off list-change events, then call
 * ResetBindings once so bound views refresh a single time. Every edit sets Model.IsChanged. Adding
 * skips ids already in the list, and deleting removes a node's descendants and renumbers what
 * remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Resto.Data;
using Resto.Framework.Common;
using Resto.Framework.Data;
using Resto.Framework.UI.Common;
using Resto.UI.Common;
using Resto.UI.Common.Helpers;

namespace LormeDor.Plugin.Back.Excel.Menu
{
    internal class MenuController : IExternalHierarchyEditorController
    {
        /// <summary>
        /// Owner window for the confirmation dialogs.
        /// </summary>
        private readonly IWin32Window form;

        public ExternalHierarchyEditorModel Model { get; } = new ExternalHierarchyEditorModel();

        public MenuController(IWin32Window form)
        {
            this.form = form;
        }

        /// <summary>
        /// Groups are added before products. Any id already in the list is skipped, and the method
        /// always returns true.
        /// </summary>
        public bool AddSelectedProductsAndGroups(List<ProductTreeEntity> allSelectedItems)
        {
            Model.TreeItems.RaiseListChangedEvents = false;
            var groups = allSelectedItems.Where(e => e is ProductGroup).ToArray();
            foreach (var group in groups)
                CreateTreeItemAndAddToListByGroup((ProductGroup)group);

            // Every selected item that is not a group is cast to Product.
            foreach (Product product in allSelectedItems.Where(e => e.NotIn(groups)))
                CreateTreeItemAndAddToListByProduct(product);

            Model.TreeItems.RaiseListChangedEvents = true;
            Model.TreeItems.ResetBindings();
            Model.IsChanged = true;
            return true;
        }

        public void SaveData(bool close)
        {
        }

        public void LoadData()
        {
        }

        public void DeleteSelectedItems(IList<ExternalHierarchyTreeItem> selectedNodes)
        {
            // Nothing is deleted for a null or empty selection, or unless the user answers Yes.
            if (selectedNodes == null || selectedNodes.Count == 0 || GuiUtil.ShowYesNoMessageBox(form, "Удалить выбранные элементы?") != DialogResult.Yes) return;
            DeleteSelectedItemsWithNoRequest(selectedNodes);
        }

        public void Close()
        {
            TabManager.INSTANCE.DeleteCurrentTab();
        }

        public bool CanClose()
        {
            return true;
        }

        public void CloseWithoutSave()
        {
            // Only an explicit No cancels. IsChanged is cleared first, so the tab closes with the
            // edits dropped.
            if (GuiUtil.ShowYesNoMessageBox(form, "Выйти без сохранения?") == DialogResult.No) return;
            Model.IsChanged = false;
            Close();
        }

        public void EditNode(ExternalHierarchyTreeItem record)
        {
            // Item types other than product and group are ignored.
            if (record is ExternalHierarchyTreeItemProduct)
            {
                NomenclatureEditorsInstance.Instance.OpenProductEditor(record.Id);
            }
            else if (record is ExternalHierarchyTreeItemGroup)
            {
                NomenclatureEditorsInstance.Instance.OpenProductGroupEditor(record.Id);
            }
        }

        private void DeleteSelectedItemsWithNoRequest(IEnumerable<ExternalHierarchyTreeItem> selectedNodes)
        {
            Model.TreeItems.RaiseListChangedEvents = false;
            foreach (var node in selectedNodes) DeleteItemsRecursive(node);
            Model.TreeItems.RaiseListChangedEvents = true;
            Model.TreeItems.ResetBindings();
            Model.IsChanged = true;
        }

        private void DeleteItemsRecursive(ExternalHierarchyTreeItem selectedNode)
        {
            // Children are found by ParentId; a node whose ParentId is its own Id is skipped to
            // stop endless recursion. ToList takes a snapshot, because removals change TreeItems
            // during the walk, and descendants go before their parent.
            foreach (var child in Model.TreeItems.Where(i => i.ParentId == selectedNode.Id && i.Id != selectedNode.Id).ToList())
                DeleteItemsRecursive(child);

            // A node can already be gone when it was selected and is also a descendant of another
            // selected node removed earlier.
            if (!Model.TreeItems.Contains(selectedNode)) return;
            Model.TreeItems.Remove(selectedNode);
            // The siblings of the same kind that stay are numbered again, so Orders stay consecutive.
            var order = 0;
            foreach (var sibling in GetOrderedItemsOfCurrentGroup(selectedNode)) sibling.Order = order++;
        }

        private void CreateTreeItemAndAddToListByProduct(Product product)
        {
            // Order is the count of products already under the same parent. With products ranked 0
            // and 1 there, the new one gets 2.
            if (Model.TreeItems.Any(i => i.Id == product.Id)) return;
            var item = new ExternalHierarchyTreeItemProduct
            {
                Id = product.Id,
                FullName = string.IsNullOrEmpty(product.FullName) ? product.NameLocal : product.FullName,
                ProductName = product.NameLocal,
                ParentId = product.ParentId,
                Product = product,
                Order = GetAllItemsInFolderByParentId(product.ParentId).Count(i => i is ExternalHierarchyTreeItemProduct)
            };
            Model.TreeItems.Add(item);
        }

        private void CreateTreeItemAndAddToListByGroup(ProductGroup group)
        {
            if (Model.TreeItems.Any(i => i.Id == group.Id)) return;
            var item = new ExternalHierarchyTreeItemGroup
            {
                Id = group.Id,
                FullName = group.Name.ToString(),
                Group = group
            };
            // The ParentId is kept only if the parent group is already in the list; otherwise it
            // stays at its default.
            if (Model.TreeItems.Any(i => i.Id == group.ParentId)) item.ParentId = group.ParentId;
            // Order counts only groups that share this item's ParentId.
            item.Order = GetOrderedItemsOfCurrentGroup(item).Count;
            Model.TreeItems.Add(item);
        }

        /// <summary>
        /// Items directly under parentId of any type, ranked by Order.
        /// </summary>
        public IList<ExternalHierarchyTreeItem> GetAllItemsInFolderByParentId(Guid? parentId)
        {
            return Model.TreeItems.Where(i => i.ParentId == parentId).OrderBy(i => i.Order).ToList();
        }

        /// <summary>
        /// Siblings of the same runtime type and ParentId, ranked by Order.
        /// </summary>
        public List<ExternalHierarchyTreeItem> GetOrderedItemsOfCurrentGroup(ExternalHierarchyTreeItem selectedNode)
        {
            return Model.TreeItems.Where(i => i.GetType() == selectedNode.GetType() && i.ParentId == selectedNode.ParentId).OrderBy(i => i.Order).ToList();
        }

        public void MoveNodeDown(ExternalHierarchyTreeItem selectedNode)
        {
            if (selectedNode == null) return;
            var itemsOfCurrentFolder = GetOrderedItemsOfCurrentGroup(selectedNode);
            var selectedItemIndex = itemsOfCurrentFolder.IndexOf(selectedNode);
            var indexOfLast = itemsOfCurrentFolder.Count - 1;
            // Swaps Order with the next sibling; nothing moves at the last position, though
            // IsChanged is still set. This assumes Orders are consecutive, as the add and delete
            // methods keep them.
            if (selectedItemIndex != indexOfLast)
            {
                // With sibling Orders 0, 1 and 2 and the node at 1, the node becomes 2 and the
                // next sibling becomes 1.
                selectedNode.Order++;
                itemsOfCurrentFolder[selectedItemIndex + 1].Order--;
            }

            Model.IsChanged = true;
        }

        public void MoveNodeUp(ExternalHierarchyTreeItem selectedNode)
        {
            if (selectedNode == null) return;
            var itemsOfCurrentFolder = GetOrderedItemsOfCurrentGroup(selectedNode);
            var itemIndex = itemsOfCurrentFolder.IndexOf(selectedNode);
            // Swaps Order with the previous sibling. With Orders 0, 1 and 2 and the node at 2, it
            // becomes 1 and the previous sibling becomes 2; at index 0 nothing moves, yet
            // IsChanged is set.
            if (itemIndex != 0)
            {
                selectedNode.Order--;
                itemsOfCurrentFolder[itemIndex - 1].Order++;
            }

            Model.IsChanged = true;
        }
    }
}
