// Stand-in for the host program's product catalogue (the host can't be had here): a tree of the
// groups and products in the entity manager, in which the user checks the items to select.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Resto.Data;
using Resto.Framework.Data;
using Resto.UI.Common;

namespace Resto.UI.NomenclatureManagement
{
    public class NomenclatureControl : UserControl
    {
        private readonly TreeView tree = new TreeView { CheckBoxes = true, Dock = DockStyle.Fill };

        public NomenclatureControl()
        {
            Controls.Add(tree);
        }

        public void SetSettings() { }
        public void PopulateColumns() { }
        public void UpdateCategorysIncludedInMainMenu() { }
        public void LoadExpandedNodes() { }
        public void SubscribeToCacheUpdateAndUpdate() { }
        public void SubScribeToTreeGridUpdate() { }

        /// <summary>
        /// Turns the catalogue's own editing off; selecting stays possible, and the stand-in has no
        /// editing to turn off.
        /// </summary>
        public void Disable() { }

        /// <summary>
        /// Fills the tree anew, keeping the checked and expanded items.
        /// </summary>
        public void PopulateAllRecords()
        {
            var all = EntityManager.INSTANCE.GetAll<ProductTreeEntity>();
            var nodes = AllNodes(tree.Nodes).ToList();
            var checkedItems = nodes.Where(n => n.Checked).Select(n => n.Tag).ToList();
            var expandedItems = nodes.Where(n => n.IsExpanded).Select(n => n.Tag).ToList();
            tree.BeginUpdate();
            tree.Nodes.Clear();
            AddNodes(tree.Nodes, all.Where(e => !all.Any(g => g is ProductGroup && g.Id == e.ParentId)), all);
            foreach (var node in AllNodes(tree.Nodes))
            {
                node.Checked = checkedItems.Contains(node.Tag);
                if (expandedItems.Contains(node.Tag))
                    node.Expand();
            }
            tree.EndUpdate();
        }

        private static void AddNodes(TreeNodeCollection nodes, IEnumerable<ProductTreeEntity> items, IReadOnlyCollection<ProductTreeEntity> all)
        {
            foreach (var item in items.OrderBy(e => e is Product).ThenBy(e => e.Name))
            {
                var node = nodes.Add(item.Name);
                node.Tag = item;
                AddNodes(node.Nodes, all.Where(e => e.ParentId == item.Id), all);
            }
        }

        public void SubscribeEntityListeners()
        {
            EntityEventHelper.SubscribeEntityListener<ProductTreeEntity>(this, (entity, eventType) => PopulateAllRecords());
        }

        /// <summary>
        /// The checked groups and products, each parent before its children.
        /// </summary>
        public List<ProductTreeEntity> GetSelectedProductsAndGroups()
        {
            return AllNodes(tree.Nodes).Where(n => n.Checked).Select(n => (ProductTreeEntity)n.Tag).ToList();
        }

        /// <summary>
        /// The checked products and every product inside a checked group, at any depth.
        /// </summary>
        public List<Product> GetSelectedProductsRecursive()
        {
            return AllNodes(tree.Nodes).Where(n => n.Checked).SelectMany(n => AllNodes(n.Nodes).Prepend(n))
                .Select(n => n.Tag).OfType<Product>().Distinct().ToList();
        }

        public void ClearSelection()
        {
            foreach (var node in AllNodes(tree.Nodes))
                node.Checked = false;
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => AllNodes(n.Nodes).Prepend(n));
        }
    }
}
