/*
 * Checks the endpoints for cars, employees, folios and routes of a company, including creating
 * folio series and routes. Each test works on its own company or route number. One test clears
 * Global.conectionString before a call to check that the folio query still works when nothing has
 * built the connection string yet.
 */
using System.Linq;
using TALVITIX.utils;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Rutas, sus empleados, carros y folios.</summary>
    public class RoutesTests : ApiTest
    {
        [Fact]
        public void CarroConSuKilometraje()
        {
            Sql("DELETE FROM cat_carros WHERE id = 3001; DELETE FROM cat_rutas WHERE empresa = 3000");
            Sql("INSERT INTO cat_carros (id, empresa, kilometraje) VALUES (3001, 3000, 15200)");
            // The route row links company 3000 to car 3001, and the car's kilometraje is expected
            // back as kmInitial.
            Sql("INSERT INTO cat_rutas (empresa, ruta, carro) VALUES (3000, 1, 3001)");

            var carro = Get("api/cars/3001/business/3000/").Single();
            Assert.Equal(3000, (int)carro["businessId"]);
            Assert.Equal(15200, (int)carro["kmInitial"]);
        }

        [Fact]
        public void EmpleadosDeUnaEmpresaYUnEmpleado()
        {
            Sql("DELETE FROM cat_empleados WHERE id IN (10001, 10002, 10003); DELETE FROM cat_rutas WHERE empresa = 10000; DELETE FROM cat_carros WHERE id = 10001");
            Sql("INSERT INTO cat_empleados (id, nombre, ap_pat, ap_mat, user, pass, status) VALUES (10001, 'Ana', 'Ruiz', 'Paz', 'ana', 'x', 1), (10002, 'Luis', 'Gil', 'Mar', 'luis', 'y', 0), (10003, 'Eva', 'Sol', 'Rey', 'eva', 'z', 1)");
            Sql("INSERT INTO cat_carros (id, empresa, kilometraje) VALUES (10001, 10000, 800)");
            // Three employees head routes of company 10000. 10002 has status 0, and 10003's route
            // has car 0.
            Sql("INSERT INTO cat_rutas (empresa, ruta, responsable, carro, usuario) VALUES (10000, 4, 10001, 10001, 77), (10000, 5, 10002, 10001, 78), (10000, 6, 10003, 0, 79)");

            var empleados = Get("api/business/10000/employees/");
            // Only the active employees are expected, in id order (10001, then 10003).
            Assert.Equal(new[] { "Ana", "Eva" }, empleados.Select(e => (string)e["nombre"]));
            Assert.Equal(10001, (int)empleados[0]["carId"]);
            Assert.Equal(800, (int)empleados[0]["kmInitial"]);
            // The employee whose route has car 0 gets kmInitial 0 rather than a car's mileage.
            Assert.Equal(0, (int)empleados[1]["kmInitial"]);
            var empleado = Get("api/business/10000/employees/10001/").Single();
            // userIdRoute comes from the route's usuario column (77), not from the employee row.
            Assert.Equal(77, (int)empleado["userIdRoute"]);
            // Every employee returned, from both the list and the single lookup, must have an
            // empty pass.
            Assert.All(empleados.Append(empleado), e => Assert.Equal("", (string)e["pass"]));
        }

        [Fact]
        public void FoliosDeUnaEmpresaYDeUnaRuta()
        {
            Sql("DELETE FROM folios WHERE businessId = 11000");
            Sql("INSERT INTO folios (serie, concept, folioCurrent, status, routeId, businessId) VALUES ('A', 'VENTA', 10, 1, 11001, 11000), ('B', 'VENTA', 20, 1, 11002, 11000)");

            Assert.Equal(2, Get("api/business/11000/folios/").Count);
            // Como recien arrancado el servicio: ninguna accion ha armado la cadena de conexion
            Global.conectionString = null;
            var folio = Get("api/business/11000/routes/11002/folios/").Single();
            Assert.Equal("B", (string)folio["serie"]);
            Assert.Equal(20, (int)folio["folioCurrent"]);
        }

        [Fact]
        public void AgregaSerieDeFolios()
        {
            Sql("DELETE FROM folios WHERE businessId = 12000");
            // The URL has no trailing slash, unlike the other calls. The result is confirmed by
            // reading the series back by company and route.
            Assert.True(Post("api/folios", new { serie = "C", concept = "ABONO", folioCurrent = 3, status = 1, routeId = 12001, businessId = 12000 }).IsSuccessStatusCode);

            Assert.Equal("C", (string)Get("api/business/12000/routes/12001/folios/").Single()["serie"]);
        }

        [Fact]
        public void RutasDeUnaEmpresaYUnaRuta()
        {
            Sql("DELETE FROM cat_rutas WHERE empresa = 18000");
            Sql("INSERT INTO cat_rutas (empresa, ruta, responsable, supervisor) VALUES (18000, 7, 70, 71)");
            // The route id is server-generated, so it is taken from the list and then used to
            // fetch the single route.
            int id = (int)Get("api/business/18000/routes/").Single()["id"];

            var ruta = Get("api/business/18000/routes/" + id + "/").Single();
            Assert.Equal(7, (int)ruta["ruta"]);
            Assert.Equal(71, (int)ruta["supervisor"]);
        }

        [Fact]
        public void AgregaRuta()
        {
            Sql("DELETE FROM cat_rutas WHERE ruta = 19001");
            // The body has no company. The insert is checked only by route, responsible and
            // supervisor.
            Assert.True(Post("api/routes/?typeConection=1", new { ruta = 19001, responsable = 19002, supervisor = 19003 }).IsSuccessStatusCode);

            Assert.Equal(1L, Count("cat_rutas WHERE ruta = 19001 AND responsable = 19002 AND supervisor = 19003"));
        }
    }
}
