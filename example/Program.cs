// Example host: does the back-office program's part for the plug-in and no more. It loads the data
// file into the entity manager, shows the plug-in's menu group beside the tab area and opens an
// item's tab when it is clicked.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LormeDor.Plugin.Back.Report.Report;
using Resto.BackApi.Core;
using Resto.Framework.Data;
using Resto.Framework.UI.Common;

namespace ExampleHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            EntityManager.INSTANCE.Load(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData.json"));
            Application.EnableVisualStyles();
            Application.Run(new HostForm(new PluginPrintAssemlyChartReport()));
        }
    }

    internal class HostForm : Form
    {
        public HostForm(INavBarPlugin plugin)
        {
            Text = "Example host";
            Size = new Size(1200, 800);
            var tabs = new TabControl { Dock = DockStyle.Fill };
            TabManager.INSTANCE.TabControl = tabs;
            var group = plugin.MenuGroup;
            var navBar = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 240, FlowDirection = FlowDirection.TopDown, BorderStyle = BorderStyle.FixedSingle };
            navBar.Controls.Add(new Label { Text = group.Caption, Width = 230, Height = 36, Font = new Font(Font, FontStyle.Bold) });
            foreach (Resto.BackApi.Core.MenuItem item in group.Items)
                navBar.Controls.Add(NavButton(item.TabPage.GetTabPageName(), () => TabManager.INSTANCE.OpenTab(item.TabPage)));
            navBar.Controls.Add(NavButton("Закрыть вкладку", TabManager.INSTANCE.CloseCurrentTab));
            Controls.Add(tabs);
            Controls.Add(navBar);
        }

        /// <summary>
        /// A failure in the plug-in is shown to the user, as the host does, and the host goes on.
        /// </summary>
        private static Button NavButton(string text, Action action)
        {
            var button = new Button { Text = text, Width = 230, Height = 30 };
            button.Click += (sender, e) =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            return button;
        }
    }
}
