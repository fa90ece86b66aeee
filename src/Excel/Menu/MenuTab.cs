/*
 * Tab page that hosts a MenuEditor. The base tab calls CreateControl, then LoadData and Closed
 * with that control; both casts assume the control came from CreateControl.
 */
using System.Windows.Forms;
using Resto.Framework.UI.Common;

namespace LormeDor.Plugin.Back.Excel.Menu
{
    public class MenuTab : BaseTabPage
    {
        public MenuTab(string baseTabName) : base(baseTabName)
        {
            tabHelpIndex = 2050;
        }

        public override UserControl CreateControl()
        {
            return new MenuEditor();
        }

        public override bool LoadData(UserControl control)
        {
            ((MenuEditor)control).LoadData();
            return true;
        }

        public override string GetTabPageName()
        {
            return tabBaseName;
        }

        public override string GetTabPageId()
        {
            // A fixed id for this tab page.
            return "SSTExternalHierarchyTab";
        }

        public override bool Closed(UserControl control)
        {
            // Returns whatever the editor's TryClose reports.
            return ((MenuEditor)control).TryClose();
        }
    }
}
