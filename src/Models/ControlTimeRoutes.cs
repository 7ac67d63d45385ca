/*
 * Records one route shift: business, shift number, car, route, employee and user ids, plus the
 * start and end odometer readings.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class ControlTimeRoutes
    {
        public int businessId { get; set; }
        public int turno { get; set; }
        public int carId { get; set; }
        public int routeId { get; set; }
        public int employeeId { get; set; }
        public int kmInitial { get; set; }
        public int kmFinal { get; set; }
        public int ubication { get; set; }
        public int userId { get; set; }

        public ControlTimeRoutes()
        {
            businessId = 0;
            turno = 0;
            carId = 0;
            routeId = 0;
            employeeId = 0;
            kmInitial = 0;
            kmFinal = 0;
            // ubication is the only field that does not start at 0; its default is 4.
            ubication = 4;
            userId = 0;
        }
    }
}
