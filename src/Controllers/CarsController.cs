/*
 * Returns the car with a given id that belongs to a given company, using queryCars. It follows the
 * same convention as the other controllers: HTTP 200 every time, with Status false and one empty
 * Cars item when Buscar returns null.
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
	public class CarsController : ApiController{
		
		//WEB BUSINESS CALLED (ROUTES) FORM "GET" API JOINS
		[Route("api/cars/{carId:int}/business/{businessId:int}/")]
		public HttpResponseMessage Get(int carId, int businessId){
			DataBase database = new DataBase ();
			ResponseModell response = new ResponseModell ();
			List<Cars> carsList = new List<Cars> ();
			Global.createConection ();
			// queryCars inner-joins cat_rutas, so only cars assigned to a route come back, one row
			// for each route that uses the car.
			MySqlDataReader reader = database.Buscar (Global.conectionString, database.queryCars(carId, businessId));
			if (reader == null) {
				Cars cars = new Cars (); 
				carsList.Add (cars);
				response.Data = carsList;
				response.Status = false;
				response.Message = Global.messageApi;
			} else {
				while (reader.Read ()) {
					Cars cars = new Cars ();
					cars.carId = int.Parse(reader[0].ToString());
					cars.businessId = int.Parse(reader[1].ToString());
					cars.kmInitial = int.Parse(reader[2].ToString());
					cars.kmFinal = int.Parse(reader[2].ToString());
					carsList.Add (cars);
				}
				reader.Close ();
				database.close ();
				response.Data = carsList;
				response.Status = true;
				response.Message = "Se recuperaron datos de forma exitosa";
			}
			return Request.CreateResponse (HttpStatusCode.OK, response);

		}
	}
}
