/*
 * Gives the cost and the price of a product on a route as floats, with every field starting at 0.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class PricesAgencies
    {
        public int ruta { get; set; }
        public int producto { get; set; }
        public float costo { get; set; }
        public float precio { get; set; }

        public PricesAgencies(){
            ruta = 0;
            producto = 0;
            costo = 0;
            precio = 0;

        }
    }
}
