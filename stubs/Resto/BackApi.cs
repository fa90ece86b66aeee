// Stand-in for the host program's plug-in API (the host can't be had here): the navigation-bar
// plug-in contract, its menu group and items, the tab pages and the tab manager of the host window.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Resto.BackApi.Core.Plugin;
using Resto.Framework.UI.Common;

namespace Resto.Framework.Attributes.JetBrains
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}

namespace Resto.BackApi.Core.Plugin
{
    public interface IPluginAdapter
    {
    }
}

namespace Resto.BackApi.Core
{
    public interface INavBarPlugin
    {
        MenuGroup MenuGroup { get; }
        void SetAdapter(IPluginAdapter adapter);
    }

    public abstract class BaseMenuItem
    {
    }

    public class MenuItem : BaseMenuItem
    {
        public MenuItem(BaseTabPage tabPage, Image image)
        {
            TabPage = tabPage;
            Image = image;
        }

        public BaseTabPage TabPage { get; }
        public Image Image { get; }
    }

    public class MenuGroup
    {
        public MenuGroup(string caption, BaseMenuItem[] items, string id, Image image)
        {
            Caption = caption;
            Items = items;
            Id = id;
            Image = image;
        }

        public string Caption { get; }
        public BaseMenuItem[] Items { get; }
        public string Id { get; }
        public Image Image { get; }
    }
}

namespace Resto.Framework.UI.Common
{
    public abstract class BaseTabPage
    {
        protected int tabHelpIndex;
        protected string tabBaseName;

        protected BaseTabPage(string baseTabName)
        {
            tabBaseName = baseTabName;
        }

        public abstract UserControl CreateControl();
        public abstract bool LoadData(UserControl control);
        public abstract string GetTabPageName();
        public abstract string GetTabPageId();
        public abstract bool Closed(UserControl control);
    }

    /// <summary>
    /// Opens tab pages in the host window's tab area, one tab per tab page id, and closes them.
    /// </summary>
    public class TabManager
    {
        public static readonly TabManager INSTANCE = new TabManager();

        public TabControl TabControl { get; set; }

        public void OpenTab(BaseTabPage page)
        {
            var tab = TabControl.TabPages.Cast<TabPage>().FirstOrDefault(t => ((BaseTabPage)t.Tag).GetTabPageId() == page.GetTabPageId());
            if (tab == null)
            {
                var control = page.CreateControl();
                page.LoadData(control);
                control.Dock = DockStyle.Fill;
                tab = new TabPage(page.GetTabPageName()) { Tag = page };
                tab.Controls.Add(control);
                TabControl.TabPages.Add(tab);
            }
            TabControl.SelectedTab = tab;
        }

        /// <summary>
        /// The host's own close: the tab page is asked first and may keep the tab open.
        /// </summary>
        public void CloseCurrentTab()
        {
            var tab = TabControl.SelectedTab;
            if (tab != null && ((BaseTabPage)tab.Tag).Closed((UserControl)tab.Controls[0]))
                DeleteCurrentTab();
        }

        public void DeleteCurrentTab()
        {
            var tab = TabControl.SelectedTab;
            TabControl.TabPages.Remove(tab);
            tab.Dispose();
        }
    }
}
