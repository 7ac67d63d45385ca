/*
 * Links a client to a business and a numeric route, with all three ids starting at 0.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class ClientsOxxo
    {
        public int clientId { get; set; }
        public int businessId { get; set; }
        public int route { get; set; }

        public ClientsOxxo()
        {
        clientId = 0;
        businessId = 0;
        route = 0;
        }
    }
}
