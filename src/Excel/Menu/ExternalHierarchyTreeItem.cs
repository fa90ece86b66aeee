/*
 * Base for tree entries linked to a parent by Id and a nullable ParentId, with an ordering value
 * and display names.
 */
using Resto.Data;
using System;

namespace LormeDor.Plugin.Back.Excel.Menu
{
    public abstract class ExternalHierarchyTreeItem
    {
        public Guid Id { get; set; }

        public Guid? ParentId { get; set; }

        public int Order { get; set; }

        public string FullName { get; set; }
        public string ProductName { get; set; }

    }
}
