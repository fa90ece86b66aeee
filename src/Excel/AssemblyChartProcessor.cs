using LormeDor.Plugin.Back.Excel.Api;
using Resto.Data;
using Resto.Framework.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace LormeDor.Plugin.Back.Excel
{
    public static class AssemblyChartProcessor
    {
        /// <summary>
        /// Read afresh on each use, so products created after the plug-in loaded are found too.
        /// </summary>
        private static IReadOnlyCollection<Product> _allProducts => EntityManager.INSTANCE.GetAll<Product>();

        /// <summary>
        /// Returns null on any error, so callers must check for null.
        /// </summary>
        public static async Task<Dictionary<KeyValuePair<Product, string>, List<Product>>> GetAsseblyCharts(List<Product> selectedProducts)
        {
            try
            {
                // An empty selection is reported through the shared catch as an error message.
                if (selectedProducts.Count == 0)
                    throw new NullReferenceException("Не выбрано ни одной позиции для печати!");

                var api = new ApiClient();
                // One token serves all requests and is released at the end or when a request
                // fails; an exception skips the release.
                var token = await api.GetToken();
                var productsWithAssemblyCharts = new Dictionary<KeyValuePair<Product, string>, List<Product>>();

                foreach (var product in selectedProducts.OfType<Product>())
                {
                    var assemblyChartsProductNames = new List<Product>();
                    var assemblyCharts = await api.GetAsseblyChartsByProductId(product.Id.ToString(), token);
                    // A failed request gives no charts: the token is released and null tells the
                    // caller that the report cannot be built.
                    if (assemblyCharts == null)
                    {
                        await api.RealeaseToken(token);
                        return null;
                    }

                    // The key pairs the product with the first chart's output comment, or an empty
                    // string when there are no charts.
                    KeyValuePair<Product, string> assemblyChartPair = new KeyValuePair<Product, string>(product, assemblyCharts.AssemblyCharts.Count > 0 ? assemblyCharts.AssemblyCharts[0].OutputComment : string.Empty);
                    foreach (var assemblyChart in assemblyCharts.AssemblyCharts)
                    {
                        if (assemblyChart.Items.Count > 0)
                        {
                            foreach (var item in assemblyChart.Items)
                            {
                                // First throws if the chart refers to a product that the host does
                                // not have, aborting the whole report.
                                var productTemp = _allProducts.First(p => p.Id.ToString() == item.ProductId);

                                // Only goods are collected, each at most once per selected
                                // product.
                                if (productTemp.Type == ProductType.GOODS && !assemblyChartsProductNames.Contains(productTemp))
                                    assemblyChartsProductNames.Add(productTemp);
                            }
                        }

                        if (assemblyChart.Items.Count == 0)
                        {
                            var productTemp = _allProducts.First(p => p.Id.ToString() == assemblyChart.AssembledProductId);

                            // A chart without items contributes its assembled product, unless it
                            // is the selected product itself.
                            if (productTemp.Type == ProductType.GOODS && !assemblyChartsProductNames.Contains(productTemp) && product.Id != productTemp.Id)
                                assemblyChartsProductNames.Add(productTemp);
                        }
                    }
                    // Add throws if the same product appears twice in the selection, since the
                    // comment part of the key will match too.
                    productsWithAssemblyCharts.Add(assemblyChartPair, assemblyChartsProductNames);
                }

                await api.RealeaseToken(token);
                return productsWithAssemblyCharts;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
        }
    }
}
