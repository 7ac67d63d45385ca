/*
 * Describes one folio series: its id, serie, concept, current folio number, status, and the route
 * and business it belongs to. Numbers start at 0 and strings start empty.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class Folios
    { 
        public int folioId { get; set; }
        public string serie { get; set; }
        public string concept { get; set; }
        public int folioCurrent { get; set; }
        public int status { get; set; }
        public int routeId { get; set; }
        public int businessId { get; set; }

        public Folios(){
        folioId= 0;
        serie= string.Empty;
        concept= string.Empty;
        folioCurrent = 0;
        status= 0;
        routeId= 0;
        businessId= 0;
        }
    }
}
