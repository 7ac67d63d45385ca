/*
 * Links a route number to a responsible person and a supervisor by integer id, with every field
 * starting at -1.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class Routes
    {
        public int id { get; set; }
        public int ruta { get; set; }
        public int responsable { get; set; }
        public int supervisor { get; set; }
        public Routes(){
            id = -1;
            ruta = -1;
            responsable = -1;
            supervisor = -1;
        }
    }
}
