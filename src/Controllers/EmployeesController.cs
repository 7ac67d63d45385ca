/*
 * Reads the employees of a business, either all of them or one by id, and returns them in a
 * ResponseModell with HTTP 200. Both Get actions run a query built by DataBase (queryEmployees or
 * queryEmployeesId) through Buscar and map each reader row by column position into Employees,
 * using the same column layout. A null reader produces a one-item list holding a default
 * Employees, with Status false and Global.messageApi as the message. Otherwise every row is
 * returned with Status true, and the reader and connection are closed.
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
    public class EmployeesController : ApiController
    {
        /// <summary>
        /// Lists all employees of the business; the :int constraint keeps non-numeric ids from
        /// matching this route.
        /// </summary>
        [Route("api/business/{businessId:int}/employees/")]
        public HttpResponseMessage Get(int businessId)
        {
            DataBase bdConection = new DataBase();
            ResponseModell responseModell = new ResponseModell();
            List<Employees> employee = new List<Employees>();

            Global.createConection();
            MySqlDataReader dt = bdConection.Buscar(Global.conectionString, bdConection.queryEmployees(businessId));

            // On this failure path the response is still HTTP 200, so only Status tells the caller
            // that nothing was read.
            if (dt == null)
            {
                Employees emp = new Employees();
                employee.Add(emp);
                responseModell.Data = employee;
                responseModell.Status = false;
                responseModell.Message = Global.messageApi;
            }
            else
            {

                while (dt.Read())
                {

                    // Column 5 is not read, so status, routeId and the fields after them start at
                    // column 6. Each int.Parse throws if its column is NULL or not a number.
                    Employees emp = new Employees
                    {
                        id = int.Parse(dt[0].ToString()),
                        nombre = dt[1].ToString(),
                        ap_pat = dt[2].ToString(),
                        ap_mat = dt[3].ToString(),
                        user = dt[4].ToString(),
                        status = int.Parse(dt[6].ToString()),
                        routeId = int.Parse(dt[7].ToString()),
                        businessId = int.Parse(dt[8].ToString()),
                        route = dt[9].ToString(),
                        carId = int.Parse(dt[10].ToString()),
                        userIdRoute = int.Parse(dt[11].ToString()),
                        kmInitial = int.Parse(dt[12].ToString()),
                        kmFinal = int.Parse(dt[12].ToString())
                    };

                    employee.Add(emp);

                }
                dt.Close();
                bdConection.close();

                responseModell.Data = employee;
                responseModell.Status = true;
                responseModell.Message = "Se recuperaron datos de forma exitosa";
            }

            return Request.CreateResponse(HttpStatusCode.OK, responseModell);
        }

        /// <summary>
        /// The same lookup narrowed to one employee, and the result is still a list. If Buscar
        /// returns a reader with no rows, the list is empty yet Status is true.
        /// </summary>
        [Route("api/business/{businessId:int}/employees/{employeeId:int}/")]
        public HttpResponseMessage Get(int businessId, int employeeId)
        {
            DataBase bdConection = new DataBase();
            ResponseModell responseModell = new ResponseModell();
            List<Employees> employee = new List<Employees>();
            Global.createConection();
            MySqlDataReader dt = bdConection.Buscar(Global.conectionString, bdConection.queryEmployeesId(businessId, employeeId));

            if (dt == null)
            {
                Employees emp = new Employees();
                employee.Add(emp);
                responseModell.Data = employee;
                responseModell.Status = false;
                responseModell.Message = Global.messageApi;
            }
            else
            {
                while (dt.Read())
                {
                    // Repeats the mapping of the list action; any change to the SELECT column
                    // order has to be applied to both.
                    Employees emp = new Employees
                    {
                        id = int.Parse(dt[0].ToString()),
                        nombre = dt[1].ToString(),
                        ap_pat = dt[2].ToString(),
                        ap_mat = dt[3].ToString(),
                        user = dt[4].ToString(),
                        status = int.Parse(dt[6].ToString()),
                        routeId = int.Parse(dt[7].ToString()),
                        businessId = int.Parse(dt[8].ToString()),
                        route = dt[9].ToString(),
                        carId = int.Parse(dt[10].ToString()),
                        userIdRoute = int.Parse(dt[11].ToString()),
                        kmInitial = int.Parse(dt[12].ToString()),
                        kmFinal = int.Parse(dt[12].ToString())
                    };
                    employee.Add(emp);
                }
                dt.Close();
                bdConection.close();
                responseModell.Data = employee;
                responseModell.Status = true;
                responseModell.Message = "Se recuperaron datos de forma exitosa";
            }

            return Request.CreateResponse(HttpStatusCode.OK, responseModell);
        }

        // POST api/<controller>
        public void Post(int typeConection, [FromBody]Employees Emp)
        {
        }

        // PUT api/<controller>/5
        public void Put(int id, [FromBody] string value)
        {
        }

        // DELETE api/<controller>/5
        public void Delete(int id)
        {
        }
    }
}
