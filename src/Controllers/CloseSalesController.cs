/*
 * Receives a whole day's close-out from a route as one CloseSales body and writes it to MySQL as
 * hand-built SQL text. Orders are sent in one batch, and each day-control row goes out in its own
 * insert right away. Visits with their sales, route receipts, time-route rows, payments and folio
 * updates are then collected into a single batch, and only that batch's result decides the
 * response. Parent rows reach their children through LAST_INSERT_ID() kept in session variables
 * (@id_pedido, @id_visita, @id_recibo), so each batch must run its statements in order on one
 * connection. The static Global.businessId, routeId and userId are overwritten for each order and
 * sale and read later for the liquidation rows.
 */
using TALVITIX.Models;
using TALVITIX.Database;
using System.Net.Http;
using System.Net;
using System.Web.Http;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using TALVITIX.utils;
using Newtonsoft.Json;

namespace TALVITIX.Controllers
{
    public class CloseSalesController : ApiController
    {
        /// <summary>
        /// The route has no parameters, so the whole payload comes from the JSON body. A null body
        /// makes the first access to closeSales.orders throw.
        /// </summary>
        [Route("api/closeSales/")]
        public HttpResponseMessage Post([FromBody] CloseSales closeSales)
        {
            Global.createConection();
            DataBase bdConection = new DataBase();
            // queryData is reused for three separate pieces of SQL: the orders batch, each single
            // control_dia insert, and the final batch built from the visits onward.
            string queryData = "";
            string saleType = "";

            if (closeSales.orders != null)
            {
                foreach (Orders order in closeSales.orders) {

                    // These statics end up holding the values of the last order processed. Each
                    // sale further down overwrites them again, and the liquidation inserts read
                    // whatever they hold at that point.
                    Global.businessId = order.businessId.ToString();
                    Global.routeId = order.routeId.ToString();
                    Global.userId = order.userId;

                    // Each order is one header insert followed by SET @id_pedido =
                    // LAST_INSERT_ID(), so the detail rows appended right after it attach to this
                    // header and not to the previous one. descuento, id_visita and concepto are
                    // fixed as 0, '0' and 'PEDIDO'.
                    queryData += "INSERT INTO pedidos_pendientes " +
                        "(empresa, ruta, cliente, descuento, subtotal, ieps, total, usuario, fecha, hora, STATUS, id_visita, concepto, folio_nota) " +
                        " VALUES (" + Literal(order.businessId) + ", " + Literal(order.routeId) + " , " + Literal(order.clientId) + ", 0, " + Literal(order.subTotal) + ", " + Literal(order.totalIeps) + ", " + Literal(order.total) + ", " +
                        "" + Literal(order.userId) + ", '" + Escape(order.date) + "', '" + Escape(order.hour) + "', " + Literal(order.status) + ", '0', 'PEDIDO', '" + Escape(order.folioNote) + "');\r\n" +
                        "SET @id_pedido = LAST_INSERT_ID();\r\n";

                    if (order.ordersDetail != null) {
                        foreach (OrdersDetail orderDetail in order.ordersDetail)
                        {
                            // @id_pedido still holds the id of the header just inserted at this
                            // point; costo is always written as 0.
                            queryData += "INSERT INTO pedidos_pendientes_detalle " +
                              "(id_pedido,producto,costo,precio,des_precio,promocion,des_promocion, ieps, cantidad_final)" +
                              " VALUES (@id_pedido, " + Literal(orderDetail.productId) + ", 0, " + Literal(orderDetail.price) + ", " +
                              "'" + Escape(orderDetail.desPrice) + "', " + Literal(orderDetail.promotion) + ", " +
                              "'" + Escape(orderDetail.desPromotion) + "', "+Literal(orderDetail.ieps)+", "+Literal(orderDetail.quantity)+");\r\n";
                        }
                    }
                }
                // The whole orders batch runs here, before any later section. Its return value is
                // not checked, so the final response reflects only the last batch.
                bdConection.insert(Global.conectionString, queryData);
            }
            // Fin pedidos

            queryData = "";
            if (closeSales.days != null)
            {
                foreach (Days day in closeSales.days) {
                // Assigned rather than appended: each day is a one-statement insert run at once.
                // All four date and time columns take NOW(), so only id_empresa, ruta and status
                // come from the request.
                queryData = "INSERT INTO control_dia " +
                    "(id_empresa, ruta, fecha_inicio, hora_inicio, fecha_cierre, hora_cierre, status) " +
                    " values (" + Literal(day.id_empresa) + ", " + Literal(day.ruta) + ", NOW()," +
                    "NOW(), NOW(), NOW() ,'"+Escape(day.status)+"');";
                bdConection.insert(Global.conectionString, queryData);
                }
            }

            // Cleared again so the final batch starts with the visits and does not carry the
            // control_dia text.
            queryData = "";
            if (closeSales.visits != null)
            {

                foreach (Visits visits in closeSales.visits) {
                    // tiempo_total is computed by MySQL as TIMEDIFF(hourFinish, hourStart); for
                    // example, 10:45:00 and 10:15:00 give 00:30:00. @id_visita is then set, so
                    // every sale of this visit records it as id_visita.
                    queryData += "insert into pedidos_tiempos " +
                        "(id_ruta, id_cliente, fecha, hora_inicio, hora_fin, tiempo_total, justificacion) " +
                        " values (" + Literal(visits.routeId) + ", " + Literal(visits.clientId) + ", " +
                        "'" + Escape(visits.date) + "', '" + Escape(visits.hourStart) + "', " +
                        "'" + Escape(visits.hourFinish) + "', TIMEDIFF('" + Escape(visits.hourFinish) + "', '" + Escape(visits.hourStart) + "') , " +
                        "'" + Escape(visits.justification) + "');\r\n" +
                        "SET @id_visita = LAST_INSERT_ID();\r\n";

                    if (visits.sales != null)
                    {
                        // Pedidos clientes y detallado

                        foreach (Sales sales in visits.sales)
                        {
                            Global.businessId = sales.businessId.ToString();
                            Global.routeId = sales.routeId.ToString();
                            Global.userId = sales.userId;
                            // Reset for each sale so the previous sale's type never carries over.
                            saleType = "";

                            // "1" maps to VENTA, "2" to DEVOLUCION and "3" to C. FISICO. Any other
                            // id leaves saleType empty, which takes the else branch and writes an
                            // empty concepto.
                            switch (sales.saleTypeId)
                            {
                                case "1":
                                    saleType = "VENTA";
                                    break;
                                case "2":
                                    saleType = "DEVOLUCION";
                                    break;
                                case "3":
                                    saleType = "C. FISICO";
                                    break;
                            }

                            // Only VENTA rows go to pedidos_clientes, with the pagado and
                            // des_pagado columns, and get a liquidacion_pedidos_tmp row.
                            // DEVOLUCION, C. FISICO and unmapped types all go to the _dev tables.
                            if (saleType == "VENTA")
                            {
                                // The SET @id_pedido after the header keeps the detail and
                                // liquidacion_pedidos_tmp inserts that follow pointed at this
                                // sale.
                                queryData += "insert into pedidos_clientes " +
                                "(empresa, ruta, cliente, descuento, forma_pago, des_forma_pago, subtotal, ieps, total, usuario, fecha, hora, status, id_visita, concepto, folio_nota, publico_general, pagado, des_pagado) " +
                                " values (" + Literal(sales.businessId) + ", " + Literal(sales.routeId) + " , " + Literal(sales.clientId) + ", 0, " +
                                "" + Literal(sales.wayToPay) + ", '" + Escape(sales.paymentMethod) + "', " + Literal(sales.subTotal) + ", " + Literal(sales.totalIeps) + ", " +
                                "" + Literal(sales.total) + ", " + Literal(sales.userId) + ", '" + Escape(sales.date) + "', '" + Escape(sales.hour) + "', " + Literal(sales.status) + ", @id_visita, '" + saleType + "', " +
                                "'" + Escape(sales.folioNote) + "', '" + Escape(sales.clientPublicoGral) + "', '"+Escape(sales.pagado)+"', '"+Escape(sales.desPagado)+"');\r\n" +
                                "SET @id_pedido = LAST_INSERT_ID();\r\n";

                                if (sales.salesDetail != null)
                                {

                                    // pedidos detallado
                                    foreach (SalesDetail salesDetail in sales.salesDetail)
                                    {
                                        queryData += "INSERT INTO pedidos_clientes_detalle " +
                                                "(id_pedido,producto,costo,precio,des_precio,promocion,des_promocion,obsequios, ieps, cantidad_final, devoluciones, buen_estado, cambio_fisico)" +
                                                " VALUES (@id_pedido, " + Literal(salesDetail.productId) + ", 0, " + Literal(salesDetail.price) + ", " +
                                                "'" + Escape(salesDetail.desPrice) + "', " + Literal(salesDetail.promotion) + ", " +
                                                "'" + Escape(salesDetail.desPromotion) + "', " + Literal(salesDetail.obsequios) + ", " + Literal(salesDetail.ieps) + ", " + Literal(salesDetail.quantity) + ", " + Literal(salesDetail.quantityCaducado) + ", " + Literal(salesDetail.quantityBuenEstado) + ", " + Literal(salesDetail.changeFisico) + ");\r\n";
                                    }
                                }

                                // Written after the detail rows but before the next SET
                                // @id_pedido, so it links to this sale. ruta and usuario come from
                                // the Global fields just set from this sale.
                                queryData += "insert into liquidacion_pedidos_tmp " +
                                 "(pedido, ruta, usuario)" +
                                 " values (@id_pedido, " + Literal(Global.routeId) + ", " + Literal(Global.userId) + ");\r\n";


                            }
                            else
                            {
                                // Uses the same column list as the VENTA insert minus pagado and
                                // des_pagado. concepto holds saleType, including the empty string
                                // for an unmapped id.
                                queryData += "insert into pedidos_clientes_dev " +
                                        "(empresa, ruta, cliente, descuento, forma_pago, des_forma_pago, subtotal, ieps, total, usuario, fecha, hora, status, id_visita, concepto, folio_nota, publico_general) " +
                                        " values (" + Literal(sales.businessId) + ", " + Literal(sales.routeId) + " , " + Literal(sales.clientId) + ", 0, " +
                                        "" + Literal(sales.wayToPay) + ", '" + Escape(sales.paymentMethod) + "', " + Literal(sales.subTotal) + ", " + Literal(sales.totalIeps) + ", " +
                                        "" + Literal(sales.total) + ", " + Literal(sales.userId) + ", '" + Escape(sales.date) + "', '" + Escape(sales.hour) + "', " + Literal(sales.status) + ", @id_visita, '" + saleType + "', " +
                                        "'" + Escape(sales.folioNote) + "', '" + Escape(sales.clientPublicoGral) + "');\r\n" +
                                        "SET @id_pedido = LAST_INSERT_ID();\r\n";
                                // pedidos detallado
                                if (sales.salesDetail != null) {
                                    foreach (SalesDetail salesDetail in sales.salesDetail) {
                                        // These rows carry the same fields as sale details,
                                        // including devoluciones, buen_estado and cambio_fisico,
                                        // and link through @id_pedido to the _dev header above.
                                        queryData += "INSERT INTO pedidos_clientes_detalle_dev " +
                                        "(id_pedido,producto,costo,precio,des_precio,promocion,des_promocion,obsequios, ieps, cantidad_final, devoluciones, buen_estado, cambio_fisico)" +
                                        " VALUES (@id_pedido, " + Literal(salesDetail.productId) + ", 0, " + Literal(salesDetail.price) + ", " +
                                        "'" + Escape(salesDetail.desPrice) + "', " + Literal(salesDetail.promotion) + ", " +
                                        "'" + Escape(salesDetail.desPromotion) + "', " + Literal(salesDetail.obsequios) + ", " + Literal(salesDetail.ieps) + ", " + Literal(salesDetail.quantity) + ", " + Literal(salesDetail.quantityCaducado) + ", " + Literal(salesDetail.quantityBuenEstado) + ", " + Literal(salesDetail.changeFisico) + ");\r\n";

                                    }
                                }
                            }
                        }
                        // Fin pedidos
                    }
                }
            }

            // Insertar recibo
            foreach (ReceiptRoute receiptRoute in closeSales.receiptRoute ?? new List<ReceiptRoute>()) {
                // A null receiptRoute list is treated as empty. The receipt takes CURRENT_DATE(),
                // CURRENT_TIME() and status 1 from the database, and @id_recibo is set for the
                // devolution and inventory rows that follow.
                queryData += "INSERT INTO recibo_rutas " +
                "(empresa, ruta, carro, empleado, km_inicial, km_final, usuario, fecha, hora, status)" +
                " VALUES (" + Literal(receiptRoute.businessId) + ", " + Literal(receiptRoute.routeId) + ", " + Literal(receiptRoute.carId) + ", " +
                "" + Literal(receiptRoute.employeeId) + ", " + Literal(receiptRoute.kmInitial) + ", " + Literal(receiptRoute.kmFinal) + ", " + Literal(receiptRoute.userId) + ", CURRENT_DATE(), CURRENT_TIME(), 1);\r\n" +
                "SET @id_recibo = LAST_INSERT_ID();\r\n";

                if (receiptRoute.receiptRouteDevolution != null)
                {

                    // recibo devoluciones
                    foreach (ReceiptRouteDevolutions receiptRouteDevolutions in receiptRoute.receiptRouteDevolution)
                    {
                        queryData += "INSERT INTO recibo_rutas_devoluciones " +
                                       "(id_recibo, cliente, producto, cantidad, tipo_devolucion)" +
                                       " VALUES (@id_recibo, " + Literal(receiptRouteDevolutions.clientId) + ", " + Literal(receiptRouteDevolutions.productId) + ", " +
                                       "" + Literal(receiptRouteDevolutions.quantity) + ", " + Literal(receiptRouteDevolutions.typeDevolution) + ");\r\n";
                    }
                }

                 if (receiptRoute.receiptRouteInventory != null)
                {
                    // recibo inventario
                    foreach (ReceiptRouteInventories receiptRouteInventories in receiptRoute.receiptRouteInventory)
                    {
                        queryData += "INSERT INTO recibo_rutas_inventario " +
                                    "(id_recibo, producto, costo, precio, existencia_inicial, existencia_final)" +
                                    " VALUES (@id_recibo, " + Literal(receiptRouteInventories.productId) + ", " + Literal(receiptRouteInventories.costo) + ", " + Literal(receiptRouteInventories.price) + ", " +
                                    "" + Literal(receiptRouteInventories.inventoryInitial) + ", " + Literal(receiptRouteInventories.inventoryFinal) + ");\r\n";
                    }
                }

                // Liquidation entries act only as containers: one liquidacion_gastos_tmp row is
                // written per detail, and an entry whose detail list is null adds nothing.
                if (receiptRoute.receiptRouteLiquidation != null)
                {
                    // recibo liquidacion
                    foreach (ReceiptRouteLiquidation receiptRouteLiquidation in receiptRoute.receiptRouteLiquidation)
                    {
                        foreach (ReceiptRouteLiquidationDetail receiptRouteLiquidationDetail in receiptRouteLiquidation.receiptRouteLiquidationDetail ?? new List<ReceiptRouteLiquidationDetail>())
                        {
                            // These rows carry no receipt id. ruta and usuario come from the
                            // Global fields, which hold whatever the last order or sale set, or
                            // their earlier values when the request had neither.
                            queryData += "INSERT INTO liquidacion_gastos_tmp " +
                                               "(ruta, usuario, litros_gasolina, monto_gasolina, aceite, refacciones, viaticos, hospedage, otros, ticket_gasolina, precio_litro_gasolina) " +
                                               " VALUES (" + Literal(Global.routeId) + ", " + Literal(Global.userId) + ", " +
                                               "" + Literal(receiptRouteLiquidationDetail.litrosGasolina) + ", " + Literal(receiptRouteLiquidationDetail.montoGasolina) + ", " + Literal(receiptRouteLiquidationDetail.aceite) + ", " + Literal(receiptRouteLiquidationDetail.refacciones) + ", " + Literal(receiptRouteLiquidationDetail.viaticos) + ", " +
                                               "" + Literal(receiptRouteLiquidationDetail.hospedaje) + ", " + Literal(receiptRouteLiquidationDetail.otros) + ", " + Literal(receiptRouteLiquidationDetail.ticketGasolina) + ", " +
                                               "" + Literal(receiptRouteLiquidationDetail.precioLitroGasolina) + ");\r\n";
                        }
                    }
                }
            }

            // insertar tiempo_rutas

           foreach (ControlTimeRoutes controlTimeRoute in closeSales.controlTimeRoute ?? new List<ControlTimeRoutes>()) {

                // turno counts today's rows for this business already in control_tiempo_rutas,
                // adds one, then adds this entry's position among the request's entries with the
                // same businessId, since none of those is in the table yet. Example: two rows
                // today for business 5 and three entries for business 5 give turns 3, 4 and 5.
                // Each count query runs now, before the batch.
                controlTimeRoute.turno = bdConection.count(Global.conectionString, "SELECT COUNT(*)+1 AS coun FROM control_tiempo_rutas WHERE empresa = "+Literal(controlTimeRoute.businessId)+" AND fecha = CURRENT_DATE();") + closeSales.controlTimeRoute.FindAll(c => c.businessId == controlTimeRoute.businessId).IndexOf(controlTimeRoute);
            
                // id_carro is quoted through Escape directly. The four arrival and hand-over
                // times, fecha and hora all take the database's current date and time, and
                // ubicacion is fixed at 2.
                queryData += "INSERT INTO control_tiempo_rutas " +
                    "(empresa, turno, id_carro, ruta, vendedor, kilometraje_inicial, kilometraje_final, entrego_turno, llego_almacen, termino_almacen, llego_caja, ubicacion, fecha, hora, usuario, status)" +
                    " VALUES (" + Literal(controlTimeRoute.businessId) + ", " + Literal(controlTimeRoute.turno) + ", '" + Escape(controlTimeRoute.carId) + "', " + Literal(controlTimeRoute.routeId) + ", " + Literal(controlTimeRoute.employeeId) + ", " +
                    "" + Literal(controlTimeRoute.kmInitial) + ", " + Literal(controlTimeRoute.kmFinal) + ", CURRENT_TIME(), CURRENT_TIME(), CURRENT_TIME(), CURRENT_TIME(), 2, " +
                    "CURRENT_DATE(), CURRENT_TIME(), " + Literal(controlTimeRoute.userId) + ", 1);\r\n";
            }

            // Insertar abonos
            foreach (Payments payment in closeSales.abonos ?? new List<Payments>())
            {
                // id_pedido comes from payment.chargeId in the request rather than from
                // @id_pedido.
                queryData += "INSERT INTO pedidos_clientes_abonos " +
                        "(id_pedido, abono, fecha, status, forma_pago, hora, usuario)" +
                        " VALUES (" + Literal(payment.chargeId) + ", " + Literal(payment.amount) + ", '" + Escape(payment.date) + "', " + Literal(payment.status) + ", " + Literal(payment.wayToPay) + ", '" + Escape(payment.hour) + "', " + Literal(payment.userId) + ");\r\n";

                // Must directly follow the abono insert, because LAST_INSERT_ID() here returns
                // that pedidos_clientes_abonos row's id. Any insert placed between the two would
                // link the wrong row.
                queryData += "insert into liquidacion_abonos_tmp " +
                     "(ruta, id_abono, usuario)" +
                     " values (" + Literal(Global.routeId) + ", LAST_INSERT_ID(), " + Literal(Global.userId) + ");\r\n";
            }

            // actualizar folios
            foreach (Folios folios in closeSales.folios ?? new List<Folios>()) {
                queryData += "UPDATE folios SET folioCurrent = "+Literal(folios.folioCurrent)+" WHERE folioId = "+Literal(folios.folioId)+";\r\n";
            }

            // The serialized request goes to Global.backupJson before the final batch runs,
            // whatever that batch's outcome.
            Global.backupJson(JsonConvert.SerializeObject(closeSales));

            // Only a return of exactly 1 from insert counts as success. Any other value answers
            // 412 Precondition Failed with the route id held in Global.routeId.
            if (bdConection.insert(Global.conectionString, queryData) == 1)
            {
                return Request.CreateResponse(HttpStatusCode.OK, "Se realizo el cierre de dia correctamente, para la ruta ");
            }
            else
            {
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed, "Ocurrio un error al realizar el cierre de dia, para la ruta " + Global.routeId);
            }
        }

        /// <summary>
        /// Returns an empty string for null; otherwise it passes the value's ToString() through
        /// MySqlHelper.EscapeString, which backslash-escapes quotes and other special characters.
        /// It adds no surrounding quotes.
        /// </summary>
        private static string Escape(object value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value.ToString());
        }

        /// <summary>
        /// Wraps the escaped value in single quotes, so numbers are sent as quoted strings and null
        /// becomes ''. Example: 12.5 gives '12.5', and a'b gives 'a\'b'.
        /// </summary>
        private static string Literal(object value)
        {
            return "'" + Escape(value) + "'";
        }
    }
}
