/*
 * Serves read-only HTTP GET endpoints that return Obsequios rows, either all of them or only those
 * for one product id taken from the URL. Each action creates its own DataBase helper and calls
 * Global.createConection before reading the shared Global.conectionString. It runs the query text
 * that DataBase builds through Buscar and maps each row by column position into an Obsequios
 * object. The list goes out inside a ResponseModell whose Status and Message report the outcome.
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
    public class ObsequiosController : ApiController
    {
        [Route("api/obsequios/")]
        public HttpResponseMessage Get()
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<Obsequios> lista = new List<Obsequios>();
            Global.createConection();
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryObsequios());
            // A null reader is the only failure case handled here. The client then gets a list
            // holding one Obsequios with default field values, Status false and the text of
            // Global.messageApi.
            if (reader == null)
            {
                Obsequios obs = new Obsequios();
                lista.Add(obs);
                response.Data = lista;
                response.Status = false;
                response.Message = Global.messageApi;
            }
            else
            {
                while (reader.Read())
                {
                    Obsequios obs = new Obsequios();
                    // Columns are read by ordinal, so the query's SELECT order must stay cliente,
                    // producto, por_cada, obsequio. A NULL column turns into an empty string,
                    // which int.Parse rejects with FormatException.
                    obs.cliente = int.Parse(reader[0].ToString());
                    obs.producto = int.Parse(reader[1].ToString());
                    obs.por_cada = int.Parse(reader[2].ToString());
                    obs.obsequio = int.Parse(reader[3].ToString());
                    lista.Add(obs);
                }
                // Reader and connection are closed only after the loop has consumed every row. A
                // query that matches nothing still reaches this point and yields an empty list
                // with Status true.
                reader.Close();
                database.close();
                response.Data = lista;
                response.Status = true;
                response.Message = "Se recuperaron datos de forma exitosa";
            }
            // HTTP 200 OK is sent in both branches, so a client tells success from failure only by
            // Status.
            return Request.CreateResponse(HttpStatusCode.OK, response);
        }
        [Route("api/products/{productId:int}/obsequios/")]
        public HttpResponseMessage Get(int productId)
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<Obsequios> lista = new List<Obsequios>();
            Global.createConection();
            // Same flow as the parameterless Get; only the query text differs. It is built from
            // productId, which the :int route constraint guarantees is an integer.
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryObsequiosId(productId));
            if (reader == null)
            {
                Obsequios obs = new Obsequios();
                lista.Add(obs);
                response.Data = lista;
                response.Status = false;
                response.Message = Global.messageApi;
            }
            else
            {
                while (reader.Read())
                {
                    Obsequios obs = new Obsequios();
                    obs.cliente = int.Parse(reader[0].ToString());
                    obs.producto = int.Parse(reader[1].ToString());
                    obs.por_cada = int.Parse(reader[2].ToString());
                    obs.obsequio = int.Parse(reader[3].ToString());
                    lista.Add(obs);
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
