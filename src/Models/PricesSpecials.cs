/*
 * Keeps a client's special cost and price for one product as doubles, with all four fields
 * starting at 0.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class PricesSpecials
    {
        public int client { get; set; }
        public int product { get; set; }
        public double costo { get; set; }
        public double price { get; set; }
        public PricesSpecials(){
            client = 0;
            product = 0;
            costo = 0;
            price = 0;
        }
    }
}
