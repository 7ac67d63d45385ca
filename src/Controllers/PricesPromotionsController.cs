/*
 * Exposes promotion price rows over HTTP GET, either all of them or those filtered by a product id
 * from the URL. Each request builds its own DataBase, calls Global.createConection before reading
 * Global.conectionString, and runs the query text from DataBase through Buscar. Seven columns per
 * row are copied into a PricesPromotions object. Only the first column is parsed as a number; the
 * rest are passed on as text. The list goes out inside a ResponseModell with HTTP 200 in every
 * handled case.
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
    public class PricesPromotionsController : ApiController
    {
        [Route("api/pricesPromotions/")]
        public HttpResponseMessage Get()
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<PricesPromotions> lista = new List<PricesPromotions>();
            Global.createConection();
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryPricesPromotions());
            // A null reader produces a one-element list holding a default PricesPromotions, with
            // Status false and the Global.messageApi text.
            if (reader == null)
            {
                PricesPromotions price = new PricesPromotions();
                lista.Add(price);
                response.Data = lista;
                response.Status = false;
                response.Message = Global.messageApi;
            }
            else
            {
                while (reader.Read())
                {
                    PricesPromotions price = new PricesPromotions();
                    // Only id is converted, so only a NULL or non-numeric first column makes a row
                    // throw FormatException. The other columns become strings, and a NULL becomes
                    // an empty string.
                    price.id = int.Parse(reader[0].ToString());
                    price.cliente = reader[1].ToString();
                    price.producto = reader[2].ToString();
                    price.descuento = reader[3].ToString();
                    price.descripcion_descuento = reader[4].ToString();
                    // fecha_inicio and fecha_fin are the ToString text of columns 5 and 6. No date
                    // parsing happens here, so their format follows the value's type and the
                    // server's current culture.
                    price.fecha_inicio = reader[5].ToString();
                    price.fecha_fin = reader[6].ToString();
                    lista.Add(price);
                }
                // Reaching this point with no rows yields an empty list and Status true.
                reader.Close();
                database.close();
                response.Data = lista;
                response.Status = true;
                response.Message = "Se recuperaron datos de forma exitosa";
            }
            return Request.CreateResponse(HttpStatusCode.OK, response);
        }
        [Route("api/products/{productId:int}/pricesPromotions/")]
        public HttpResponseMessage Get(int productId)
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<PricesPromotions> lista = new List<PricesPromotions>();
            Global.createConection();
            // The productId route value is guaranteed to be an integer by the :int constraint, and
            // it changes only the query text. Mapping and response shape match the parameterless
            // action.
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryPricesPromotionsId(productId));
            if (reader == null)
            {
                PricesPromotions price = new PricesPromotions();
                lista.Add(price);
                response.Data = lista;
                response.Status = false;
                response.Message = Global.messageApi;
            }
            else
            {
                while (reader.Read())
                {
                    PricesPromotions price = new PricesPromotions();
                    price.id = int.Parse(reader[0].ToString());
                    price.cliente = reader[1].ToString();
                    price.producto = reader[2].ToString();
                    price.descuento = reader[3].ToString();
                    price.descripcion_descuento = reader[4].ToString();
                    price.fecha_inicio = reader[5].ToString();
                    price.fecha_fin = reader[6].ToString();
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
