/*
 * Holds an employee's identity, login user and pass, status, and the route, car and odometer
 * readings assigned to them. route is a string kept next to the integer routeId.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class Employees
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string ap_pat { get; set; }
        public string ap_mat { get; set; }
        public string user { get; set; }
        public string pass { get; set; }
        public int status { get; set; }
        public int routeId { get; set; }
        public int businessId { get; set; }
        public string route { get; set; }
        public int carId { get; set; }
        public int userIdRoute { get; set; }
        public int kmInitial { get; set; }
        public int kmFinal { get; set; }

        public Employees()
        {
            // id, status, routeId and businessId start at -1, so an unset value differs from a
            // real 0. carId, userIdRoute and the two readings start at 0.
            id = -1;
            nombre = string.Empty;
            ap_pat = string.Empty;
            ap_mat = string.Empty;
            user = string.Empty;
            pass = string.Empty;
            status = -1;
            routeId = -1;
            businessId = -1;
            route = string.Empty;
            carId = 0;
            userIdRoute = 0;
            kmInitial = 0;
            kmFinal = 0;
        }
    }
}
