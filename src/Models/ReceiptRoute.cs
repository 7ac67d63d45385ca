/*
 * Collects the receipt of a route: its ids and odometer readings, plus three lists for returns,
 * inventories and liquidations.
 */
using System.Collections.Generic;
using System.Web;

namespace TALVITIX.Models
{
    public class ReceiptRoute
    {
        public int routeId { get; set; }
        public int businessId { get; set; }
        public int carId { get; set; }
        public int employeeId { get; set; }
        public int kmInitial { get; set; }
        public int kmFinal { get; set; }
        public int userId { get; set; }
        public List<ReceiptRouteDevolutions> receiptRouteDevolution { get; set; }
        public List<ReceiptRouteInventories> receiptRouteInventory { get; set; }
        public List<ReceiptRouteLiquidation> receiptRouteLiquidation { get; set; }

        public ReceiptRoute()
        {
            routeId = 0;
            businessId = 0;
            carId = 0;
            employeeId = 0;
            kmInitial = 0;
            kmFinal = 0;
            userId = 0;
            // The three lists start null rather than empty, so code that reads them must check for
            // null before iterating.
            receiptRouteDevolution = null;
            receiptRouteInventory = null;
            receiptRouteLiquidation = null;
        }

    }
}
