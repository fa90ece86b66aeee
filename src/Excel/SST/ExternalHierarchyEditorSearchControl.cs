/*
 * Finds tree nodes whose FullName column text contains the search string, ignoring case, and
 * focuses the first match. A changed search string starts at the focused node and may accept it,
 * while Next and Previous start just after it. Both directions share the walk in Search, which
 * visits nodes in pre-order or its reverse, wraps past the end, and stops after one full circuit,
 * reporting the outcome through SetTextColor.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Resto.Framework.Common;
using Resto.UI.Common;
using System;

namespace LormeDor.Plugin.Back.Excel.SST
{
    internal class ExternalHierarchyEditorSearchControl : RestoSearchControl
    {
        public TreeList TreeList { get; set; }

        /// <summary>
        /// A blank search string leaves the focus untouched; otherwise the focused node itself
        /// counts if it matches.
        /// </summary>
        protected override void RefreshNavigation()
        {
            base.RefreshNavigation();

            if (SearchString.IsNullOrWhiteSpace())
                return;

            SearchForward(true);
        }

        private void SearchForward(bool acceptCurrent)
        {
            Search(acceptCurrent, nodes => nodes.FirstNode, node => node.FirstNode, node => node.NextNode);
        }

        protected override void Previous()
        {
            base.Previous();
            // Backward order is forward order reversed: from a node to the last descendant of its
            // previous sibling, else to its parent, so a node comes after its children.
            Search(false, nodes => LastDescendant(nodes.LastNode), null, node => node.PrevNode != null ? LastDescendant(node.PrevNode) : node.ParentNode);
        }

        /// <summary>
        /// Follows the last child down to a leaf: for A with children A1 and A2, where A2 has no
        /// children, it returns A2, the last node of A's subtree in pre-order.
        /// </summary>
        private static TreeListNode LastDescendant(TreeListNode node)
        {
            while (node != null && node.Nodes.Count > 0)
                node = node.LastNode;
            return node;
        }

        /// <summary>
        /// The delegates set the order: firstNode gives the start and wrap point, firstChildNode
        /// descends, and nextNode steps to the following node. With nothing focused the walk begins
        /// at firstNode, and an empty tree ends it at once.
        /// </summary>
        private void Search(bool acceptCurrent, Func<TreeListNodes, TreeListNode> firstNode, Func<TreeListNode, TreeListNode> firstChildNode, Func<TreeListNode, TreeListNode> nextNode)
        {
            var node = TreeList.FocusedNode ?? firstNode(TreeList.Nodes);
            var startNode = node;

            while (node != null)
            {
                if (CheckNode(node, SearchString))
                {
                    if (acceptCurrent || node != startNode)
                    {
                        TreeList.FocusedNode = node;
                        SetTextColor(true);
                        break;
                    }

                    // With acceptCurrent false the start node is skipped, so Next moves past the
                    // node already found.
                    acceptCurrent = true;
                }

                // Backward search passes no firstChildNode: it reaches children through nextNode.
                if (firstChildNode != null && node.Nodes.Count > 0)
                {
                    node = firstChildNode(node);
                }
                else if (nextNode(node) != null)
                {
                    node = nextNode(node);
                }
                else if (node.ParentNode != null)
                {
                    // Climbs until an ancestor has a next node: with roots A (children A1, A2) and
                    // B, from A2 it climbs to A, then moves on to B.
                    while (node.ParentNode != null && nextNode(node.ParentNode) == null)
                    {
                        node = node.ParentNode;
                    }

                    node = node.ParentNode != null ? nextNode(node.ParentNode) : null;
                }
                else
                {
                    node = null;
                }

                if (node == null)
                {
                    node = firstNode(TreeList.Nodes);
                }

                // Coming back to the start node means a full circuit found no match, so the loop
                // ends instead of cycling forever.
                if (node == startNode)
                {
                    SetTextColor(false);
                    break;
                }
            }
        }

        private static bool CheckNode(TreeListNode currentNode, string searchString)
        {
            return currentNode.GetDisplayText("FullName").ToLower().Contains(searchString.ToLower());
        }

        protected override void Next()
        {
            base.Next();
            SearchForward(false);
        }
    }
}
