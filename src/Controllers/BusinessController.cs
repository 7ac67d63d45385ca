/*
 * Serves the company catalogue over HTTP. The two GET actions get SQL from DataBase, run it
 * through Buscar, map each row into a Business and wrap the list in a ResponseModell. POST inserts
 * a company name and PUT renames a company by id. Every GET answers with HTTP 200, so callers must
 * check Status. When Buscar returns null, Data holds a single default Business and Message carries
 * the error text that DataBase stored in Global.messageApi.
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
	public class BusinessController : ApiController{
		//WEB API CALLED (ROUTES) FORM "GET"
		[Route("api/business/")]
		public HttpResponseMessage Get(){
			DataBase database = new DataBase ();
			ResponseModell response = new ResponseModell ();
			List<Business> businessList = new List<Business> ();
			Global.createConection ();
			MySqlDataReader reader = database.Buscar (Global.conectionString, database.queryBusiness());
			if (reader == null) {
				Business business = new Business (); 
				businessList.Add (business);
				response.Data = businessList;
				response.Status = false;
				response.Message = Global.messageApi;
			} else {
				while (reader.Read ()) {
					Business business = new Business ();
					// Columns are read by position and follow the SELECT list of queryBusiness:
					// id, nombre_com, then the six parametros_empresa columns.
					business.id = int.Parse(reader[0].ToString());
					business.nombre = reader[1].ToString();
					business.precios_producto = int.Parse (reader [2].ToString ());
					business.inventario = int.Parse (reader [3].ToString ());
					business.pedidos = int.Parse (reader [4].ToString ());
					business.obsequios = int.Parse (reader [5].ToString ());
					business.devoluciones = int.Parse (reader [6].ToString ());
					business.cobranza = int.Parse (reader [7].ToString ());
					businessList.Add (business);
				}
				reader.Close ();
				// Buscar leaves its connection open so the reader can be used, which is why
				// database.close() runs only after the reader has been read and closed.
				database.close ();
				response.Data = businessList;
				response.Status = true;
				response.Message = "Se recuperaron datos de forma exitosa";
			}
			return Request.CreateResponse (HttpStatusCode.OK, response);
		}

		//WEB BUSINESS CALLED (ROUTES) FORM "GET" API JOINS
		[Route("api/business/{businessId:int}/")]
		public HttpResponseMessage Get(int businessId){
			DataBase database = new DataBase ();
			ResponseModell response = new ResponseModell ();
			List<Business> businessList = new List<Business> ();
			Global.createConection ();
			MySqlDataReader reader = database.Buscar (Global.conectionString, database.queryBusinessId(businessId));
			if (reader == null) {
				Business business = new Business (); 
				businessList.Add (business);
				response.Data = businessList;
				response.Status = false;
				response.Message = Global.messageApi;
			} else {
				while (reader.Read ()) {
					Business business = new Business ();
					// queryBusinessId returns the same eight columns, but only id and name are
					// mapped here, so the other Business fields keep their defaults.
					business.id = int.Parse(reader[0].ToString());
					business.nombre = reader[1].ToString();
					businessList.Add (business);
				}
				reader.Close ();
				database.close ();
				response.Data = businessList;
				response.Status = true;
				response.Message = "Se recuperaron datos de forma exitosa";
			}
			return Request.CreateResponse (HttpStatusCode.OK, response);

		}

		[Route("api/business/")]
		public void Post([FromBody]Models.Business business) {
			Global.createConection ();
			DataBase database = new DataBase ();
			// A null name is stored as an empty string, and EscapeString escapes special
			// characters before the value is placed inside the quoted literal.
			string consulta = "INSERT INTO cat_empresas (" + 
				"nombre_com) " + 
				"VALUES" + 
				"('" + MySqlHelper.EscapeString (business.nombre ?? "") + "')";
			database.insert (Global.conectionString, consulta);

		}

		[Route("api/business/")]
		public void Put([FromBody]Models.Business business) {
			Global.createConection ();
			DataBase database = new DataBase ();
			string consulta = "UPDATE cat_empresas SET " +
				"nombre_com = @nombre WHERE id = @id";
			// insert runs the UPDATE inside a transaction and returns 1 on commit or 0 after
			// rollback. This void action does not pass that value on to the client.
			database.insert (Global.conectionString, consulta, new MySqlParameter ("@nombre", business.nombre ?? ""), new MySqlParameter ("@id", business.id));
		}

		public void Delete(int id) {
		}
	}
}
