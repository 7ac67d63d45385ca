/*
 * Holds one line of a sale with the same nineteen string members as OrdersDetail: product,
 * quantity, price and promotion with their descriptions, amount, iva, line total, bonus figures,
 * ieps, expired and good-state quantities, physical change and gifts. The constructor sets all of
 * them to empty, so an unfilled number reads as an empty string, which will not parse. Code that
 * sums lines has to handle that case.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class SalesDetail
    {
        public string productId { get; set; }
        public string quantity { get; set; }
        public string price { get; set; }
        public string desPrice { get; set; }
        public string promotion { get; set; }
        public string desPromotion { get; set; }
        public string amount { get; set; }
        public string iva { get; set; }
        public string totalDetail { get; set; }
        public string percentageBonus { get; set; }
        public string bonusTotal { get; set; }
        public string bonusIva { get; set; }
        public string bonusAmount { get; set; }
        public string ieps { get; set; }
        public string bonusIeps { get; set; }
        public string quantityCaducado { get; set; }
        public string quantityBuenEstado { get; set; }
        public string changeFisico { get; set; }
        public string obsequios { get; set; }

        public SalesDetail()
        {
            productId = string.Empty;
            quantity = string.Empty;
            price = string.Empty;
            desPrice = string.Empty;
            promotion = string.Empty;
            desPromotion = string.Empty;
            amount = string.Empty;
            iva = string.Empty;
            totalDetail = string.Empty;
            percentageBonus = string.Empty;
            bonusTotal = string.Empty;
            bonusIva = string.Empty;
            bonusAmount = string.Empty;
            ieps = string.Empty;
            bonusIeps = string.Empty;
            quantityCaducado = string.Empty;
            quantityBuenEstado = string.Empty;
            changeFisico = string.Empty;
            obsequios = string.Empty;
        }

    }
}
