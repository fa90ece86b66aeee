/*
 * Tests that creating the plugin and reading its menu group lists its two tabs in order, deletes
 * an aged log file, starts a new log and rewrites the config. They also check that SettingsData
 * stores the password only in encrypted form and falls back to defaults on an unreadable config,
 * and that authorization is checked against the server that TestHost starts.
 */
using System;
using System.IO;
using System.Linq;
using LormeDor.Plugin.Back.Excel;
using LormeDor.Plugin.Back.Excel.Api;
using LormeDor.Plugin.Back.Report.AssemblySettings;
using LormeDor.Plugin.Back.Report.Report;
using NUnit.Framework;
using Resto.BackApi.Core;
using static LormeDor.Plugin.Back.Tests.TestHost;

namespace LormeDor.Plugin.Back.Tests
{
    public class PluginTests
    {
        [Test]
        public void MenuGroupListsTheTabsPrunesOldLogsAndWritesTheConfig()
        {
            // The log folder under the settings user path; CreateDirectory does nothing if the
            // folder already exists.
            var logs = new SettingsData().UserPath + "Logs";
            Directory.CreateDirectory(logs);
            var oldLog = Path.Combine(logs, "Full-Log_01-01-2020.log");
            File.WriteAllText(oldLog, "old");
            // Mono reads a file's creation time from its last write time.
            File.SetLastWriteTime(oldLog, DateTime.Now.AddDays(-11));
            // The config is removed first, so the later existence check proves the plugin wrote it
            // again.
            File.Delete(new SettingsData().UserPath + @"Config\config.xml");

            var group = new PluginPrintAssemlyChartReport().MenuGroup;

            Assert.That(group.Caption, Is.EqualTo("LormeDor Print Assembly Chart Reports"));
            // Is.EqualTo compares the sequences element by element, so tab order is checked too;
            // the authorization tab's index 1 is relied on below.
            Assert.That(group.Items.Cast<MenuItem>().Select(i => i.TabPage.GetTabPageName()), Is.EqualTo(new[] { "Выгрузка меню для печати", "Авторизация" }));
            Assert.That(File.Exists(oldLog), Is.False);
            Assert.That(Directory.GetFiles(logs, "Full-Log_*.log"), Is.Not.Empty);
            Assert.That(File.Exists(new SettingsData().UserPath + @"Config\config.xml"), Is.True);
            Assert.That(PluginPrintAssemlyChartReport.PluginSettings.FileName, Does.StartWith("Report_"));
        }

        [Test]
        public void SettingsKeepThePasswordEncrypted()
        {
            // Saving writes config.xml, whose raw text must not hold the plain password.
            var settings = new SettingsData { iikoUrl = ServerAddress, iikoLogin = "admin", iikoPassword = "secret" };
            settings.UpdateSettingsConfig();
            var config = settings.UserPath + @"Config\config.xml";
            Assert.That(File.ReadAllText(config), Does.Not.Contain("secret"));

            // A fresh SettingsData reads the file back and has to decrypt the password to match.
            var read = new SettingsData();
            Assert.That((read.iikoUrl, read.iikoLogin, read.iikoPassword), Is.EqualTo((ServerAddress, "admin", "secret")));

            // A config that cannot be read is replaced by the defaults.
            File.WriteAllText(config, "<Settings>");
            read = new SettingsData();
            // The defaults give a null login and a file name built from today's date in
            // day-month-year form.
            Assert.That((read.iikoLogin, read.FileName), Is.EqualTo(((string)null, "Report_" + DateTime.Now.ToString("dd-MM-yyyy") + ".xlsx")));
        }

        [Test]
        public void AuthorizationIsCheckedWithTheServer()
        {
            // Authorization sends the SHA1 hex of the password, which the local server accepts
            // only for "password"; an address that cannot be parsed yields false rather than an
            // exception.
            Assert.That(ApiClient.CheckValidAutorizationData(Authorization("password")).Result, Is.True);
            Assert.That(ApiClient.CheckValidAutorizationData(Authorization("wrong")).Result, Is.False);
            Assert.That(ApiClient.CheckValidAutorizationData(new AutorizationDTO { ServerAdress = "not an address" }).Result, Is.False);
        }

        [Test]
        public void AuthorizationTabClosesAtOnce()
        {
            var tab = ((MenuItem)new PluginPrintAssemlyChartReport().MenuGroup.Items[1]).TabPage;
            // The tab has to allow closing as soon as it is asked.
            Assert.That(tab.Closed(null), Is.True);
        }
    }
}
