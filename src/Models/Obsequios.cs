/*
 * Stores a gift rule for a client and a product with the integers por_cada and obsequio; every
 * field starts at 0.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class Obsequios
    {
        public int cliente { get; set; }
        public int producto { get; set; }
        public int por_cada { get; set; }
        public int obsequio { get; set; }
        public Obsequios(){
                cliente = 0;
                producto = 0;
                por_cada = 0;
                obsequio = 0;
        }
    }
}
