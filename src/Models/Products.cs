/*
 * Holds one product with its code, name, price, category and subcategory text, its iva rate and
 * three inventory counts.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class Products
    {
        public int productId { get; set; }
        /// <summary>
        /// inventory, physicalInventory and inventoried are separate integers, and the class keeps
        /// no rule between them.
        /// </summary>
        public int inventory { get; set; }
        public int physicalInventory { get; set; }
        public int inventoried { get; set; }
        public double price { get; set; }
        public string codeProduct { get; set; }
        public string nameProduct { get; set; }
        public int categoryId { get; set; }
        public string descCategory { get; set; }

        /// <summary>
        /// tasa_iva is a string while price is a double, so the rate must be parsed before it can
        /// apply to the price.
        /// </summary>
        public string tasa_iva { get; set; }
        public string descSubCategory { get; set; }

        public Products()
        {
            productId = 0;
            inventory = 0;
            physicalInventory = 0;
            inventoried = 0;
            price = 0;
            codeProduct = string.Empty;
            nameProduct = string.Empty;
            categoryId = 0;
            descCategory = string.Empty;
            tasa_iva = string.Empty;
            descSubCategory = string.Empty;
        }
    }
}
