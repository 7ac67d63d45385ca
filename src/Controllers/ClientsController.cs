/*
 * Serves the client list for one route and business as a ResponseModell over HTTP. Get takes the
 * query text from queryClients, runs it through DataBase.Buscar against Global.conectionString,
 * and maps each reader row by column position into a Clients object. A null reader yields a
 * one-item list holding an empty Clients with Status false; otherwise the mapped rows are returned
 * with Status true. Both cases answer HTTP 200, so callers must read Status to tell them apart.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using TALVITIX.Database;
using TALVITIX.Models;
using TALVITIX.utils;

namespace TALVITIX.Controllers
{
    /// <summary>
    /// Web API controller; Get is its only action with a body.
    /// </summary>
    public class ClientsController : ApiController
    {
       
        /// <summary>
        /// Both route values must be integers because of the :int constraints, so a request with
        /// other text never reaches this action.
        /// </summary>
        [Route("api/routes/{routeId:int}/business/{businessId:int}/clients/")]
        public HttpResponseMessage Get(int routeId, int businessId)
        {
            DataBase bdConection = new DataBase();
            ResponseModell responseModell = new ResponseModell();
            List<Clients> listClients = new List<Clients>();

            // Called before Global.conectionString is read on the next line.
            Global.createConection();
            MySqlDataReader dt = bdConection.Buscar(Global.conectionString, bdConection.queryClients(routeId, businessId));

            // A null reader is the failure signal from Buscar. The list still gets one default
            // Clients, so Data is not empty in this branch, and the message text comes from
            // Global.messageApi.
            if (dt == null)
            {
                Clients client = new Clients();
                listClients.Add(client);
                responseModell.Data = listClients;
                responseModell.Status = false;
                responseModell.Message = Global.messageApi;
            }
            else
            {
                while (dt.Read())
                {
                    // Columns are read by position, so the SELECT built by queryClients must keep
                    // this layout: 0 to 32 in order, then 35 to 37 for city, municipility and
                    // state, and 33 and 34 for factura and producto_iva. The int.Parse columns (0,
                    // 1, 31, 32) throw on NULL or non-numeric text, because DBNull turns into an
                    // empty string.
                    Clients client = new Clients
                    {
                        clientId = int.Parse(dt[0].ToString()),
                        businessId = int.Parse(dt[1].ToString()),
                        typeClient = dt[2].ToString(),
                        area = dt[3].ToString(),
                        canal = dt[4].ToString(),
                        type = dt[5].ToString(),
                        name = dt[6].ToString(),
                        address = dt[7].ToString(),
                        colony = dt[8].ToString(),
                        postalCode = dt[9].ToString(),
                        invoice = dt[10].ToString(),
                        nameInvoice = dt[11].ToString(),
                        addressInvoice = dt[12].ToString(),
                        colonyInvoice = dt[13].ToString(),
                        postalCodeInvoice = dt[14].ToString(),
                        rfc = dt[15].ToString(),
                        telephone = dt[16].ToString(),
                        email = dt[17].ToString(),
                        discount = dt[18].ToString(),
                        credit = dt[19].ToString(),
                        amountCredit = dt[20].ToString(),
                        daysCreditInvoice = dt[21].ToString(),
                        route = dt[22].ToString(),
                        frecuencia = dt[23].ToString(),
                        monday = dt[24].ToString(),
                        tuesday = dt[25].ToString(),
                        wednesday = dt[26].ToString(),
                        thursday = dt[27].ToString(),
                        friday = dt[28].ToString(),
                        saturday = dt[29].ToString(),
                        sunday = dt[30].ToString(),
                        subCategoria = int.Parse(dt[31].ToString()),
                        clase = int.Parse(dt[32].ToString()),
                        city = dt[35].ToString(),
                        municipility = dt[36].ToString(),
                        state = dt[37].ToString(),
                        factura = dt[33].ToString(),
                        producto_iva = dt[34].ToString()
                    };
                    listClients.Add(client);

                }
                // The reader and connection are closed only on this path, after every row has been
                // read.
                dt.Close();
                bdConection.close();
                responseModell.Data = listClients;
                responseModell.Status = true;
                responseModell.Message = "Se recuperaron datos de forma exitosa";

            }

            return Request.CreateResponse(HttpStatusCode.OK, responseModell);
        }

        // POST api/<controller>
        public void Post(int typeConection, [FromBody]string cliente)
        {
        }

        // PUT api/<controller>/5
        public void Put(int id, [FromBody]string cliente)
        {
        }

        // DELETE api/<controller>/5
        public void Delete(int id)
        {
        }
    }
}
