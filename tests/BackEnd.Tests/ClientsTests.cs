/*
 * Covers the client data a route downloads: the client list with address and credit, the
 * route-filtered client list, outstanding charges per route and per client, and the route's day
 * status. Seed rows use id blocks keyed to each test's route, so deletes stay scoped to that test.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Clientes de una ruta, sus cargos y el dia de la ruta.</summary>
    public class ClientsTests : ApiTest
    {
        [Fact]
        public void ClientesConDomicilioCreditoYDiasDeVisita()
        {
            Sql("DELETE FROM cat_clientes_domicilio WHERE idcliente = 6001; DELETE FROM cat_clientes WHERE id = 6001; DELETE FROM cat_colonias WHERE id = 6001");
            Sql("DELETE FROM cat_ciudades WHERE id = 6001; DELETE FROM cat_municipios WHERE id = 6001; DELETE FROM cat_estados WHERE id = 6001");
            // Place names are stored in uppercase. The assertions below expect them with only the
            // first letter capitalized.
            Sql("INSERT INTO cat_ciudades (id, nombre) VALUES (6001, 'GUADALAJARA'); INSERT INTO cat_municipios (id, nombre) VALUES (6001, 'ZAPOPAN'); INSERT INTO cat_estados (id, nombre) VALUES (6001, 'JALISCO')");
            Sql("INSERT INTO cat_colonias (id, municipio, ciudad, estado) VALUES (6001, 6001, 6001, 6001)");
            // Credit and tax fields are stored as strings, and the API is expected to return
            // amountCredit as the string "500".
            Sql("INSERT INTO cat_clientes (id, empresa, factura, credito, monto_cre, subcategoria, clase, producto_iva, status) VALUES (6001, 6000, 'SI', '1', '500', 2, 3, '16', 1)");
            Sql("INSERT INTO cat_clientes_domicilio (idcliente, nombre, colonia, ruta, lunes, jueves) VALUES (6001, 'Abarrotes Lupita', 6001, 6, 1, 1)");

            var cliente = Get("api/routes/6/business/6000/clients/").Single();
            Assert.Equal("Abarrotes Lupita", (string)cliente["name"]);
            // No street columns are inserted, so the address is expected to fall back to the
            // placeholder text.
            Assert.Equal("SIN DIRECCION", (string)cliente["address"]);
            Assert.Equal("500", (string)cliente["amountCredit"]);
            // Only lunes and jueves are set to 1, so Monday to Thursday read "1","0","0","1". The
            // day values are strings, not integers.
            Assert.Equal(new[] { "1", "0", "0", "1" }, new[] { "monday", "tuesday", "wednesday", "thursday" }.Select(d => (string)cliente[d]));
            Assert.Equal("Guadalajara", (string)cliente["city"]);
            // The key is spelled municipility in the response and must be read that way.
            Assert.Equal("Zapopan", (string)cliente["municipility"]);
            Assert.Equal("Jalisco", (string)cliente["state"]);
            Assert.Equal("SI", (string)cliente["factura"]);
        }

        [Fact]
        public void ClientesOxxoDeUnaRuta()
        {
            Sql("DELETE FROM cat_clientes_oxxo WHERE empresa = 7000");
            Sql("INSERT INTO cat_clientes_oxxo (id_cliente, empresa, ruta) VALUES (7001, 7000, 7), (7002, 7000, 8)");

            // The two rows differ only by route (7 and 8), so Single proves the route filter is
            // applied.
            Assert.Equal(7001, (int)Get("api/routes/7/business/7000/clientsOxxo/").Single()["clientId"]);
        }

        static void Pedido(int id, int ruta, int cliente, double total, double abono)
        {
            Sql("DELETE FROM pedidos_clientes WHERE id = @p0; DELETE FROM pedidos_clientes_abonos WHERE id_pedido = @p0", id);
            Sql("INSERT INTO pedidos_clientes (id, empresa, ruta, cliente, total, fecha, folio_nota, status, pagado, des_pagado) VALUES (@p0, @p1, @p1, @p2, @p3, '2026-03-05', @p4, 1, 0, 'No')", id, ruta, cliente, total, "F-" + id);
            Sql("INSERT INTO pedidos_clientes_abonos (id_pedido, abono, status) VALUES (@p0, @p1, 1)", id, abono);
        }

        [Fact]
        public void CargosDeUnaRutaSoloConSaldo()
        {
            // Order 4001 is 100 with 40 paid, a balance of 60. Order 4002 is 50 with 50 paid, a
            // balance of 0, so it must not be listed.
            Pedido(4001, 4000, 41, 100, 40);
            Pedido(4002, 4000, 42, 50, 50);

            var cargo = Get("api/routes/4000/business/4000/charges/").Single();
            Assert.Equal(41, (int)cargo["clientId"]);
            // The balance comes back as a string, so 100 - 40 is compared as "60".
            Assert.Equal("60", (string)cargo["total"]);
            Assert.Equal("2026-03-05", (string)cargo["date"]);
            Assert.Equal("F-4001", (string)cargo["folio"]);
        }

        [Fact]
        public void CargoDeUnCliente()
        {
            Pedido(5001, 5000, 51, 100, 30);
            // A second payment of 20 on top of the 30 from Pedido leaves 100 - 30 - 20 = 50. Both
            // payments are removed by Pedido's delete on the next run.
            Sql("INSERT INTO pedidos_clientes_abonos (id_pedido, abono, status) VALUES (5001, 20, 1)");

            var cargo = Get("api/routes/5000/business/5000/clients/51/charges/").Single();
            Assert.Equal("50", (string)cargo["total"]);
            Assert.Equal(5001, (int)cargo["chargeId"]);
            Assert.Equal("2026-03-05", (string)cargo["date"]);
            Assert.Equal("F-5001", (string)cargo["folio"]);
            // Client 52 has no orders on this route, so its charges list is empty.
            Assert.Empty(Get("api/routes/5000/business/5000/clients/52/charges/"));
        }

        [Fact]
        public void DiaDeLaRutaSoloElDeHoy()
        {
            Sql("DELETE FROM control_dia WHERE ruta = 9000");
            // One row closes today with status 1 and one closed yesterday with status 2. Single
            // and status 1 show that only today's row is returned.
            Sql("INSERT INTO control_dia (id_empresa, ruta, fecha_cierre, status) VALUES (9000, 9000, CURDATE(), 1), (9000, 9000, CURDATE() - INTERVAL 1 DAY, 2)");

            var dia = Get("api/routes/9000/business/9000/day/").Single();
            Assert.Equal(1, (int)dia["status"]);
        }
    }
}
