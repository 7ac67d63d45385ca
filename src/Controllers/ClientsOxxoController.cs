/*
 * Returns the clients of one route and business, each reduced to clientId, businessId and route,
 * wrapped in a ResponseModell. Get runs the text from queryClientsOxxo through DataBase.Buscar and
 * maps the first three columns of each row with int.Parse. A null reader gives a single empty
 * ClientsOxxo with Status false and Global.messageApi, and every outcome is sent with HTTP 200.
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
    public class ClientsOxxoController : ApiController
    {
        [Route("api/routes/{routeId:int}/business/{businessId:int}/clientsOxxo/")]
        public HttpResponseMessage Get(int routeId, int businessId)
        {
            DataBase bdConection = new DataBase();
            ResponseModell responseModell = new ResponseModell();
            List<ClientsOxxo> listClients = new List<ClientsOxxo>();

            Global.createConection();
            MySqlDataReader dt = bdConection.Buscar(Global.conectionString, bdConection.queryClientsOxxo(routeId, businessId));

            if (dt == null)
            {
                ClientsOxxo client = new ClientsOxxo();
                listClients.Add(client);
                responseModell.Data = listClients;
                responseModell.Status = false;
                responseModell.Message = Global.messageApi;
            }
            else
            {
                while (dt.Read())
                {
                    // All three columns are parsed as integers, so a NULL or non-numeric value in
                    // any of them throws.
                    ClientsOxxo client = new ClientsOxxo
                    {
                        clientId = int.Parse(dt[0].ToString()),
                        businessId = int.Parse(dt[1].ToString()),
                        route = int.Parse(dt[2].ToString())
                    };
                    listClients.Add(client);

                }
                dt.Close();
                bdConection.close();
                responseModell.Data = listClients;
                responseModell.Status = true;
                responseModell.Message = "Se recuperaron datos de forma exitosa";

            }

            return Request.CreateResponse(HttpStatusCode.OK, responseModell);
        }
    }
}
