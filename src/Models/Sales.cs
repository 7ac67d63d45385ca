/*
 * Defines the header of an order and of a sale, each with a list of detail lines. Orders and Sales
 * share ids, folio, client, amounts, date and hour, invoice, bonus, sale type, status, user, visit
 * and ieps total. Orders adds entrega, while Sales adds way to pay, payment method, a
 * general-public client field and two paid fields. Apart from businessId, routeId and userId,
 * every field is a string that starts empty, and each detail list starts null.
 */
using System.Collections.Generic;
using System.Web;

namespace TALVITIX.Models
{
    public class Orders
    {
        public int businessId { get; set; }
        public int routeId { get; set; }
        /// <summary>
        /// orderId, clientId and visitId are strings here, but clientId is an integer in Clients
        /// and Visits, so matching them needs a conversion.
        /// </summary>
        public string orderId { get; set; }
        public string folioNote { get; set; }
        public string clientId { get; set; }
        public string subTotal { get; set; }
        public string total { get; set; }
        public string date { get; set; }
        public string hour { get; set; }
        public string entrega { get; set; }
        public string invoice { get; set; }
        public string bonus { get; set; }
        public string saleTypeId { get; set; }
        public string status { get; set; }
        public int userId { get; set; }
        public string visitId { get; set; }
        public string totalIeps { get; set; }

        public List<OrdersDetail> ordersDetail { get; set; }

        public Orders()
        {
            businessId = 0;
            routeId = 0;
            orderId = string.Empty;
            folioNote = string.Empty;
            clientId = string.Empty;
            subTotal = string.Empty;
            total = string.Empty;
            date = string.Empty;
            hour = string.Empty;
            entrega = string.Empty;
            invoice = string.Empty;
            bonus = string.Empty;
            saleTypeId = string.Empty;
            status = string.Empty;
            userId = 0;
            visitId = string.Empty;
            totalIeps = string.Empty;
            // ordersDetail starts null, so an order with no lines and an order whose lines were
            // never set look the same.
            ordersDetail = null;
        }
    }

    public class Sales
    {
        public int businessId { get; set; }
        public int routeId { get; set; }
        public string saleId { get; set; }
        public string folioNote { get; set; }
        public string clientId { get; set; }
        public string subTotal { get; set; }
        public string total { get; set; }
        public string date { get; set; }
        public string hour { get; set; }
        /// <summary>
        /// wayToPay is a string here but an integer in Payments, where it defaults to 1.
        /// </summary>
        public string wayToPay { get; set; }
        public string paymentMethod { get; set; }
        public string invoice { get; set; }
        public string bonus { get; set; }
        public string saleTypeId { get; set; }
        public string status { get; set; }
        public int userId { get; set; }
        public string visitId { get; set; }
        public string totalIeps { get; set; }
        /// <summary>
        /// clientPublicoGral, pagado and desPagado exist only on Sales, not on Orders.
        /// </summary>
        public string clientPublicoGral { get; set; }
        public string pagado { get; set; }
        public string desPagado { get; set; }

        public List<SalesDetail> salesDetail { get; set; }

        public Sales()
        {
            businessId = 0;
            routeId = 0;
            saleId = string.Empty;
            folioNote = string.Empty;
            clientId = string.Empty;
            subTotal = string.Empty;
            total = string.Empty;
            date = string.Empty;
            hour = string.Empty;
            wayToPay = string.Empty;
            paymentMethod = string.Empty;
            invoice = string.Empty;
            bonus = string.Empty;
            saleTypeId = string.Empty;
            status = string.Empty;
            userId = 0;
            visitId = string.Empty;
            totalIeps = string.Empty;
            clientPublicoGral = string.Empty;
            pagado = string.Empty;
            desPagado = string.Empty;
            // salesDetail also starts null. Its elements are SalesDetail, whose members match
            // OrdersDetail.
            salesDetail = null;
        }


    }
}
