/*
 * Lists the products for one route and business over HTTP GET, with both ids taken from
 * int-constrained URL segments. The action creates a DataBase, calls Global.createConection before
 * reading Global.conectionString, and runs the query text from queryProducts through Buscar. It
 * maps nine columns per row into Products and wraps them in a ResponseModell returned with HTTP
 * 200.
 */
using TALVITIX.Database;
using TALVITIX.Models;
using TALVITIX.utils;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace TALVITIX.Controllers
{
    public class ProductsController : ApiController
    {
        //api/routes/{idrutas}/business/{idempresas}/products/"
        [Route("api/routes/{routeId:int}/business/{businessId:int}/products/")]
        public HttpResponseMessage Get(int routeId,int businessId)
        {
            DataBase database = new DataBase();
            ResponseModell response = new ResponseModell();
            List<Products> lista = new List<Products>();
            Global.createConection();
            MySqlDataReader reader = database.Buscar(Global.conectionString, database.queryProducts(routeId,businessId));
            // A null reader yields one default Products, Status false and the Global.messageApi
            // text.
            if (reader == null)
            {
                Products product = new Products();
                lista.Add(product);
                response.Data = lista;
                response.Status = false;
                response.Message = Global.messageApi;
            }
            else
            {
                while (reader.Read())
                {
                    Products product = new Products();
                    product.productId = int.Parse(reader[0].ToString());
                    // Column 1 feeds inventory, physicalInventory and inventoried alike. A row
                    // with 40 in that column sets all three fields to 40.
                    product.inventory = int.Parse(reader[1].ToString());
                    product.physicalInventory = int.Parse(reader[1].ToString());
                    product.inventoried = int.Parse(reader[1].ToString());
                    // Columns are read by position up to index 8, so reordering the query's SELECT
                    // shifts every later field. A NULL in a numeric column throws FormatException.
                    product.price = double.Parse(reader[2].ToString());
                    product.codeProduct = reader[3].ToString();
                    product.nameProduct = reader[4].ToString();
                    product.categoryId = int.Parse(reader[5].ToString());
                    product.descCategory = reader[6].ToString();
                    product.tasa_iva = reader[7].ToString();
                    product.descSubCategory = reader[8].ToString();
                    lista.Add(product);
                }
                // A query with no rows still returns Status true with an empty list.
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
