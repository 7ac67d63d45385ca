/*
 * Records one payment against a charge: amount as a float, several ids, concept, date, hour,
 * status and way to pay.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class Payments
    {
        public float amount { get; set; }
        public int businessId { get; set; }
        public int chargeId { get; set; }
        public string concept { get; set; }
        public string date { get; set; }
        public int paymentId { get; set; }
        public int routeId { get; set; }
        public int status { get; set; }
        public int wayToPay { get; set; }
        public string hour { get; set; }
        public int userId { get; set; }

        public Payments()
        {
            amount = 0;
            // businessId, chargeId, paymentId, routeId and status start at -1 and wayToPay starts
            // at 1, while amount and userId start at 0.
            businessId = -1;
            chargeId = -1;
            concept = string.Empty;
            date = string.Empty;
            paymentId = -1;
            routeId = -1;
            status = -1;
            wayToPay = 1;
            hour = string.Empty;
            userId = 0;
        }
    }
}
