/*
 * Carries a car's id, its business id and its starting and ending odometer readings, all set to 0
 * by the constructor.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class Cars
    {
        public int carId { get; set; }
        public int businessId { get; set; }
        public int kmInitial { get; set; }
        public int kmFinal { get; set; }

        public Cars()
      
        {
        carId= 0;
        businessId= 0;
        kmInitial= 0;
        kmFinal= 0;
        }
    }
}
