/*
 * Checks the catalog endpoints: gifts, agency prices, promotions, special prices and the product
 * list of a company. Every test uses its own range of product ids, so it can delete and reseed
 * just those rows. Assertions filter or use Single on those ids, because the shared tables may
 * hold other data.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Obsequios, precios y productos que descarga la app.</summary>
    public class CatalogTests : ApiTest
    {
        [Fact]
        public void ObsequiosTodosYDeUnProducto()
        {
            Sql("DELETE FROM obsequios WHERE producto IN (13001, 13002)");
            Sql("INSERT INTO obsequios (cliente, producto, por_cada, obsequio) VALUES (5, 13001, 10, 1), (6, 13002, 20, 2)");

            // The list is filtered to products 13001 and 13002 because api/obsequios/ returns
            // every row in the table.
            Assert.Equal(2, Get("api/obsequios/").Count(o => (int)o["producto"] > 13000 && (int)o["producto"] < 13003));
            var obsequio = Get("api/products/13002/obsequios/").Single();
            Assert.Equal(20, (int)obsequio["por_cada"]);
            Assert.Equal(2, (int)obsequio["obsequio"]);
        }

        [Fact]
        public void PreciosDeAgenciaTodosYDeUnProducto()
        {
            Sql("DELETE FROM precios_agencias_general WHERE producto IN (14001, 14002)");
            Sql("INSERT INTO precios_agencias_general (agencia, producto, costo, precio) VALUES (3, 14001, 8.5, 12.5), (3, 14002, 1, 2)");

            Assert.Contains(Get("api/routes/3/pricesAgencies/"), p => (int)p["producto"] == 14001);
            var precio = Get("api/routes/3/products/14001/pricesAgencies/").Single();
            // Prices come back as JSON numbers and are cast to double, so 8.5 and 12.5 compare
            // exactly.
            Assert.Equal(8.5, (double)precio["costo"]);
            Assert.Equal(12.5, (double)precio["precio"]);
        }

        [Fact]
        public void PromocionesSoloDentroDeSuVigencia()
        {
            // The multi-table DELETE removes promotion headers together with their detail rows for
            // these products.
            Sql("DELETE p, d FROM precios_promociones p JOIN precios_promociones_detalle d ON d.id_promocion = p.id WHERE d.producto IN ('15001', '15002')");
            // Three date windows: yesterday to today is current (15001), nine days ago to
            // yesterday has expired (15002), and tomorrow to nine days ahead has not started
            // (15002). Only the first should be returned.
            Sql("INSERT INTO precios_promociones (fecha_inicio, fecha_fin) VALUES (CURDATE() - INTERVAL 1 DAY, CURDATE())");
            Sql("INSERT INTO precios_promociones_detalle (id_promocion, cliente, producto, descuento, descripcion_descuento) VALUES (LAST_INSERT_ID(), '7', '15001', '5', 'vigente')");
            Sql("INSERT INTO precios_promociones (fecha_inicio, fecha_fin) VALUES (CURDATE() - INTERVAL 9 DAY, CURDATE() - INTERVAL 1 DAY)");
            Sql("INSERT INTO precios_promociones_detalle (id_promocion, cliente, producto, descuento, descripcion_descuento) VALUES (LAST_INSERT_ID(), '7', '15002', '5', 'vencida')");
            Sql("INSERT INTO precios_promociones (fecha_inicio, fecha_fin) VALUES (CURDATE() + INTERVAL 1 DAY, CURDATE() + INTERVAL 9 DAY)");
            Sql("INSERT INTO precios_promociones_detalle (id_promocion, cliente, producto, descuento, descripcion_descuento) VALUES (LAST_INSERT_ID(), '7', '15002', '5', 'futura')");

            var promociones = Get("api/pricesPromotions/");
            Assert.Contains(promociones, p => (string)p["descripcion_descuento"] == "vigente");
            // Product 15002 has only expired and future promotions, so it must be missing from the
            // general list and empty on its own endpoint.
            Assert.DoesNotContain(promociones, p => (string)p["producto"] == "15002");
            Assert.Equal("vigente", (string)Get("api/products/15001/pricesPromotions/").Single()["descripcion_descuento"]);
            Assert.Empty(Get("api/products/15002/pricesPromotions/"));
        }

        [Fact]
        public void PreciosEspecialesTodosYDeUnProducto()
        {
            Sql("DELETE FROM precios_especiales WHERE producto IN (16001, 16002)");
            // The second row has NULL client and NULL cost. The assertion below expects that NULL
            // client to come back as 0.
            Sql("INSERT INTO precios_especiales (cliente, producto, costo, precio) VALUES (8, 16001, 3, 4.25), (NULL, 16002, NULL, 1)");

            // This endpoint uses English keys (product, client, price), unlike the Spanish column
            // names in the other price endpoints.
            Assert.Contains(Get("api/pricesSpecials/"), p => (int)p["product"] == 16002 && (int)p["client"] == 0);
            var precio = Get("api/products/16001/pricesSpecials/").Single();
            Assert.Equal(8, (int)precio["client"]);
            Assert.Equal(4.25, (double)precio["price"]);
        }

        [Fact]
        public void ProductosDeUnaEmpresaConInventarioYPrecio()
        {
            Sql("DELETE FROM cat_productos WHERE id = 17001; DELETE FROM inventarios WHERE producto = 17001; DELETE FROM precios_agencias_general WHERE producto = 17001");
            // Category and subcategory are deleted and recreated with the product's id, so the
            // category names asserted below come from these rows.
            Sql("DELETE FROM cat_subcategorias_productos WHERE id = 17001; DELETE FROM cat_categorias_productos WHERE id = 17001");
            Sql("INSERT INTO cat_categorias_productos (id, categoria) VALUES (17001, 'BEBIDAS')");
            Sql("INSERT INTO cat_subcategorias_productos (id, subcategoria, categoria) VALUES (17001, 'AGUA', 17001)");
            Sql("INSERT INTO cat_productos (id, codigo2, nombre, subcategoria, tasa_iva, empresa, status) VALUES (17001, 'A-1', 'Agua 1L', 17001, '16', 17000, 1)");
            Sql("INSERT INTO inventarios (producto, existencia) VALUES (17001, 40)");
            Sql("INSERT INTO precios_agencias_general (agencia, producto, costo, precio) VALUES (1, 17001, 6, 9.5)");

            // The route in the URL (1) matches the agencia of the price row, and the business
            // (17000) matches the product's empresa. Inventory 40 and price 9.5 are expected to
            // come back joined onto the product.
            var producto = Get("api/routes/1/business/17000/products/").Single();
            Assert.Equal(17001, (int)producto["productId"]);
            Assert.Equal(40, (int)producto["inventory"]);
            Assert.Equal(9.5, (double)producto["price"]);
            Assert.Equal("BEBIDAS", (string)producto["descCategory"]);
            Assert.Equal("AGUA", (string)producto["descSubCategory"]);
        }
    }
}
