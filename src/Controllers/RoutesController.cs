/*
 * Reads and adds route records for a business over HTTP. The two GET actions build their own
 * DataBase, call Global.createConection before reading Global.conectionString, and run the query
 * text from DataBase through Buscar. They map id, ruta, responsable and supervisor by column
 * position into Routes objects and send them in a ResponseModell with HTTP 200. The POST action
 * takes a Routes from the request body, builds an INSERT into cat_rutas and passes it to
 * DataBase.insert. A zero result from insert becomes an error response.
 */
using TALVITIX.Database;
using TALVITIX.Models;
using TALVITIX.utils;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;

namespace TALVITIX.Controllers
{
    public class RoutesController : ApiController
    {
        //api/business/{id}/routes
        [Route("api/business/{businessId:int}/routes/")]
        public HttpResponseMessage Get(int businessId)
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<Routes> lista = new List<Routes>();
            Global.createConection();
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryRoutes(businessId));
            // A null reader returns one default Routes, Status false and the Global.messageApi
            // text.
            if (reader == null)
            {
                Routes route = new Routes();
                lista.Add(route);
                response.Data = lista;
                response.Status = false;
                response.Message = Global.messageApi;
            }
            else
            {
                while (reader.Read())
                {
                    Routes route = new Routes();
                    // All four columns must hold integers in this order. A NULL or text value
                    // makes int.Parse throw FormatException.
                    route.id = int.Parse(reader[0].ToString());
                    route.ruta = int.Parse(reader[1].ToString());
                    route.responsable = int.Parse(reader[2].ToString());
                    route.supervisor = int.Parse(reader[3].ToString());
                    lista.Add(route);
                }
                // An empty result set gives an empty list with Status true.
                reader.Close();
                database.close();
                response.Data = lista;
                response.Status = true;
                response.Message = "Se recuperaron datos de forma exitosa";
            }
            return Request.CreateResponse(HttpStatusCode.OK, response);
        }
        //api/business/{id}/routes/{id_rutas} 
        [Route("api/business/{businessId}/routes/{routeId:int}/")]
        public HttpResponseMessage Get(int businessId,int routeId)
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<Routes> lista = new List<Routes>();
            Global.createConection();
            // businessId and routeId go to queryRoutesId in that order. Otherwise this action
            // mirrors the business-wide one, including the 200 OK on a null reader.
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryRoutesId(businessId,routeId));
            if (reader == null)
            {
                Routes route = new Routes();
                lista.Add(route);
                response.Data = lista;
                response.Status = false;
                response.Message = Global.messageApi;
            }
            else
            {
                while (reader.Read())
                {
                    Routes route = new Routes();
                    route.id = int.Parse(reader[0].ToString());
                    route.ruta = int.Parse(reader[1].ToString());
                    route.responsable = int.Parse(reader[2].ToString());
                    route.supervisor = int.Parse(reader[3].ToString());
                    lista.Add(route);
                }
                reader.Close();
                database.close();
                response.Data = lista;
                response.Status = true;
                response.Message = "Se recuperaron datos de forma exitosa";
            }
            return Request.CreateResponse(HttpStatusCode.OK, response);
        }
        //api/routes/
        [Route("api/routes/")]
        public void Post([FromBody]Routes route, int typeConection = 0)
        {
            Global.createConection();
            DataBase database = new DataBase();
            // Only ruta, responsable and supervisor are written; the route's id is left out of the
            // statement. With ruta 5, responsable 12 and supervisor 3, the text ends in VALUES (5,
            // 12, 3).
            string query = "INSERT INTO cat_rutas (ruta, responsable, supervisor) VALUES (" + route.ruta + ", " + route.responsable + ", " + route.supervisor + ")";
            // A return of 0 from insert is treated as failure and becomes HTTP 412 with an error
            // message. Any other value lets the void action finish, which Web API sends as 204 No
            // Content.
            if (database.insert(Global.conectionString, query) == 0)
            {
                throw new HttpResponseException(Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed, "Ocurrio un error al agregar la ruta"));
            }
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
