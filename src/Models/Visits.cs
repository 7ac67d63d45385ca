/*
 * Records one visit to a client on a route: date, start and finish hours, total time,
 * justification, visit id, coordinates and the sales made. Times and coordinates are strings, and
 * timeTotal is not derived from the two hours here.
 */
using System.Collections.Generic;
using System.Web;

namespace TALVITIX.Models
{
    public class Visits
    {
        public int routeId { get; set; }
        public int clientId { get; set; }
        public string date { get; set; }
        public string hourStart { get; set; }
        public string hourFinish { get; set; }
        public string timeTotal { get; set; }
        public string justification { get; set; }
        public string visitId { get; set; }
        public string latitud { get; set; }
        public string longitud { get; set; }

        public List<Sales> sales { get; set; }

        public Visits()
        {
            routeId = 0;
            clientId = 0;
            date = string.Empty;
            hourStart = string.Empty;
            hourFinish = string.Empty;
            timeTotal = string.Empty;
            justification = string.Empty;
            visitId = string.Empty;
            latitud = string.Empty;
            longitud = string.Empty;
            // sales starts null rather than empty.
            sales = null;
        }
    }
}
