/*
 * Returns agency prices for a route as JSON over HTTP GET, either for every product on the route
 * or for one route and product pair. Both ids come from int-constrained URL segments. Each action
 * makes a new DataBase, calls Global.createConection before using Global.conectionString, asks
 * DataBase for the query text and runs it through Buscar. Rows are mapped by position into
 * PricesAgencies objects and wrapped in a ResponseModell. The HTTP status is 200 OK whether or not
 * a reader came back.
 */
using TALVITIX.Database;
using TALVITIX.Models;
using TALVITIX.utils;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace TALVITIX.Controllers
{
    public class PricesAgenciesController : ApiController
    {
        [Route("api/routes/{routeId:int}/pricesAgencies/")]
        public HttpResponseMessage Get(int routeId)
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<PricesAgencies> lista = new List<PricesAgencies>();
            Global.createConection();
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryPricesAgencias(routeId));
            // When Buscar yields null, Data still carries one default PricesAgencies rather than
            // an empty list, with Status false and Message taken from Global.messageApi.
            if (reader == null)
            {
                PricesAgencies price = new PricesAgencies();
                lista.Add(price);
                response.Data = lista;
                response.Status = false;
                response.Message = Global.messageApi;
            }
            else
            {
                while (reader.Read())
                {
                    PricesAgencies price = new PricesAgencies();
                    price.ruta = int.Parse(reader[0].ToString());
                    price.producto = int.Parse(reader[1].ToString());
                    // costo and precio pass through the column's ToString and float.Parse, both
                    // under the current culture, so a value of 12.50 becomes 12.5f. A float keeps
                    // only about seven significant digits, so 123456.789 reads back as roughly
                    // 123456.8.
                    price.costo = float.Parse(reader[2].ToString());
                    price.precio = float.Parse(reader[3].ToString());
                    lista.Add(price);
                }
                // Closing happens after the loop. Zero matching rows give an empty list with
                // Status true, which differs from the null-reader case in both Status and list
                // length.
                reader.Close();
                database.close();
                response.Data = lista;
                response.Status = true;
                response.Message = "Se recuperaron datos de forma exitosa";
            }
            return Request.CreateResponse(HttpStatusCode.OK, response);
        }
        [Route("api/routes/{routeId:int}/products/{productoId:int}/pricesAgencies/")]
        public HttpResponseMessage Get(int routeId, int productoId)
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<PricesAgencies> lista = new List<PricesAgencies>();
            Global.createConection();
            // Both route values go to queryPricesAgenciasId in the order routeId, productoId.
            // Everything else repeats the single-id action, including the 200 OK in both branches.
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryPricesAgenciasId(routeId, productoId));
            if (reader == null)
            {
                PricesAgencies price = new PricesAgencies();
                lista.Add(price);
                response.Data = lista;
                response.Status = false;
                response.Message = Global.messageApi;
            }
            else
            {
                while (reader.Read())
                {
                    PricesAgencies price = new PricesAgencies();
                    price.ruta = int.Parse(reader[0].ToString());
                    price.producto = int.Parse(reader[1].ToString());
                    price.costo = float.Parse(reader[2].ToString());
                    price.precio = float.Parse(reader[3].ToString());
                    lista.Add(price);
                }
                reader.Close();
                database.close();
                response.Data = lista;
                response.Status = true;
                response.Message = "Se recuperaron datos de forma exitosa";
            }
            return Request.CreateResponse(HttpStatusCode.OK, response);
        }
        // POST api/<controller>
        public void Post(int typeConection, [FromBody]string Emp)
        {
        }

        // PUT api/<controller>/5
        public void Put(int id, [FromBody]string value)
        {
        }

        // DELETE api/<controller>/5
        public void Delete(int id)
        {
        }
    }
}
