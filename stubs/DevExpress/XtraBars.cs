// Stand-in for the DevExpress bar manager and popup menu (DevExpress is not served here): the popup
// shows its items' captions in a context menu and raises an item's ItemClick when one is chosen.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public bool DockingEnabled { get; set; }
        public Control Form { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        private ContextMenuStrip menu;

        public void ShowPopup(Point screenPoint)
        {
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                foreach (var link in LinksPersistInfo)
                    menu.Items.Add(link.Item.Caption, null, (sender, e) => link.Item.PerformClick());
            }
            menu.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
