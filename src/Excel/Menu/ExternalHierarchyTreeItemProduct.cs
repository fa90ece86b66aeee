/*
 * Hierarchy entry carrying one product alongside the shared tree fields.
 */
using Resto.Data;

namespace LormeDor.Plugin.Back.Excel.Menu
{
    public class ExternalHierarchyTreeItemProduct : ExternalHierarchyTreeItem
    {
        public Product Product { get; set; }
    }
}
