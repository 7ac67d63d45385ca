/*
 * Reads folio counters for a business, optionally narrowed to one route, and inserts new folios.
 * The two Get actions differ only in the query DataBase builds (queryFolios or
 * queryFoliosRouteId); both map columns 0 to 6 of each row into Folios and wrap the list in a
 * ResponseModell sent with HTTP 200. A null reader gives one default Folios and Status false, with
 * a fixed message instead of Global.messageApi. Post builds a single INSERT from the body and runs
 * it without looking at the result.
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
    public class FoliosController : ApiController
    {
        [Route("api/business/{businessId:int}/folios/")]
        public HttpResponseMessage Get(int businessId)
        {
            DataBase bdConection = new DataBase();
            ResponseModell responseModell = new ResponseModell();
            List<Folios> folios = new List<Folios>();
            Global.createConection();
            MySqlDataReader dt = bdConection.Buscar(Global.conectionString, bdConection.queryFolios(businessId));

            if (dt == null)
            {
                Folios folio = new Folios();
                folios.Add(folio);
                responseModell.Data = folios;
                responseModell.Status = false;
                responseModell.Message = "No se recuperaron datos de folios";
            }
            else
            {
                while (dt.Read())
                {
                    // Five of the seven columns go through int.Parse, so a NULL or non-numeric
                    // folioId, folioCurrent, status, routeId or businessId throws.
                    Folios folio = new Folios
                    {
                        folioId = int.Parse(dt[0].ToString()),
                        serie = dt[1].ToString(),
                        concept = dt[2].ToString(),
                        folioCurrent = int.Parse(dt[3].ToString()),
                        status = int.Parse(dt[4].ToString()),
                        routeId = int.Parse(dt[5].ToString()),
                        businessId = int.Parse(dt[6].ToString())
                    };

                    folios.Add(folio);
                }
                dt.Close();
                bdConection.close();

                responseModell.Data = folios;
                responseModell.Status = true;
                responseModell.Message = "Se recuperaron datos de forma exitosa";
            }

            return Request.CreateResponse(HttpStatusCode.OK, responseModell);
        }


        /// <summary>
        /// This route puts businessId before routeId, unlike the clients endpoints, and the
        /// arguments reach queryFoliosRouteId in that same order.
        /// </summary>
        [Route("api/business/{businessId:int}/routes/{routeId:int}/folios/")]
        public HttpResponseMessage Get(int businessId, int routeId)
        {
            DataBase bdConection = new DataBase();
            ResponseModell responseModell = new ResponseModell();
            List<Folios> folios = new List<Folios>();
            Global.createConection();
            MySqlDataReader dt = bdConection.Buscar(Global.conectionString, bdConection.queryFoliosRouteId(businessId, routeId));

            if (dt == null)
            {
                Folios folio = new Folios();
                folios.Add(folio);
                responseModell.Data = folios;
                responseModell.Status = false;
                responseModell.Message = "No se recuperaron datos de folios";
            }
            else
            {
                while (dt.Read())
                {
                    Folios folio = new Folios
                    {
                        folioId = int.Parse(dt[0].ToString()),
                        serie = dt[1].ToString(),
                        concept = dt[2].ToString(),
                        folioCurrent = int.Parse(dt[3].ToString()),
                        status = int.Parse(dt[4].ToString()),
                        routeId = int.Parse(dt[5].ToString()),
                        businessId = int.Parse(dt[6].ToString())
                    };

                    folios.Add(folio);
                }
                dt.Close();
                bdConection.close();

                responseModell.Data = folios;
                responseModell.Status = true;
                responseModell.Message = "Se recuperaron datos de forma exitosa";
            }

            return Request.CreateResponse(HttpStatusCode.OK, responseModell);
        }

        /// <summary>
        /// Returns void, so a call that completes answers 204 No Content whatever insert returns.
        /// </summary>
        public void Post([FromBody] Folios folio)
        {
            Global.createConection();
            DataBase bdConection = new DataBase();
            // Only serie and concept are escaped and quoted; folioCurrent, status, routeId and
            // businessId are concatenated as their ToString() text without quotes. Example: serie
            // A, concept VENTA, folioCurrent 10, status 1, routeId 3 and businessId 2 give VALUES
            // ('A', 'VENTA', 10, 1, 3, 2).
            string queryData = "INSERT INTO folios (serie, concept, folioCurrent, status, routeId, businessId) " +
                "VALUES ('"+Escape(folio.serie)+"', '"+Escape(folio.concept)+"', "+folio.folioCurrent+", "+folio.status+", "+folio.routeId+", "+folio.businessId+")";
            bdConection.insert(Global.conectionString, queryData);
        }

        // PUT api/<controller>/5
        public void Put(int id, [FromBody] string value)
        {
        }

        // DELETE api/<controller>/5
        public void Delete(int id)
        {
        }

        /// <summary>
        /// A string-only escaping helper: null becomes an empty string, and the caller supplies the
        /// surrounding quotes.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
    }
}
