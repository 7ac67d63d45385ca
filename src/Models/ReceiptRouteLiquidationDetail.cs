/*
 * Lists the expenses of a route as doubles: liters, amount, ticket and price per liter of
 * gasoline, plus oil, parts, travel allowance, lodging and others.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class ReceiptRouteLiquidationDetail
    {
        public double litrosGasolina { get; set; }
        public double montoGasolina { get; set; }
        public double aceite { get; set; }
        public double refacciones { get; set; }
        public double viaticos { get; set; }
        public double hospedaje { get; set; }
        public double otros { get; set; }
        public double ticketGasolina { get; set; }
        public double precioLitroGasolina { get; set; }
        /// <summary>
        /// ticketGasolina is not set here, but as a double it still starts at 0 like the rest.
        /// </summary>
        public ReceiptRouteLiquidationDetail()
        {
        litrosGasolina = 0;
        montoGasolina = 0;
        aceite = 0;
        refacciones = 0;
        viaticos = 0;
        hospedaje = 0;
        otros= 0;
        precioLitroGasolina = 0;
        }
    }
}
