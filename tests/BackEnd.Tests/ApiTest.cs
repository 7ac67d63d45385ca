/*
 * Shared base for the API tests. Requests go through one static HttpClient whose handler is an
 * HttpServer built by the program's own WebApiConfig.Register, so each call runs the full Web API
 * pipeline in memory without a network. Sql and Count reach the database directly to seed rows
 * before a call and to check them after it. Test parallelization is disabled for the assembly
 * because every test shares this client, the database and static Global state.
 */
using System.Net.Http;
using System.Web.Http;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using TALVITIX;
using TALVITIX.utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    /// <summary>
    /// Llama al API en memoria, como lo une el programa (WebApiConfig.Register), contra la base que
    /// prepara db/setup.sh. Cada prueba borra e inserta sus propias filas.
    /// </summary>
    public abstract class ApiTest
    {
        protected static readonly HttpClient Api = CreateClient();

        static HttpClient CreateClient()
        {
            HttpConfiguration config = new HttpConfiguration();
            WebApiConfig.Register(config);
            return new HttpClient(new HttpServer(config)) { BaseAddress = new System.Uri("http://localhost/") };
        }

        protected static object Sql(string sql, params object[] values)
        {
            Global.createConection();
            using (MySqlConnection conexion = new MySqlConnection(Global.conectionString))
            using (MySqlCommand comando = new MySqlCommand(sql, conexion))
            {
                for (int i = 0; i < values.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, values[i]);
                conexion.Open();
                return comando.ExecuteScalar();
            }
        }

        protected static long Count(string sql, params object[] values)
        {
            // Callers pass a table plus its filter or join, for example "recibo_rutas WHERE ruta =
            // @p0". MySQL returns COUNT(*) as a 64-bit integer, hence the conversion to long.
            return System.Convert.ToInt64(Sql("SELECT COUNT(*) FROM " + sql, values));
        }

        /// <summary>GET que responde el sobre ResponseModell con Status true; regresa su Data.</summary>
        protected static JArray Get(string url)
        {
            JObject body = JObject.Parse(Api.GetAsync(url).Result.Content.ReadAsStringAsync().Result);
            // The whole body is the failure message, so a Status false reply shows the server's
            // text. A Data value that is not an array makes the cast below throw.
            Assert.True((bool?)body["Status"] == true, body.ToString());
            return (JArray)body["Data"];
        }

        protected static HttpResponseMessage Post(string url, object body)
        {
            return Api.PostAsync(url, Json(body)).Result;
        }

        protected static HttpResponseMessage Put(string url, object body)
        {
            return Api.PutAsync(url, Json(body)).Result;
        }

        static StringContent Json(object body)
        {
            // The anonymous object is serialized to a JSON object, so the property names become
            // the JSON keys the controllers bind to.
            return new StringContent(JObject.FromObject(body).ToString(), System.Text.Encoding.UTF8, "application/json");
        }
    }
}
