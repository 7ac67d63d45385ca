/*
 * Describes one promotion for a client and a product: a discount with its description, plus start
 * and end dates. Every field except the integer id is a string that starts empty, so the discount
 * and the dates need parsing before use.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class PricesPromotions
    {
        public int id { get; set; }
        public string cliente { get; set; }
        public string producto { get; set; }
        public string descuento { get; set; }
        public string descripcion_descuento { get; set; }
        public string fecha_inicio { get; set; }
        public string fecha_fin { get; set; }

        public PricesPromotions(){
            id = 0;
            cliente = string.Empty;
            producto = string.Empty;
            descuento = string.Empty;
            descripcion_descuento = string.Empty;
            fecha_inicio = string.Empty;
            fecha_fin = string.Empty;
        }
    }
}
