/*
 * Holds, for one product, its cost and price as doubles and its initial and final inventory
 * counts, all starting at 0.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class ReceiptRouteInventories
    {
    public int productId { get; set; }
    public double costo { get; set; }
    public double price { get; set; }
    public int inventoryInitial { get; set; }
    public int inventoryFinal { get; set; }
    public ReceiptRouteInventories(){
         productId = 0;
         costo = 0;
         price = 0;
         inventoryInitial = 0;
         inventoryFinal = 0;
        }
    }
}
