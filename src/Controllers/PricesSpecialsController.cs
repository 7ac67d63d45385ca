/*
 * Returns special prices per client and product over HTTP GET, for all products or for one product
 * id from the URL. Each action creates a DataBase, calls Global.createConection before reading
 * Global.conectionString, and runs DataBase's query text through Buscar. Four columns per row are
 * mapped by position into PricesSpecials. Results travel in a ResponseModell, and the HTTP status
 * is 200 OK both when data is found and when the reader is null.
 */
using TALVITIX.Database;
using TALVITIX.Models;
using TALVITIX.utils;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace TALVITIX.Controllers
{
    public class PricesSpecialsController : ApiController
    {
        [Route("api/pricesSpecials/")]
        public HttpResponseMessage Get()
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<PricesSpecials> lista = new List<PricesSpecials>();
            Global.createConection();
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryPricesSpecials());
            if (reader == null)
            {
                PricesSpecials price = new PricesSpecials();
                lista.Add(price);
                response.Data = lista;
                response.Status = false;
                // This null-reader case reports a fixed message instead of Global.messageApi. Data
                // still holds one default PricesSpecials, and Status is false.
                response.Message = "No se recuperaron datos de precios especiales";
            }
            else
            {
                while (reader.Read())
                {
                    PricesSpecials price = new PricesSpecials();
                    price.client = int.Parse(reader[0].ToString()); 
                    price.product = int.Parse(reader[1].ToString());
                    // costo and price use double.Parse on the current-culture ToString text, so
                    // they keep about fifteen significant digits. A NULL column gives an empty
                    // string and a FormatException.
                    price.costo = double.Parse(reader[2].ToString());
                    price.price = double.Parse(reader[3].ToString());
                    lista.Add(price);
                }
                // Zero matching rows still count as success: the client gets an empty list with
                // Status true.
                reader.Close();
                database.close();
                response.Data = lista;
                response.Status = true;
                response.Message = "Se recuperaron datos de forma exitosa";
            }
            return Request.CreateResponse(HttpStatusCode.OK, response);
        }
        [Route("api/products/{productId:int}/pricesSpecials/")]
        public HttpResponseMessage Get(int productId)
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<PricesSpecials> lista = new List<PricesSpecials>();
            Global.createConection();
            // Only the query text changes with productId. The :int route constraint keeps
            // non-numeric segments from reaching this action.
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryPricesSpecialsId(productId));
            if (reader == null)
            {
                PricesSpecials price = new PricesSpecials();
                lista.Add(price);
                response.Data = lista;
                response.Status = false;
                response.Message = "No se recuperaron datos de precios especiales";
            }
            else
            {
                while (reader.Read())
                {
                    PricesSpecials price = new PricesSpecials();
                    price.client = int.Parse(reader[0].ToString());
                    price.product = int.Parse(reader[1].ToString());
                    price.costo = double.Parse(reader[2].ToString());
                    price.price = double.Parse(reader[3].ToString());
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
        public void Post(int typeConection, [FromBody]PricesSpecials Emp)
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
