/*
 * Handles MySQL access for the controllers and builds the SQL text they run. Each data method
 * opens a new connection from the given connection string into the conexion field and runs a
 * statement through the shared comando. It then closes the connection itself, except Buscar, which
 * leaves it open for the caller to close after reading. Errors are not thrown to callers: they
 * become a message in Global.messageApi, a null reader, an empty DataSet or a zero return. Because
 * the command, connection and transaction are instance fields, the controllers create one DataBase
 * per request and call its methods one after another.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using TALVITIX.utils;

namespace TALVITIX.Database{
	public class DataBase{
		/// <summary>
		/// Shared by every method; its text and connection are overwritten on each call, and insert
		/// adds to its parameter collection.
		/// </summary>
		private MySqlCommand comando;
		/// <summary>
		/// Replaced by open on every call, so close and the controllers act on whichever connection
		/// was opened last.
		/// </summary>
		private MySqlConnection conexion;
		private MySqlDataAdapter adaptador;
		/// <summary>
		/// Set only by count and insert, which commit or roll back within the same call.
		/// </summary>
		private MySqlTransaction transaction;

		public DataBase(){
			this.conexion = new MySqlConnection ();
			this.comando = new MySqlCommand ();
			this.adaptador = new MySqlDataAdapter ();
		}

		/// <summary>
		/// A failed Open does not throw a MySqlException out of this method; the message goes to
		/// Global.messageApi and conexion stays a closed connection. The state check always passes
		/// for a freshly created connection.
		/// </summary>
		public void open(String conectionString){
			try{
				conexion = new MySqlConnection (conectionString);
				if (conexion.State == ConnectionState.Closed) {
					conexion.Open ();
				}
			}catch(MySqlException ex){
				Global.messageApi = ex.Message;
			}
		}

		/// <summary>
		/// Closes only an open connection, so a second call, or a call after a failed open, does
		/// nothing.
		/// </summary>
		public void close(){
			try{
				if (conexion.State == ConnectionState.Open) {
					conexion.Close ();
				}
			}catch(MySqlException ex){
				Global.messageApi = ex.Message;
			}
		}
		
		/// <summary>
		/// Runs a statement that returns no rows, without a transaction. A MySQL error is recorded
		/// in Global.messageApi, and the connection is closed either way.
		/// </summary>
		public void consultas(String conectionString, String sql){
			open (conectionString);
			try{
				comando.CommandText = sql;
				comando.Connection = conexion;
				comando.ExecuteNonQuery ();
			}catch(MySqlException ex){
				Global.messageApi = ex.Message;
			}
			close ();
		}

		/// <summary>
		/// Runs a scalar query in a transaction and parses its single value as an int; for example,
		/// a COUNT(*) of 5 returns 5. Any exception inside the try, including a NULL result or a
		/// non-integer value, rolls back and returns the current filas. That is 0 unless parsing
		/// had already succeeded.
		/// </summary>
		public int count(String conectionString, String sql){
			int filas = 0;
			open (conectionString);
			transaction = conexion.BeginTransaction ();
			try{
				comando.Transaction = transaction;
				comando.CommandText = sql;
				comando.Connection = conexion;
				filas = int.Parse (comando.ExecuteScalar ().ToString ());
				transaction.Commit ();
				conexion.Close ();
			}catch(Exception){
				transaction.Rollback ();
				conexion.Close ();
				conexion.Dispose ();
				return filas;
			}
			conexion.Dispose ();
			return filas;
		}

		/// <summary>
		/// Executes a write inside a transaction and returns 1 after commit, or 0 after rollback on
		/// any exception. Parameters are appended to the instance's command, so they accumulate if
		/// the same DataBase runs a second insert; the controllers use a new instance for each
		/// request.
		/// </summary>
		public int insert(String conectionString, String sql, params MySqlParameter[] parametros){
			open (conectionString);
			transaction = conexion.BeginTransaction ();
			try{
				comando.Transaction = transaction;
				comando.CommandText = sql;
				comando.Parameters.AddRange (parametros);
				comando.Connection = conexion;
				comando.ExecuteNonQuery ();
				transaction.Commit ();
				conexion.Close ();
			} catch (Exception){
				transaction.Rollback ();
				conexion.Close ();
				conexion.Dispose ();
				return 0;
			}
			conexion.Dispose ();
			return 1;
		}

		/// <summary>
		/// Fills a DataSet table with the given name through the adapter. On a MySQL error the
		/// message is recorded and an empty DataSet is returned; the connection is closed in both
		/// cases.
		/// </summary>
		public DataSet consultageneral(String conectionString, String sql, String table){
			DataSet ds = new DataSet();
			open (conectionString);
			try{
				comando.CommandText = sql;
				comando.Connection = conexion;
				adaptador.SelectCommand = comando;
				adaptador.Fill (ds, table);
			} catch (MySqlException ex){
				Global.messageApi = ex.Message;
			}
			close ();
			return ds;
		}
			
		/// <summary>
		/// Returns an open reader, or null when ExecuteReader raises a MySQL error, with the
		/// message left in Global.messageApi. On success the caller must close the reader and then
		/// call close, because the reader still needs the connection.
		/// </summary>
		public MySqlDataReader Buscar(String conectionString, String sql){
			MySqlDataReader reader = null;
			open (conectionString);
			try{
				comando.CommandText = sql;
				comando.Connection = conexion;
				reader = comando.ExecuteReader ();
			}catch(MySqlException ex){
				Global.messageApi = ex.Message;
			}
			return reader;
		}
		
		public String queryDay(int routeId, int businessId){
			// Matches rows for the route and company whose fecha_cierre equals the database
			// server's current date.
			return "SELECT * FROM control_dia WHERE fecha_cierre = CURDATE() AND ruta = " + routeId + " AND id_empresa = " + businessId;
		}

		/// <summary>
		/// Returns one row per client address for active clients (status 1) of the company. The
		/// left joins keep addresses whose colonia, municipality, city or state records are
		/// missing. The three place names come back with only the first letter upper-cased, so
		/// MONTERREY becomes Monterrey, and a NULL domicilio reads SIN DIRECCION.
		/// </summary>
		public string queryClients(int routeId, int businessId){
			return "SELECT a.id, " +
			"b.empresa, " +
			"b.tipo_cliente, " +
			"b.area, " +
			"b.canal, " +
			"b.tipo, " +
			"a.nombre, " +
			"IFNULL(a.domicilio, 'SIN DIRECCION') AS domicilio, " +
			"a.colonia, " +
			"b.cp, " +
			"b.factura, " +
			"b.nombre_fac, " +
			"b.domicilio_fac, " +
			"b.colonia_fac, " +
			"b.cp_fac, " +
			"b.rfc_fac, " +
			"b.telefono_fac, " +
			"b.email_fac, " +
			"b.descuento, " +
			"b.credito, " +
			"b.monto_cre, " +
			"b.dias_cre, " +
			"a.ruta, " +
			"b.frecuencia_visita, " +
			"a.lunes, " +
			"a.martes, " +
			"a.miercoles, " +
			"a.jueves, " +
			"a.viernes, " +
			"a.sabado, " +
			"a.domingo, " +
			"b.subcategoria, " +
			"b.clase, " +
			"b.factura, " +
			"b.producto_iva, " +
			"CONVERT(CONCAT(UPPER(LEFT(e.nombre, 1)), LOWER(SUBSTR(e.nombre, 2))), CHAR) ciudad, " +
			"CONVERT(CONCAT(UPPER(LEFT(d.nombre, 1)), LOWER(SUBSTR(d.nombre, 2))), CHAR) municipio, " +
			"CONVERT(CONCAT(UPPER(LEFT(f.nombre, 1)), LOWER(SUBSTR(f.nombre, 2))), CHAR) estado " +
			"FROM cat_clientes_domicilio a " +
			"LEFT JOIN cat_clientes b " +
			"ON a.idcliente = b.id " +
			"LEFT JOIN cat_colonias c " +
			"ON c.id = a.colonia " +
			"LEFT JOIN cat_municipios d " +
			"ON d.id = c.municipio " +
			"LEFT JOIN cat_ciudades e " +
			"ON e.id = c.ciudad " +
			"LEFT JOIN cat_estados f " +
			"ON f.id = c.estado " +
			"WHERE b.status = 1 " +
			"AND b.empresa = " + businessId;
		}

		public String queryClientsOxxo(int routeId, int businessId){
			// Filters cat_clientes_oxxo by both route and company.
			return "SELECT id_cliente, empresa, ruta FROM cat_clientes_oxxo WHERE ruta = " + routeId + " AND empresa = " + businessId;
		}

		public String queryUsers(){
			return "select * from users";
		}

		/// <summary>
		/// Returns active employees (status 1) who are responsible for a route in the company, one
		/// row per employee because of the GROUP BY, ordered by route number. kmCar is 0 when the
		/// route has no car or the car has no mileage.
		/// </summary>
		public String queryEmployees(int businessId){
			return "select " +
			"cat_empleados.id, " +
			"cat_empleados.nombre, " +
			"cat_empleados.ap_pat, " +
			"cat_empleados.ap_mat, " +
			"cat_empleados.user, " +
			"cat_empleados.pass, " +
			"cat_empleados.status, " +
			"cat_rutas.id as rutaId, " +
			"cat_rutas.empresa, " +
			"cat_rutas.ruta as ruta, " +
			"cat_rutas.carro AS carId, " +
			"cat_rutas.usuario AS userIdRoute, " +
			"IFNULL(cat_carros.kilometraje, 0) AS kmCar " +
			"from cat_empleados " +
			"inner join cat_rutas " +
			"on cat_empleados.id = cat_rutas.responsable " +
			"LEFT JOIN cat_carros " +
			"ON cat_carros.id = cat_rutas.carro " +
			"where cat_rutas.empresa = " + businessId +
			" and cat_empleados.status = 1 " +
			"group by cat_empleados.id " +
			"order by cat_rutas.ruta asc";
		}

		/// <summary>
		/// Uses the same columns and joins as queryEmployees, narrowed to one employee id.
		/// </summary>
		public String queryEmployeesId(int businessId, int employeeId){
			return "select cat_empleados.id, cat_empleados.nombre, cat_empleados.ap_pat, " +
			"cat_empleados.ap_mat, cat_empleados.user, cat_empleados.pass, cat_empleados.status, " +
			"cat_rutas.id as rutaId, cat_rutas.empresa, cat_rutas.ruta as ruta, cat_rutas.carro AS carId, " +
			"cat_rutas.usuario AS userIdRoute, IFNULL(cat_carros.kilometraje, 0) AS kmCar from cat_empleados " +
			"inner join cat_rutas on cat_empleados.id = cat_rutas.responsable " +
			"LEFT JOIN cat_carros ON cat_carros.id = cat_rutas.carro " +
			"where cat_rutas.empresa = " + businessId + " and cat_empleados.status = 1 " +
			"and cat_empleados.id = " + employeeId + " group by cat_empleados.id " +
			"order by cat_rutas.ruta asc";
		}

		public String queryRoutes(int businessId){
			return "select id, ruta, responsable, supervisor from cat_rutas where empresa = " + businessId;
		}

		public String queryRoutesId(int businessId, int routeId){
			return "select id, ruta, responsable, supervisor from cat_rutas where empresa = " + businessId + " and id = " + routeId;
		}

		/// <summary>
		/// Lists the company's active products, passed as agencia, with inventory, price and
		/// category names. STRAIGHT_JOIN makes MySQL join the tables in the written order starting
		/// from inventarios, and GROUP BY productId keeps one row per product.
		/// </summary>
		public String queryProducts(int routeId, int agencia){
			return "SELECT STRAIGHT_JOIN " +
			"cat_productos.id AS productId, " +
			"inventarios.existencia AS inventory, " +
			"precios_agencias_general.precio AS price, " +
			"cat_productos.codigo2 AS codeProduct, " +
			"cat_productos.nombre AS nameProduct, " +
			"cat_categorias_productos.id AS categoryId, " +
			"cat_categorias_productos.categoria AS descCategory, " +
			"cat_productos.tasa_iva AS tasa_iva, " +
			"cat_subcategorias_productos.subcategoria AS descSubCategory " +
			"FROM inventarios " +
			"LEFT JOIN cat_productos " +
			"ON inventarios.producto = cat_productos.id " +
			"LEFT JOIN cat_subcategorias_productos " +
			"ON cat_productos.subcategoria = cat_subcategorias_productos.id " +
			"LEFT JOIN cat_categorias_productos " +
			"ON cat_subcategorias_productos.categoria = cat_categorias_productos.id " +
			"LEFT JOIN cat_tipo_productos " +
			"ON cat_productos.tipo=cat_tipo_productos.id  " +
			"LEFT JOIN precios_agencias_general " +
			"ON cat_productos.id=precios_agencias_general.producto " +
			"WHERE cat_productos.empresa = " + agencia +
			" AND cat_productos.status=1 GROUP BY productId ";
		}

		public string queryBusiness(){
			// The left join keeps companies with no parametros_empresa row; their six parameter
			// columns then come back NULL.
			return "SELECT a.id, a.nombre_com, b.precios_producto, b.inventario, b.pedidos, b.obsequios, b.devoluciones, b.cobranza FROM cat_empresas a LEFT JOIN parametros_empresa b ON a.id = b.id_empresa";
		}

		public string queryBusinessId(int businessId){
			return "SELECT a.id, a.nombre_com, b.precios_producto, b.inventario, b.pedidos, b.obsequios, b.devoluciones, b.cobranza FROM cat_empresas a LEFT JOIN parametros_empresa b ON a.id = b.id_empresa WHERE a.id = " + businessId;
		}

		public string queryObsequios(){
			return "select cliente, producto, por_cada, obsequio from obsequios";
		}

		public string queryObsequiosId(int productId){
			return "select cliente, producto, por_cada, obsequio from obsequios where producto = " + productId;
		}

		public string queryPricesAgencias(int routeId){
			return "select agencia AS ruta, producto, costo, precio from precios_agencias_general";
		}

		public string queryPricesAgenciasId(int routeId, int productoId){
			return "select agencia AS ruta, producto, costo, precio from precios_agencias_general where producto = " + productoId;
		}

		public string queryPricesSpecials(){
			// IFNULL turns missing values into 0, so none of the four columns is returned as NULL.
			return "SELECT IFNULL(cliente, 0) cliente, IFNULL(producto, 0) producto, IFNULL(costo, 0) costo, IFNULL(precio, 0) precio FROM precios_especiales ORDER BY cliente ASC";
		}

		public string queryPricesSpecialsId(int productId){
			return "SELECT IFNULL(cliente, 0) cliente, IFNULL(producto, 0) producto, IFNULL(costo, 0) costo, IFNULL(precio, 0) precio FROM precios_especiales WHERE producto = " + productId + " ORDER BY cliente ASC";
		}

		public string queryFolios(int businessId){
			// Returns the company's folio series; queryFoliosRouteId narrows them to one route.
			return "SELECT folioId, serie, concept, folioCurrent, status, routeId, businessId FROM folios WHERE businessId = " + businessId;
		}

		public string queryFoliosRouteId(int businessId, int routeId){
			return "SELECT folioId, serie, concept, folioCurrent, status, routeId, businessId FROM folios WHERE businessId = " + businessId + " AND routeId = " + routeId;
		}

		public string queryPricesPromotions(){
			// Returns promotion detail lines whose date range includes today, inclusive at both
			// ends.
			return "select precios_promociones.id, " +
			"precios_promociones_detalle.cliente, " +
			"precios_promociones_detalle.producto, " +
			"precios_promociones_detalle.descuento, " +
			"precios_promociones_detalle.descripcion_descuento, " +
			"precios_promociones.fecha_inicio, " +
			"precios_promociones.fecha_fin " +
			"from precios_promociones " +
			"inner join precios_promociones_detalle " +
			"on precios_promociones.id = precios_promociones_detalle.id_promocion " +
			"where precios_promociones.fecha_inicio <= curdate() " +
			"and precios_promociones.fecha_fin >= curdate() " +
			"order by precios_promociones.id asc";
		}

		public string queryPricesPromotionsId(int id){
			return "select precios_promociones.id, " +
			"precios_promociones_detalle.cliente, " +
			"precios_promociones_detalle.producto, " +
			"precios_promociones_detalle.descuento, " +
			"precios_promociones_detalle.descripcion_descuento, " +
			"precios_promociones.fecha_inicio, " +
			"precios_promociones.fecha_fin " +
			"from precios_promociones " +
			"inner join precios_promociones_detalle " +
			"on precios_promociones.id = precios_promociones_detalle.id_promocion " +
			"where precios_promociones.fecha_inicio <= curdate() " +
			"and precios_promociones.fecha_fin >= curdate() " +
			"and precios_promociones_detalle.producto = " + id +
			" order by precios_promociones.id asc";
		}

		/// <summary>
		/// The inner join means only orders with at least one payment appear. total is the order
		/// total minus the sum of those payments; for example, 1000 with payments of 300 and 200
		/// gives 500.
		/// </summary>
		public string queryCharges(int routeId, int businessId){
			return "select pedidos_clientes.cliente as clientId, " +
			"pedidos_clientes.total - sum(pedidos_clientes_abonos.abono) as total, " +
			"pedidos_clientes.id as chargeId, " +
			"pedidos_clientes.fecha as date " +
			"from pedidos_clientes " +
			"inner join pedidos_clientes_abonos " +
			"on pedidos_clientes.id = pedidos_clientes_abonos.id_pedido " +
			"where pedidos_clientes.des_pagado = 'No' " +
			"and pedidos_clientes.empresa = " + businessId + " and pedidos_clientes.ruta = " + routeId + " " +
			"GROUP BY pedidos_clientes_abonos.id_pedido ASC";
		}

		/// <summary>
		/// Works like queryCharges for one client, grouped by order id and also returning
		/// folio_nota. ChargesController reads these five columns by position.
		/// </summary>
		public string queryChargesId(int routeId, int businessId, int clientId){
			return "select pedidos_clientes.cliente as clientId, " +
			"pedidos_clientes.total - sum(pedidos_clientes_abonos.abono) as total, " +
			"pedidos_clientes.id as chargeId, " +
			"pedidos_clientes.fecha as date, " +
			"pedidos_clientes.folio_nota " +
			"from pedidos_clientes " +
			"inner join pedidos_clientes_abonos " +
			"on pedidos_clientes.id = pedidos_clientes_abonos.id_pedido " +
			"where pedidos_clientes.des_pagado = 'No' " +
			"and pedidos_clientes.cliente = " + clientId + " " +
			"and pedidos_clientes.empresa = " + businessId + " " +
			"and pedidos_clientes.ruta = " + routeId + " " +
			"GROUP BY pedidos_clientes.id";
		}

		public string queryChargesRouteId(int routeId, int businessId){
			// Returns the raw total and the paid amount separately. The subquery sums only
			// payments with status 1, and IFNULL gives 0 for an order with none, so orders without
			// any payment are included here. ChargesController subtracts column 2 from column 1.
			return "SELECT pedidos_clientes.cliente AS clientId, " +
			"pedidos_clientes.total, " +
			"IFNULL(" +
			"(SELECT SUM(abono) FROM pedidos_clientes_abonos WHERE pedidos_clientes_abonos.status = 1 " +
			"AND pedidos_clientes_abonos.id_pedido = pedidos_clientes.id),0) AS abonado, " +
			"pedidos_clientes.id AS chargeId, " +
			"pedidos_clientes.fecha as date, " +
			"pedidos_clientes.folio_nota " +
			"FROM pedidos_clientes " +
			"WHERE pagado = 0 AND status = 1 AND pedidos_clientes.empresa = " + businessId + 
			" AND pedidos_clientes.ruta = " + routeId;
		}

		public string pagosDetalle(){
			return "select * from pedidos_clientes_abonos";
		}

		public string queryCars(int carId, int businessId){
			// Selects three columns: car id, company and current mileage as kmInitial.
			return "SELECT cat_carros.id AS carId, " +
			"cat_carros.empresa AS businessId, " +
			"cat_carros.kilometraje AS kmInitial " +
			"FROM cat_carros " +
			"INNER JOIN cat_rutas " +
			"ON cat_carros.id = cat_rutas.carro " +
			"WHERE cat_carros.empresa = " + businessId +
			" AND cat_carros.id = " + carId;
		}
	}
}
