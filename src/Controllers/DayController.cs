/*
 * Returns the day-control records of a route and company whose closing date is today, mapping each
 * control_dia row into a Day. As in the other controllers, the response is always HTTP 200. Status
 * false, with one empty Day in the list, signals that Buscar returned null.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Collections.Generic;
using TALVITIX.Models;
using TALVITIX.Database;
using TALVITIX.utils;
using MySql.Data.MySqlClient;

namespace TALVITIX.Controllers{
	public class DayController : ApiController{
		//WEB API CALLED (ROUTES) FORM "GET"
		[Route("api/routes/{routeId:int}/business/{businessId:int}/day/")]
		public HttpResponseMessage Get(int routeId, int businessId){
			DataBase database = new DataBase ();
			ResponseModell response = new ResponseModell ();
			List<Day> dayList = new List<Day> ();
			Global.createConection ();
			MySqlDataReader reader = database.Buscar (Global.conectionString, database.queryDay(routeId, businessId));
			if (reader == null) {
				Day day = new Day (); 
				dayList.Add (day);
				response.Data = dayList;
				response.Status = false;
				response.Message = Global.messageApi;
			} else {
				while (reader.Read ()) {
					Day day = new Day ();
					// queryDay uses SELECT *, so these positions depend on the column order of the
					// control_dia table. Date and time columns are passed through as the text the
					// provider produces.
					day.id = int.Parse(reader[0].ToString());
					day.id_empresa = int.Parse(reader[1].ToString());
					day.ruta = int.Parse(reader[2].ToString());
					day.fecha_inicio = reader[3].ToString();
					day.hora_inicio = reader[4].ToString();
					day.fecha_cierre = reader[5].ToString();
					day.hora_cierre = reader[6].ToString();
					day.status = int.Parse(reader[7].ToString());
					dayList.Add (day);
				}
				reader.Close ();
				database.close ();
				response.Data = dayList;
				response.Status = true;
				response.Message = "Se recuperaron datos de forma exitosa";
			}
			return Request.CreateResponse (HttpStatusCode.OK, response);

		}

		public void Post(int typeConection, [FromBody]string cliente) {
		}

		public void Put(int id, [FromBody]string cliente) {
		}

		public void Delete(int id) {
		}
	}
}
