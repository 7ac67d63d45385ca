/*
 * Holds every field of one client: its ids, classification, address, invoicing data, credit terms,
 * and its route with a value per weekday. Almost all values are strings, including discount,
 * credit, amountCredit and daysCreditInvoice, so any arithmetic on them needs a parse first. Only
 * clientId, businessId, subCategoria and clase are integers. The constructor sets each string to
 * empty and each integer to 0, so no property starts null.
 */
using System.Web;

namespace TALVITIX.Models
{
    public class Clients
    {
        public int clientId { get; set; }
        public int businessId { get; set; }
        public string typeClient { get; set; }
        public string area { get; set; }
        public string canal { get; set; }
        public string type { get; set; }
        public string name { get; set; }
        public string address { get; set; }
        public string colony { get; set; }
        public string postalCode { get; set; }
        public string invoice { get; set; }
        public string nameInvoice { get; set; }
        /// <summary>
        /// A second set of name, address, colony and postal code, kept apart from the plain address
        /// fields above.
        /// </summary>
        public string addressInvoice { get; set; }
        public string colonyInvoice { get; set; }
        public string postalCodeInvoice { get; set; }
        public string rfc { get; set; }
        public string telephone { get; set; }
        public string email { get; set; }
        /// <summary>
        /// discount, credit, amountCredit and daysCreditInvoice are strings, and an empty value,
        /// which is the constructor default, will not parse as a number.
        /// </summary>
        public string discount { get; set; }
        public string credit { get; set; }
        public string amountCredit { get; set; }
        public string daysCreditInvoice { get; set; }
        public string route { get; set; }
        public string frecuencia { get; set; }
        /// <summary>
        /// There is one string per weekday from monday to sunday, next to route and frecuencia, and
        /// the constructor leaves all seven empty.
        /// </summary>
        public string monday { get; set; }
        public string tuesday { get; set; }
        public string wednesday { get; set; }
        public string thursday { get; set; }
        public string friday { get; set; }
        public string saturday { get; set; }
        public string sunday { get; set; }
        /// <summary>
        /// subCategoria and clase are the only integers besides the two ids, so their default is 0
        /// rather than an empty string.
        /// </summary>
        public int subCategoria { get; set; }
        public int clase { get; set; }
        public string city { get; set; }
        public string municipility { get; set; }
        public string state { get; set; }
        public string factura { get; set; }
        public string producto_iva { get; set; }

        public Clients(){
            clientId = 0;
            businessId = 0;
            typeClient = string.Empty; 
            area = string.Empty;
            canal = string.Empty;
            type = string.Empty;
            name = string.Empty;
            address = string.Empty;
            colony = string.Empty;
            postalCode = string.Empty;
            invoice = string.Empty;
            nameInvoice = string.Empty;
            addressInvoice = string.Empty;
            colonyInvoice = string.Empty;
            postalCodeInvoice = string.Empty;
            rfc = string.Empty;
            telephone = string.Empty;
            email = string.Empty;
            discount = string.Empty;
            credit = string.Empty;
            amountCredit = string.Empty;
            daysCreditInvoice = string.Empty;
            route = string.Empty;
            frecuencia = string.Empty;
            monday = string.Empty;
            tuesday = string.Empty;
            wednesday = string.Empty;
            thursday = string.Empty;
            friday = string.Empty;
            saturday = string.Empty;
            sunday = string.Empty;
            subCategoria = 0;
            clase = 0;
            city = string.Empty;
            municipility = string.Empty;
            state = string.Empty;
            factura = string.Empty;
            producto_iva = string.Empty;
        }


    }
}
