/*
 * Bundles the seven lists that make up a close of sales: visits, route receipts, route time
 * control, payments held as abonos, folios, days and orders.
 */
using System.Collections.Generic;
using System.Web;

namespace TALVITIX.Models
{
    public class CloseSales
    {
        public List<Visits> visits = new List<Visits>();
        public List<ReceiptRoute> receiptRoute = new List<ReceiptRoute>();
        public List<ControlTimeRoutes> controlTimeRoute = new List<ControlTimeRoutes>();
        public List<Payments> abonos = new List<Payments>();
        public List<Folios> folios = new List<Folios>();
        public List<Days> days = new List<Days>();
        public List<Orders> orders = new List<Orders>();

        /// <summary>
        /// The field initializers run before this body, which then sets each list to null. A new
        /// instance therefore holds no lists until they are assigned.
        /// </summary>
        public CloseSales()
        {
            visits = null;
            receiptRoute = null;
            controlTimeRoute = null;
            abonos = null;
            folios = null;
            days = null;
            orders = null;
        }
    }
}
