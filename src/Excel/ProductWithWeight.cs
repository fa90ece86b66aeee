/*
 * Pairs a product with a weight kept as text; both can be reassigned after construction.
 */
using Resto.Data;

namespace LormeDor.Plugin.Back.Excel
{
   public class ProductWithWeight
    {

        public ProductWithWeight(Product product, string weight)
        {
            Product = product;
            Weight = weight;
        }
        public Product Product { get; set; }
        public string Weight { get; set; }
    }
}
