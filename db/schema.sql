-- Esquema de bd_talvitix: las tablas y columnas que leen y escriben Database/DataBase.cs y los controladores.
-- Se puede cargar otra vez sin perder datos.
CREATE DATABASE IF NOT EXISTS bd_talvitix;
USE bd_talvitix;

-- Empresas
CREATE TABLE IF NOT EXISTS cat_empresas (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	nombre_com VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS parametros_empresa (
	id_empresa INT NOT NULL PRIMARY KEY,
	precios_producto INT NOT NULL DEFAULT 0,
	inventario INT NOT NULL DEFAULT 0,
	pedidos INT NOT NULL DEFAULT 0,
	obsequios INT NOT NULL DEFAULT 0,
	devoluciones INT NOT NULL DEFAULT 0,
	cobranza INT NOT NULL DEFAULT 0
);

-- Toda empresa nueva tiene sus parametros, con los switches en 0
CREATE TRIGGER IF NOT EXISTS cat_empresas_parametros AFTER INSERT ON cat_empresas
	FOR EACH ROW INSERT INTO parametros_empresa (id_empresa) VALUES (NEW.id);

-- Rutas, empleados y carros
CREATE TABLE IF NOT EXISTS cat_rutas (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	empresa INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0,
	responsable INT NOT NULL DEFAULT 0,
	supervisor INT NOT NULL DEFAULT 0,
	carro INT NOT NULL DEFAULT 0,
	usuario INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS cat_empleados (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	nombre VARCHAR(255),
	ap_pat VARCHAR(255),
	ap_mat VARCHAR(255),
	user VARCHAR(255),
	pass VARCHAR(255),
	status INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS cat_carros (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	empresa INT NOT NULL DEFAULT 0,
	kilometraje INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS folios (
	folioId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	serie VARCHAR(255),
	concept VARCHAR(255),
	folioCurrent INT NOT NULL DEFAULT 0,
	status INT NOT NULL DEFAULT 0,
	routeId INT NOT NULL DEFAULT 0,
	businessId INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS control_dia (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	id_empresa INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0,
	fecha_inicio DATE,
	hora_inicio TIME,
	fecha_cierre DATE,
	hora_cierre TIME,
	status INT NOT NULL DEFAULT 0
);

-- Clientes
CREATE TABLE IF NOT EXISTS cat_clientes (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	empresa INT NOT NULL DEFAULT 0,
	tipo_cliente VARCHAR(255),
	area VARCHAR(255),
	canal VARCHAR(255),
	tipo VARCHAR(255),
	cp VARCHAR(255),
	factura VARCHAR(255),
	nombre_fac VARCHAR(255),
	domicilio_fac VARCHAR(255),
	colonia_fac VARCHAR(255),
	cp_fac VARCHAR(255),
	rfc_fac VARCHAR(255),
	telefono_fac VARCHAR(255),
	email_fac VARCHAR(255),
	descuento VARCHAR(255),
	credito VARCHAR(255),
	monto_cre VARCHAR(255),
	dias_cre VARCHAR(255),
	frecuencia_visita VARCHAR(255),
	subcategoria INT NOT NULL DEFAULT 0,
	clase INT NOT NULL DEFAULT 0,
	producto_iva VARCHAR(255),
	status INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS cat_clientes_domicilio (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	idcliente INT NOT NULL DEFAULT 0,
	nombre VARCHAR(255),
	domicilio VARCHAR(255),
	colonia INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0,
	lunes INT NOT NULL DEFAULT 0,
	martes INT NOT NULL DEFAULT 0,
	miercoles INT NOT NULL DEFAULT 0,
	jueves INT NOT NULL DEFAULT 0,
	viernes INT NOT NULL DEFAULT 0,
	sabado INT NOT NULL DEFAULT 0,
	domingo INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS cat_colonias (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	municipio INT NOT NULL DEFAULT 0,
	ciudad INT NOT NULL DEFAULT 0,
	estado INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS cat_municipios (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	nombre VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS cat_ciudades (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	nombre VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS cat_estados (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	nombre VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS cat_clientes_oxxo (
	id_cliente INT NOT NULL DEFAULT 0,
	empresa INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0
);

-- Productos y precios
CREATE TABLE IF NOT EXISTS cat_productos (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	codigo2 VARCHAR(255),
	nombre VARCHAR(255),
	subcategoria INT NOT NULL DEFAULT 0,
	tipo INT NOT NULL DEFAULT 0,
	tasa_iva VARCHAR(255),
	empresa INT NOT NULL DEFAULT 0,
	status INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS cat_subcategorias_productos (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	subcategoria VARCHAR(255),
	categoria INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS cat_categorias_productos (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	categoria VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS cat_tipo_productos (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS inventarios (
	producto INT NOT NULL DEFAULT 0,
	existencia INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS precios_agencias_general (
	agencia INT NOT NULL DEFAULT 0,
	producto INT NOT NULL DEFAULT 0,
	costo DOUBLE NOT NULL DEFAULT 0,
	precio DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS precios_especiales (
	cliente INT,
	producto INT,
	costo DOUBLE,
	precio DOUBLE
);

CREATE TABLE IF NOT EXISTS precios_promociones (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	fecha_inicio DATE,
	fecha_fin DATE
);

CREATE TABLE IF NOT EXISTS precios_promociones_detalle (
	id_promocion INT NOT NULL DEFAULT 0,
	cliente VARCHAR(255),
	producto VARCHAR(255),
	descuento VARCHAR(255),
	descripcion_descuento VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS obsequios (
	cliente INT NOT NULL DEFAULT 0,
	producto INT NOT NULL DEFAULT 0,
	por_cada INT NOT NULL DEFAULT 0,
	obsequio INT NOT NULL DEFAULT 0
);

-- Pedidos, ventas y devoluciones del cierre de dia
CREATE TABLE IF NOT EXISTS pedidos_pendientes (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	empresa INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0,
	cliente INT NOT NULL DEFAULT 0,
	descuento DOUBLE NOT NULL DEFAULT 0,
	subtotal DOUBLE NOT NULL DEFAULT 0,
	ieps DOUBLE NOT NULL DEFAULT 0,
	total DOUBLE NOT NULL DEFAULT 0,
	usuario INT NOT NULL DEFAULT 0,
	fecha DATE,
	hora TIME,
	status INT NOT NULL DEFAULT 0,
	id_visita INT NOT NULL DEFAULT 0,
	concepto VARCHAR(255),
	folio_nota VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS pedidos_pendientes_detalle (
	id_pedido INT NOT NULL DEFAULT 0,
	producto INT NOT NULL DEFAULT 0,
	costo DOUBLE NOT NULL DEFAULT 0,
	precio DOUBLE NOT NULL DEFAULT 0,
	des_precio VARCHAR(255),
	promocion DOUBLE NOT NULL DEFAULT 0,
	des_promocion VARCHAR(255),
	ieps DOUBLE NOT NULL DEFAULT 0,
	cantidad_final DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS pedidos_tiempos (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	id_ruta INT NOT NULL DEFAULT 0,
	id_cliente INT NOT NULL DEFAULT 0,
	fecha DATE,
	hora_inicio TIME,
	hora_fin TIME,
	tiempo_total TIME,
	justificacion VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS pedidos_clientes (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	empresa INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0,
	cliente INT NOT NULL DEFAULT 0,
	descuento DOUBLE NOT NULL DEFAULT 0,
	forma_pago INT NOT NULL DEFAULT 0,
	des_forma_pago VARCHAR(255),
	subtotal DOUBLE NOT NULL DEFAULT 0,
	ieps DOUBLE NOT NULL DEFAULT 0,
	total DOUBLE NOT NULL DEFAULT 0,
	usuario INT NOT NULL DEFAULT 0,
	fecha DATE,
	hora TIME,
	status INT NOT NULL DEFAULT 0,
	id_visita INT NOT NULL DEFAULT 0,
	concepto VARCHAR(255),
	folio_nota VARCHAR(255),
	publico_general VARCHAR(255),
	pagado INT NOT NULL DEFAULT 0,
	des_pagado VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS pedidos_clientes_detalle (
	id_pedido INT NOT NULL DEFAULT 0,
	producto INT NOT NULL DEFAULT 0,
	costo DOUBLE NOT NULL DEFAULT 0,
	precio DOUBLE NOT NULL DEFAULT 0,
	des_precio VARCHAR(255),
	promocion DOUBLE NOT NULL DEFAULT 0,
	des_promocion VARCHAR(255),
	obsequios DOUBLE NOT NULL DEFAULT 0,
	ieps DOUBLE NOT NULL DEFAULT 0,
	cantidad_final DOUBLE NOT NULL DEFAULT 0,
	devoluciones DOUBLE NOT NULL DEFAULT 0,
	buen_estado DOUBLE NOT NULL DEFAULT 0,
	cambio_fisico DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS pedidos_clientes_dev (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	empresa INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0,
	cliente INT NOT NULL DEFAULT 0,
	descuento DOUBLE NOT NULL DEFAULT 0,
	forma_pago INT NOT NULL DEFAULT 0,
	des_forma_pago VARCHAR(255),
	subtotal DOUBLE NOT NULL DEFAULT 0,
	ieps DOUBLE NOT NULL DEFAULT 0,
	total DOUBLE NOT NULL DEFAULT 0,
	usuario INT NOT NULL DEFAULT 0,
	fecha DATE,
	hora TIME,
	status INT NOT NULL DEFAULT 0,
	id_visita INT NOT NULL DEFAULT 0,
	concepto VARCHAR(255),
	folio_nota VARCHAR(255),
	publico_general VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS pedidos_clientes_detalle_dev LIKE pedidos_clientes_detalle;

CREATE TABLE IF NOT EXISTS pedidos_clientes_abonos (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	id_pedido INT NOT NULL DEFAULT 0,
	abono DOUBLE NOT NULL DEFAULT 0,
	fecha DATE,
	status INT NOT NULL DEFAULT 0,
	forma_pago INT NOT NULL DEFAULT 0,
	hora TIME,
	usuario INT NOT NULL DEFAULT 0
);

-- Liquidacion
CREATE TABLE IF NOT EXISTS liquidacion_pedidos_tmp (
	pedido INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0,
	usuario INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS liquidacion_abonos_tmp (
	ruta INT NOT NULL DEFAULT 0,
	id_abono INT NOT NULL DEFAULT 0,
	usuario INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS liquidacion_gastos_tmp (
	ruta INT NOT NULL DEFAULT 0,
	usuario INT NOT NULL DEFAULT 0,
	litros_gasolina DOUBLE NOT NULL DEFAULT 0,
	monto_gasolina DOUBLE NOT NULL DEFAULT 0,
	aceite DOUBLE NOT NULL DEFAULT 0,
	refacciones DOUBLE NOT NULL DEFAULT 0,
	viaticos DOUBLE NOT NULL DEFAULT 0,
	hospedage DOUBLE NOT NULL DEFAULT 0,
	otros DOUBLE NOT NULL DEFAULT 0,
	ticket_gasolina DOUBLE NOT NULL DEFAULT 0,
	precio_litro_gasolina DOUBLE NOT NULL DEFAULT 0
);

-- Recibo de ruta
CREATE TABLE IF NOT EXISTS recibo_rutas (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	empresa INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0,
	carro INT NOT NULL DEFAULT 0,
	empleado INT NOT NULL DEFAULT 0,
	km_inicial INT NOT NULL DEFAULT 0,
	km_final INT NOT NULL DEFAULT 0,
	usuario INT NOT NULL DEFAULT 0,
	fecha DATE,
	hora TIME,
	status INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS recibo_rutas_devoluciones (
	id_recibo INT NOT NULL DEFAULT 0,
	cliente INT NOT NULL DEFAULT 0,
	producto INT NOT NULL DEFAULT 0,
	cantidad INT NOT NULL DEFAULT 0,
	tipo_devolucion INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS recibo_rutas_inventario (
	id_recibo INT NOT NULL DEFAULT 0,
	producto INT NOT NULL DEFAULT 0,
	costo DOUBLE NOT NULL DEFAULT 0,
	precio DOUBLE NOT NULL DEFAULT 0,
	existencia_inicial INT NOT NULL DEFAULT 0,
	existencia_final INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS control_tiempo_rutas (
	empresa INT NOT NULL DEFAULT 0,
	turno INT NOT NULL DEFAULT 0,
	id_carro INT NOT NULL DEFAULT 0,
	ruta INT NOT NULL DEFAULT 0,
	vendedor INT NOT NULL DEFAULT 0,
	kilometraje_inicial INT NOT NULL DEFAULT 0,
	kilometraje_final INT NOT NULL DEFAULT 0,
	entrego_turno TIME,
	llego_almacen TIME,
	termino_almacen TIME,
	llego_caja TIME,
	ubicacion INT NOT NULL DEFAULT 0,
	fecha DATE,
	hora TIME,
	usuario INT NOT NULL DEFAULT 0,
	status INT NOT NULL DEFAULT 0
);
