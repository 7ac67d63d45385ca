/*
 * Summarises the money of a route as doubles: cash, specials, ieps on cash, credits, payments,
 * expenses and a total, plus a list of expense details.
 */
using System.Collections.Generic;
using System.Web;

namespace TALVITIX.Models
{
    public class ReceiptRouteLiquidation
    {
        public int businessId { get; set; }
        public int routeId { get; set; }
        public int carId { get; set; }
        public int employeeId { get; set; }
        public double totalContado { get; set; }
        public double totalSpecials { get; set; }
        public double totalIepsContado { get; set; }
        public double totalCreditos { get; set; }
        public double totalAbonos { get; set; }
        public double totalGastos { get; set; }
        /// <summary>
        /// total is a separate field. Nothing here computes it from the other totals, so whoever
        /// sets it decides its value.
        /// </summary>
        public double total { get; set; }
        public List<ReceiptRouteLiquidationDetail> receiptRouteLiquidationDetail { get; set; }

        public ReceiptRouteLiquidation()
        {
            businessId = 0;
            routeId = 0;
            carId = 0;
            employeeId = 0;
            totalContado = 0;
            totalSpecials = 0;
            totalIepsContado = 0;
            totalCreditos = 0;
            totalAbonos = 0;
            totalGastos = 0;
            total = 0;
            // The detail list starts null, not empty.
            receiptRouteLiquidationDetail = null;
        }
    }
}
