/*
 * Records a returned quantity of a product by a client. typeDevolution defaults to 2, while the
 * other fields start at 0.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class ReceiptRouteDevolutions
    {
        public int clientId { get; set; }
        public int productId { get; set; }
        public int quantity { get; set; }
        public int typeDevolution { get; set; }
        public ReceiptRouteDevolutions()
        {
            clientId = 0;
            productId = 0;
            quantity = 0;
            typeDevolution = 2;
        }
    }
}
