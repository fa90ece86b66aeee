/*
 * Hierarchy entry carrying a product group alongside the shared tree fields.
 */
using Resto.Data;

namespace LormeDor.Plugin.Back.Excel.Menu
{
    public class ExternalHierarchyTreeItemGroup : ExternalHierarchyTreeItem
    {
        public ProductGroup Group { get; set; }
    }
}
