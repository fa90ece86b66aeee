using System.IO;
using System.Collections.Generic;
using System.Linq;
using LormeDor.Plugin.Back.Excel;
using NUnit.Framework;
using Resto.Data;
using Resto.Framework.Data;
using static LormeDor.Plugin.Back.Tests.TestHost;

namespace LormeDor.Plugin.Back.Tests
{
    public class ReportTests
    {
        private static List<Product> Products(params string[] names) =>
            names.Select(name => EntityManager.INSTANCE.GetAll<Product>().Single(p => p.Name == name)).ToList();

        [Test]
        public void ChartsAreNotFetchedWithoutSelectionAuthorizationOrAValidLogin()
        {
            WriteAuthorization("password");
            Assert.That(Messages(() => Assert.That(AssemblyChartProcessor.GetAsseblyCharts(new List<Product>()).Result, Is.Null)),
                Does.Contain("Не выбрано ни одной позиции для печати!"));

            File.Delete(AuthorizationFile);
            Assert.That(Messages(() => Assert.That(AssemblyChartProcessor.GetAsseblyCharts(Products("Борщ")).Result, Is.Null)),
                Does.Contain("Не заполнены данные об авторизации"));

            WriteAuthorization("wrong");
            Assert.That(AssemblyChartProcessor.GetAsseblyCharts(Products("Борщ")).Result, Is.Null);
        }
    }
}
