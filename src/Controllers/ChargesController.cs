/*
 * Lists unpaid customer orders as charges for a route and company, either for all clients or for
 * one client. The route-wide action computes each balance in C# from the order total and the sum
 * of its active payments. The per-client action takes a balance already computed in SQL. Both
 * format the order date as yyyy-MM-dd and return HTTP 200, with Status showing whether the query
 * ran.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Collections.Generic;
using TALVITIX.Models;
using TALVITIX.Database;
using TALVITIX.utils;
using MySql.Data.MySqlClient;

namespace TALVITIX.Controllers{
	public class ChargesController : ApiController{
		[Route("api/routes/{routeId:int}/business/{businessId:int}/charges/")]
		public HttpResponseMessage Get(int routeId, int businessId){
			DataBase database = new DataBase ();
			ResponseModell response = new ResponseModell ();
			List<Charges> chargesList = new List<Charges> ();
			Global.createConection ();
			MySqlDataReader reader = database.Buscar (Global.conectionString, database.queryChargesRouteId(routeId, businessId));
			if (reader == null) {
				Charges charge = new Charges (); 
				chargesList.Add (charge);
				response.Data = chargesList;
				response.Status = false;
				response.Message = "No se recuperaron datos de cargos";
			} else {
				while (reader.Read ()) {
					// Column 1 is the order total and column 2 the IFNULL-ed sum of payments with
					// status 1; for example, a total of 500 with 200 paid gives 300.
					double total = double.Parse(reader [1].ToString()) - double.Parse(reader [2].ToString());

					//VALIDANDO QUE SEA MAYOR
					if (total > 0) {
						Charges charge = new Charges();
						charge.clientId = int.Parse(reader[0].ToString());
						// The balance is sent as text from double.ToString, so 300.0 becomes "300"
						// and 150.5 becomes "150.5".
						charge.total = total.ToString();
						charge.chargeId = int.Parse(reader[3].ToString());
						charge.date = Convert.ToDateTime(reader[4]).ToString("yyyy-MM-dd");
						charge.folio = reader[5].ToString();
						chargesList.Add(charge);
					}


				}
				reader.Close ();
				database.close ();
				response.Data = chargesList;
				response.Status = true;
				response.Message = "Se recuperaron datos de forma exitosa";
			}
			return Request.CreateResponse (HttpStatusCode.OK, response);

		}
			
		[Route("api/routes/{routeId:int}/business/{businessId:int}/clients/{clientId:int}/charges/")]
		public HttpResponseMessage Get(int routeId, int businessId, int clientId){
			DataBase database = new DataBase ();
			ResponseModell response = new ResponseModell ();
			List<Charges> chargesList = new List<Charges> ();
			Global.createConection ();
			// queryChargesId inner-joins the payments table, so orders with no payment are not
			// returned. Column 1 already holds the total minus the sum of all their payments.
			MySqlDataReader reader = database.Buscar (Global.conectionString, database.queryChargesId(routeId, businessId, clientId));
			if (reader == null) {
				Charges charge = new Charges (); 
				chargesList.Add (charge);
				response.Data = chargesList;
				response.Status = false;
				response.Message = Global.messageApi;
			} else {
				while (reader.Read ()) {
					Charges charge = new Charges();
					charge.clientId = int.Parse(reader[0].ToString());
					charge.total = reader[1].ToString();
					charge.chargeId = int.Parse(reader[2].ToString());
					charge.date = Convert.ToDateTime(reader[3]).ToString("yyyy-MM-dd");
					charge.folio = reader[4].ToString();
					chargesList.Add(charge);
				}
				reader.Close ();
				database.close ();
				response.Data = chargesList;
				response.Status = true;
				response.Message = "Se recuperaron datos de forma exitosa";
			}
			return Request.CreateResponse (HttpStatusCode.OK, response);

		}

		public void Post(int typeConection, [FromBody]string Emp) {
		}

		public void Put(int id, [FromBody]string value) {
		}

		public void Delete(int id) {
		}
	}
}
