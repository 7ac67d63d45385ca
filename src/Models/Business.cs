/*
 * Holds one business record: an id, a name and six integer fields named after sales modules. The
 * constructor sets id to -1 and every other number to 0.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class Business
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public int precios_producto { get; set; }
        public int inventario { get; set; }
        public int pedidos { get; set; }
        public int obsequios { get; set; }
        public int devoluciones { get; set; }
        public int cobranza { get; set; }

        public Business()
        {
            id = -1;
            nombre = string.Empty;

            precios_producto = 0;
            inventario = 0;
            pedidos = 0;
            obsequios = 0;
            devoluciones = 0;
            cobranza = 0;
        }
    }
}
