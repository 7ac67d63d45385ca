/*
 * Describes one charge to a client by ids, folio and date. total is kept as a string, and the
 * constructor starts strings empty and ids at 0.
 */
using TALVITIX.utils;
using System.Web;

namespace TALVITIX.Models
{
    public class Charges
    {
        public int clientId { get; set; }
        public string total { get; set; }
        public int chargeId { get; set; }
        public string date { get; set; }

        public string folio { get; set; }

        public Charges()
        {
        clientId = 0;
        total = string.Empty;
        chargeId = 0;
        date = string.Empty;
        folio = string.Empty;
        }
    }
}
