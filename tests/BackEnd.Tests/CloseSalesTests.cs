/*
 * Tests the end-of-day upload for a route through POST api/closeSales/. Helpers build one nested
 * batch with visits and their sales, pending orders, day control, route receipt with returns,
 * inventory and expenses, two time-control legs, payments and folio updates. Each test clears
 * every table the batch writes for its own route, posts, then counts rows. The failure test
 * expects a 412 and none of the batch stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Cierre de dia de una ruta: POST api/closeSales/.</summary>
    public class CloseSalesTests : ApiTest
    {
        /// <summary>
        /// Detail tables are deleted before their headers because each detail delete selects header
        /// ids by route through a subquery.
        /// </summary>
        static void LimpiarRuta(int ruta)
        {
            Sql("DELETE FROM pedidos_pendientes_detalle WHERE id_pedido IN (SELECT id FROM pedidos_pendientes WHERE ruta = @p0); DELETE FROM pedidos_pendientes WHERE ruta = @p0", ruta);
            Sql("DELETE FROM pedidos_clientes_detalle WHERE id_pedido IN (SELECT id FROM pedidos_clientes WHERE ruta = @p0); DELETE FROM pedidos_clientes WHERE ruta = @p0", ruta);
            Sql("DELETE FROM pedidos_clientes_detalle_dev WHERE id_pedido IN (SELECT id FROM pedidos_clientes_dev WHERE ruta = @p0); DELETE FROM pedidos_clientes_dev WHERE ruta = @p0", ruta);
            Sql("DELETE FROM recibo_rutas_devoluciones WHERE id_recibo IN (SELECT id FROM recibo_rutas WHERE ruta = @p0); DELETE FROM recibo_rutas_inventario WHERE id_recibo IN (SELECT id FROM recibo_rutas WHERE ruta = @p0)", ruta);
            Sql("DELETE FROM recibo_rutas WHERE ruta = @p0; DELETE FROM pedidos_tiempos WHERE id_ruta = @p0; DELETE FROM control_dia WHERE ruta = @p0; DELETE FROM control_tiempo_rutas WHERE ruta = @p0", ruta);
            Sql("DELETE FROM liquidacion_pedidos_tmp WHERE ruta = @p0; DELETE FROM liquidacion_gastos_tmp WHERE ruta = @p0; DELETE FROM liquidacion_abonos_tmp WHERE ruta = @p0", ruta);
        }

        static object Linea()
        {
            // A sale line of 2 units at 10. All values are strings, as the batch carries them.
            return new { productId = "1", price = "10", desPrice = "PRECIO", promotion = "0", desPromotion = "", obsequios = "0", ieps = "0", quantity = "2", quantityCaducado = "0", quantityBuenEstado = "0", changeFisico = "0" };
        }

        /// <summary>
        /// Uses the route as both businessId and routeId. saleTypeId picks the sale kind, and total
        /// can be overridden with a non-number to make the batch fail. Each sale carries two
        /// identical lines.
        /// </summary>
        static object Venta(int ruta, string tipo, string folio, string total = "20")
        {
            return new { businessId = ruta, routeId = ruta, clientId = "81", saleTypeId = tipo, wayToPay = "1", paymentMethod = "EFECTIVO", subTotal = "20", totalIeps = "0", total, userId = 5, date = "2026-12-14", hour = "10:05:00", status = "1", visitId = "1", folioNote = folio, clientPublicoGral = "0", pagado = "1", desPagado = "Si", salesDetail = new[] { Linea(), Linea() } };
        }

        /// <summary>
        /// Orders stay null when none are given, while abonos and folios default to empty arrays.
        /// The two controlTimeRoute entries (km 100 to 150, then 150 to 180) should give shifts 1
        /// and 2.
        /// </summary>
        static object Cierre(int ruta, object[] ventas, object[] pedidos = null, object[] abonos = null, object[] folios = null)
        {
            return new
            {
                orders = pedidos,
                days = new[] { new { id_empresa = ruta, ruta, status = 1 } },
                visits = new[] { new { routeId = ruta, clientId = 81, date = "2026-12-14", hourStart = "10:00:00", hourFinish = "10:15:00", justification = "", visitId = "1", sales = ventas } },
                receiptRoute = new[] { new {
                    routeId = ruta, businessId = ruta, carId = 1, employeeId = 2, kmInitial = 100, kmFinal = 150, userId = 5,
                    receiptRouteDevolution = new[] { new { clientId = 81, productId = 1, quantity = 2, typeDevolution = 1 } },
                    receiptRouteInventory = new[] { new { productId = 1, costo = 5.5, price = 10, inventoryInitial = 20, inventoryFinal = 18 } },
                    receiptRouteLiquidation = new[] { new { receiptRouteLiquidationDetail = new[] { new { litrosGasolina = 10, montoGasolina = 240.5, aceite = 0, refacciones = 0, viaticos = 50, hospedaje = 0, otros = 0, ticketGasolina = 1, precioLitroGasolina = 24.05 } } } } } },
                controlTimeRoute = new[] { new { businessId = ruta, carId = 1, routeId = ruta, employeeId = 2, kmInitial = 100, kmFinal = 150, userId = 5 }, new { businessId = ruta, carId = 1, routeId = ruta, employeeId = 2, kmInitial = 150, kmFinal = 180, userId = 5 } },
                abonos = abonos ?? new object[0],
                folios = folios ?? new object[0]
            };
        }

        [Fact]
        public void CierraElDiaDeLaRuta()
        {
            LimpiarRuta(8000);
            // Payments on order 8999 are removed here because LimpiarRuta only clears tables
            // filtered by route.
            Sql("DELETE FROM folios WHERE businessId = 8000; DELETE FROM pedidos_clientes_abonos WHERE id_pedido = 8999");
            Sql("INSERT INTO folios (serie, concept, folioCurrent, status, routeId, businessId) VALUES ('V', 'VENTA', 1, 1, 8000, 8000)");
            // folioId is server-generated, so it is read back and then sent in the batch with
            // folioCurrent 99.
            int folioId = Convert.ToInt32(Sql("SELECT folioId FROM folios WHERE businessId = 8000"));
            // A unique folio lets the backup check below tell this run's file apart from earlier
            // ones.
            string folio = "V-" + Guid.NewGuid();
            var pedido = new { businessId = 8000, routeId = 8000, clientId = "81", subTotal = "10", totalIeps = "0", total = "10", userId = 5, date = "2026-12-14", hour = "09:00:00", status = "1", visitId = "1", folioNote = "P-1", ordersDetail = new[] { Linea(), Linea() } };
            var abono = new { chargeId = 8999, amount = 25, date = "2026-12-14", status = 1, wayToPay = 1, hour = "11:00:00", userId = 5 };

            var response = Post("api/closeSales/", Cierre(8000, new[] { Venta(8000, "1", folio) }, new[] { pedido }, new[] { abono }, new[] { new { folioId, folioCurrent = 99 } }));

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // Each of these tables should hold exactly one row for the route after one visit, one
            // sale, one order, one day, one receipt, one expense detail and one payment.
            foreach (string tabla in new[] { "pedidos_pendientes", "control_dia", "pedidos_clientes", "liquidacion_pedidos_tmp", "recibo_rutas", "liquidacion_gastos_tmp", "liquidacion_abonos_tmp" })
                Assert.Equal(1L, Count(tabla + " WHERE ruta = @p0", 8000));
            Assert.Equal(1L, Count("pedidos_tiempos WHERE id_ruta = 8000"));
            Assert.Equal("1,2", (string)Sql("SELECT GROUP_CONCAT(turno ORDER BY turno) FROM control_tiempo_rutas WHERE ruta = 8000"));
            // Two order lines give two pending detail rows.
            Assert.Equal(2L, Count("pedidos_pendientes_detalle d JOIN pedidos_pendientes p ON p.id = d.id_pedido WHERE p.ruta = 8000"));
            Assert.Equal(1L, Count("recibo_rutas_devoluciones d JOIN recibo_rutas r ON r.id = d.id_recibo WHERE r.ruta = 8000"));
            Assert.Equal(1L, Count("recibo_rutas_inventario i JOIN recibo_rutas r ON r.id = i.id_recibo WHERE r.ruta = 8000"));
            // The payment with chargeId 8999 and amount 25 must land in pedidos_clientes_abonos
            // and be linked from liquidacion_abonos_tmp through id_abono.
            Assert.Equal(1L, Count("pedidos_clientes_abonos a JOIN liquidacion_abonos_tmp l ON l.id_abono = a.id WHERE a.id_pedido = 8999 AND a.abono = 25"));
            // The folio counter goes from the seeded 1 to the 99 sent in the batch.
            Assert.Equal(99, Convert.ToInt32(Sql("SELECT folioCurrent FROM folios WHERE folioId = @p0", folioId)));
            string respaldo = "C:\\VentasAppTalvitix\\" + DateTime.Today.ToString("yyyyMMdd") + "-8000-8000_";
            // Looks in the working directory for a file whose name begins with the prefix built
            // above (today's date, then business and route 8000) and whose text contains the
            // unique sale folio.
            Assert.Contains(Directory.GetFiles("."), f => Path.GetFileName(f).StartsWith(respaldo) && File.ReadAllText(f).Contains(folio));
        }

        [Fact]
        public void VentaEnPedidosClientesYDevolucionesEnDevLigadasPorLastInsertId()
        {
            LimpiarRuta(8100);

            // Three sales with types 1, 2 and 3 in one visit. The test expects type 1 in
            // pedidos_clientes and types 2 and 3 in pedidos_clientes_dev.
            var response = Post("api/closeSales/", Cierre(8100, new[] { Venta(8100, "1", "V-1"), Venta(8100, "2", "D-1"), Venta(8100, "3", "C-1") }));

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            int visita = Convert.ToInt32(Sql("SELECT id FROM pedidos_tiempos WHERE id_ruta = 8100"));
            // The sale is found only if its id_visita equals the id of the visit row saved in the
            // same batch.
            int venta = Convert.ToInt32(Sql("SELECT id FROM pedidos_clientes WHERE ruta = 8100 AND concepto = 'VENTA' AND folio_nota = 'V-1' AND id_visita = @p0", visita));
            Assert.Equal(2L, Count("pedidos_clientes_detalle WHERE id_pedido = @p0", venta));
            Assert.Equal(1L, Count("liquidacion_pedidos_tmp WHERE pedido = @p0 AND ruta = 8100", venta));
            // Each return row's folio and concept are joined into one string, so D-1 must be
            // DEVOLUCION and C-1 must be C. FISICO.
            Assert.Equal(new[] { "D-1 DEVOLUCION", "C-1 C. FISICO" }, new[] { "D-1", "C-1" }.Select(f => (string)Sql("SELECT CONCAT(folio_nota, ' ', concepto) FROM pedidos_clientes_dev WHERE ruta = 8100 AND folio_nota = @p0", f)));
            Assert.Equal(2L, Count("pedidos_clientes_dev WHERE ruta = 8100 AND id_visita = @p0", visita));
            // Two return-type sales with two lines each give four return detail rows.
            Assert.Equal(4L, Count("pedidos_clientes_detalle_dev d JOIN pedidos_clientes_dev p ON p.id = d.id_pedido WHERE p.ruta = 8100"));
        }

        [Fact]
        public void CierreSinReciboTiemposAbonosNiFoliosGuardaLaVisita()
        {
            LimpiarRuta(8300);

            // Only visits are sent, with no sales, receipt, time control, payments or folios. The
            // upload must still succeed and save the visit with its justification.
            var response = Post("api/closeSales/", new { visits = new[] { new { routeId = 8300, clientId = 81, date = "2026-12-14", hourStart = "10:00:00", hourFinish = "10:15:00", justification = "cerrado", visitId = "1" } } });

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal(1L, Count("pedidos_tiempos WHERE id_ruta = 8300 AND justificacion = 'cerrado'"));
        }

        [Fact]
        public void CierreQueFallaResponde412YNoGuardaNadaDelLote()
        {
            LimpiarRuta(8200);

            // A non-numeric total in the only sale is meant to make the batch fail partway.
            var response = Post("api/closeSales/", Cierre(8200, new[] { Venta(8200, "1", "V-2", total: "no es numero") }));

            Assert.Equal((HttpStatusCode)412, response.StatusCode);
            // The visit, receipt and time-control rows must all be absent, so nothing from a
            // failed batch may remain.
            Assert.Equal(0L, Count("pedidos_tiempos WHERE id_ruta = 8200"));
            Assert.Equal(0L, Count("recibo_rutas WHERE ruta = 8200"));
            Assert.Equal(0L, Count("control_tiempo_rutas WHERE ruta = 8200"));
        }
    }
}
