/*
 * Registers the plugin's navigation group with two tabs, one for exporting the print menu and one
 * for authorization. It also provides a shared reader for the saved credentials. Reading MenuGroup
 * purges old logs and replaces the static settings object, so both happen every time the host asks
 * for the group. The authorization control calls ReadAutorizationInfo to prefill its fields.
 */
using System.Collections.Generic;
using Resto.BackApi.Core;
using Resto.BackApi.Core.Plugin;
using Newtonsoft.Json;
using System.IO;
using LormeDor.Plugin.Back.Excel;
using LormeDor.Plugin.Back.Report.AssemblySettings;
using LormeDor.Plugin.Back.Excel.Menu;
using System;

namespace LormeDor.Plugin.Back.Report.Report
{
    public class PluginPrintAssemlyChartReport: INavBarPlugin
    {
        public static SettingsData PluginSettings;
        public static AutorizationDTO Autorization;
        
        public MenuGroup MenuGroup
        {
            get
            {
                Logger.DeletOldLogs();
                PluginSettings = new SettingsData();
                var items = new List<BaseMenuItem>
                {
                    new MenuItem(new MenuTab("Выгрузка меню для печати"), null),
                    new MenuItem(new AuthoriztionTab("Авторизация"), null),
                };
                return new MenuGroup("LormeDor Print Assembly Chart Reports", items.ToArray(), "LormeDor_Report_PluginGroup", null);
            }
        }

        /// <summary>
        /// When the file is missing or cannot be read, it shows the error text in a message box and
        /// returns a fresh, empty record, so callers get a record instead of an exception.
        /// </summary>
        public static AutorizationDTO ReadAutorizationInfo()
        {
            var data = new AutorizationDTO();
            try
            {
                var saveFileDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\iiko\LormeDor Report\Config\Authorization.json";
                if (!File.Exists(saveFileDataPath))
                {                
                    // Thrown only to reach the catch below, which shows this text to the user.
                    throw new InvalidOperationException("Не заполнены данные об авторизации, пожалуйста заполните их на вкладке Авторизация и повторите попытку!");
                }              
                using (StreamReader sr = new StreamReader(saveFileDataPath))
                {
                    data = JsonConvert.DeserializeObject<AutorizationDTO>(sr.ReadToEnd());
                };
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Ошибка", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return data;
            }
            return data;
        }

        [Obsolete]
        public void SetAdapter(IPluginAdapter adapter)
        {
        }
    }   
}
