/*
 * Exercises the business endpoints: listing companies with their feature switches, reading one
 * company, adding one and updating one by the id in the body. Each test first deletes the rows it
 * will create, so it can be rerun against the same database.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    public class BusinessTests : ApiTest
    {
        [Fact]
        public void ListaEmpresasConSusSwitchesYUnaEmpresa()
        {
            Sql("DELETE FROM cat_empresas WHERE id = 9101; DELETE FROM parametros_empresa WHERE id_empresa = 9101");
            Sql("INSERT INTO cat_empresas (id, nombre_com) VALUES (9101, @p0)", "Agencia Norte");
            // The test inserts no parametros_empresa row. This UPDATE therefore only has an effect
            // if inserting the company creates that row.
            Sql("UPDATE parametros_empresa SET precios_producto = 1, inventario = 0, pedidos = 1, obsequios = 0, devoluciones = 1, cobranza = 1 WHERE id_empresa = 9101");

            var business = Get("api/business/").Single(b => (int)b["id"] == 9101);
            // The switches are read in a fixed order and compared as integers, so the list must
            // return 1,0,1,0,1,1 for exactly these six keys.
            Assert.Equal(new[] { 1, 0, 1, 0, 1, 1 }, new[] { "precios_producto", "inventario", "pedidos", "obsequios", "devoluciones", "cobranza" }.Select(s => (int)business[s]));
            Assert.Equal("Agencia Norte", (string)Get("api/business/9101/").Single()["nombre"]);
        }

        [Fact]
        public void AgregaEmpresaQueSeLista()
        {
            // The server assigns the new id, so cleanup matches on the name. Parameter rows go
            // first because their subquery still needs the company rows.
            Sql("DELETE FROM parametros_empresa WHERE id_empresa IN (SELECT id FROM cat_empresas WHERE nombre_com = 'Empresa nueva'); DELETE FROM cat_empresas WHERE nombre_com = 'Empresa nueva'");
            Assert.True(Post("api/business/", new { nombre = "Empresa nueva" }).IsSuccessStatusCode);

            var business = Get("api/business/").Single(b => (string)b["nombre"] == "Empresa nueva");
            // The new company is expected to list with cobranza off.
            Assert.Equal(0, (int)business["cobranza"]);
        }

        [Fact]
        public void ModificaSoloLaEmpresaDelCuerpo()
        {
            Sql("DELETE FROM cat_empresas WHERE id IN (9103, 9104); DELETE FROM parametros_empresa WHERE id_empresa IN (9103, 9104)");
            Sql("INSERT INTO cat_empresas (id, nombre_com) VALUES (9103, 'Agencia Sur'), (9104, 'Agencia Este')");

            Assert.True(Put("api/business/", new { id = 9103, nombre = "Agencia Sur Centro" }).IsSuccessStatusCode);

            Assert.Equal("Agencia Sur Centro", (string)Get("api/business/9103/").Single()["nombre"]);
            // Company 9104 is checked as unchanged, which shows the PUT touched only the row whose
            // id was in the body.
            Assert.Equal("Agencia Este", (string)Get("api/business/9104/").Single()["nombre"]);
        }
    }
}
