/*
 * Menu tab for the authorization page. The host framework calls CreateControl to build the page.
 * LoadData and Closed always return true, so this tab never blocks loading or closing.
 */
using Resto.Framework.Attributes.JetBrains;
using Resto.Framework.UI.Common;
using System.Windows.Forms;

namespace LormeDor.Plugin.Back.Report.Report
{
    class AuthoriztionTab : BaseTabPage
    {
        private const string tabPageId = "SKExternalTerminalsTab";

        public AuthoriztionTab(string baseTabName) : base(baseTabName)
        {
            tabHelpIndex = 2052;
        }

        public override UserControl CreateControl()
        {
            return new LormeDor.Plugin.Back.Report.Registration.AutorizationEditor();
        }

        public override string GetTabPageName()
        {
            // Shows the name passed to the constructor.
            return this.tabBaseName;
        }

        public override string GetTabPageId()
        {
            return tabPageId;
        }

        public override bool LoadData(UserControl control)
        {
            return true;
        }

        public override bool Closed(UserControl control)
        {
            return true;
        }
    }
}
