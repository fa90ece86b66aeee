/*
 * Tests that AssemblyChartProcessor.GetAsseblyCharts returns null and shows a message when nothing
 * is selected or the authorization is missing or rejected. Messages captures that text from
 * Console.Error. A second test adds a new product to a copy of the sample data, serves it from a
 * separate ApiServer and checks that the new product appears in the fetched chart, then reloads
 * the original data.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using LormeDor.Plugin.Back.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using Resto.Data;
using Resto.Framework.Data;
using Server;
using static LormeDor.Plugin.Back.Tests.TestHost;

namespace LormeDor.Plugin.Back.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Single throws when a name matches no product or several, so a typo fails the test at
        /// once.
        /// </summary>
        private static List<Product> Products(params string[] names) =>
            names.Select(name => EntityManager.INSTANCE.GetAll<Product>().Single(p => p.Name == name)).ToList();

        [Test]
        public void ChartsAreNotFetchedWithoutSelectionAuthorizationOrAValidLogin()
        {
            // A valid authorization is written first, so only the empty selection can cause the
            // message.
            WriteAuthorization("password");
            Assert.That(Messages(() => Assert.That(AssemblyChartProcessor.GetAsseblyCharts(new List<Product>()).Result, Is.Null)),
                Does.Contain("Не выбрано ни одной позиции для печати!"));

            // Without Authorization.json the processor must report missing authorization data.
            File.Delete(AuthorizationFile);
            Assert.That(Messages(() => Assert.That(AssemblyChartProcessor.GetAsseblyCharts(Products("Борщ")).Result, Is.Null)),
                Does.Contain("Не заполнены данные об авторизации"));

            WriteAuthorization("wrong");
            Assert.That(Messages(() => Assert.That(AssemblyChartProcessor.GetAsseblyCharts(Products("Борщ")).Result, Is.Null)),
                Does.Not.Contain("Object reference"));
        }

        [Test]
        public void ChartsFindProductsCreatedAfterThePluginLoaded()
        {
            WriteAuthorization("password");
            // The baseline fetch from the fixture's server must succeed before the data is
            // changed.
            Assert.That(AssemblyChartProcessor.GetAsseblyCharts(Products("Борщ")).Result, Is.Not.Null);

            // Укроп is created in the host afterwards and put in Борщ's chart.
            var data = JObject.Parse(File.ReadAllText(DataFile));
            var dill = new JObject { ["Id"] = Guid.NewGuid(), ["Name"] = "Укроп", ["Type"] = "GOODS" };
            ((JArray)data["Products"]).Add(dill);
            ((JArray)data["AssemblyCharts"][0]["items"]).Add(new JObject { ["productId"] = dill["Id"] });
            var file = Path.Combine(TestContext.CurrentContext.WorkDirectory, "NewProduct.json");
            File.WriteAllText(file, data.ToString());
            var authorization = Authorization("password");
            // A new free port keeps the second server from clashing with the fixture's server,
            // which is still running.
            authorization.ServerAdress = FreeAddress();
            File.WriteAllText(AuthorizationFile, JsonConvert.SerializeObject(authorization));
            // The host's entity manager has to know the new product too.
            EntityManager.INSTANCE.Load(file);
            using (var server = new ApiServer(authorization.ServerAdress, file))
            {
                server.Start();
                Assert.That(AssemblyChartProcessor.GetAsseblyCharts(Products("Борщ")).Result.Single().Value.Select(p => p.Name), Does.Contain("Укроп"));
            }
            // The sample data is reloaded so later tests see the original entities.
            EntityManager.INSTANCE.Load(DataFile);
        }
    }
}
