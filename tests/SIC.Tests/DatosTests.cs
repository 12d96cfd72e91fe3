/*
 * Calls the BD_* data classes directly, with no form, against the seeded database and checks what
 * they store and return. The calls cover warehouse receipts with and without traceability,
 * suppliers, addresses, shelves and containers, orders, the action log, price statistics and tax
 * documents. Each test starts a session in its constructor. Failures are checked two ways: with
 * Assert.ThrowsAny and the exception message when a call only throws, and with Falla when the call
 * also shows exactly one message. Tabla builds one-row tables in the shape the screens pass as
 * detail lines.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Obj_Compras;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Las llamadas a la base de datos que ninguna pantalla usa todavía, por sus clases BD_*, sobre los
    /// datos de stubs/seed.sql.
    /// </summary>
    public class DatosTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test starts its own session.
        /// </summary>
        public DatosTests() { Sesion.Iniciar(); }

        private static DataTable Tabla(string columnas, params object[] fila)
        {
            // Columns added by name alone are typed string, so every value in the row is stored as
            // text. Names are split on '|', and the values must follow the same order.
            DataTable t = new DataTable();
            foreach (string c in columnas.Split('|')) t.Columns.Add(c);
            t.Rows.Add(fila);
            return t;
        }

        /// <summary>El mensaje que muestra la llamada al fallar (la excepción va al que llama).</summary>
        private static string Falla(Action accion)
        {
            // Requires both that the action throws and that it shows exactly one message, and
            // returns that message.
            return Assert.Single(Dialogos.Capturar(() => Assert.ThrowsAny<Exception>(accion)));
        }

        /// <summary>
        /// These objects have only their display name set, which is all these calls are given.
        /// </summary>
        private static Obj_Empresa Empresa(string nombre) { Obj_Empresa e = new Obj_Empresa(); e.Nombre_Fantasia = nombre; return e; }
        private static Obj_Direccion Direccion(string direccion) { Obj_Direccion d = new Obj_Direccion(); d.Direccion = direccion; return d; }

        [Fact]
        public void IngresosDeBodega_ConYSinTrazabilidadAprobarDesbloquearAnularEInventario()
        {
            BD_Entrega bd = new BD_Entrega();
            Obj_Bodega b = new Obj_Bodega(); b.Descripcion = "Bodega Concepción";
            Obj_Proveedor pv = new Obj_Proveedor(); pv.Cod_Proveedor = 1; pv.RUT = 96555666; pv.DV = "4"; pv.Razon_Social = "Distribuidora Central S.A.";
            Obj_Entrega oe = new Obj_Entrega(); oe.CodOrden = 2; oe.NumeroGuia = 7001;
            oe.DetalleEntrega = Tabla("Código Producto|Cantidad|Marca", "1", "2", "TUCAPEL");
            // The traza flag chooses the receipt with or without traceability. Every save uses the
            // same warehouse, company, address and supplier, plus the current oe, whose order and
            // detail change between calls.
            Func<bool, string> guardar = traza => bd.setEntrega(b, oe, Empresa("Alimentos del Sur"), Direccion("Los Carrera 550"), pv, SICHelper.OpcionBD.Insertar, traza);
            // la orden 2 no está aprobada
            Assert.StartsWith("La orden de compra 2 no está aprobada o está anulada", Assert.ThrowsAny<Exception>(() => guardar(false)).Message);
            oe.CodOrden = 1;
            // The call returns the new receipt's code as text.
            string sin = guardar(false);
            // The traceable detail holds the product line plus lot, labelling checks,
            // temperatures, transport and inspection data, dated today with expiry one year later.
            oe.DetalleEntrega = Tabla("Código Producto|Cantidad|Marca|Código Rotulación|Fecha Recepción|Fecha Vencimiento|Lote|Rótulo|Envase|Especificaciones Técnicas|Condiciones Transporte|PH|Temperatura Producto|Temperatura Vehículo|Nombre Chofer|Patente|Estado|Observación|Total Kilos|Cantidad Muestreada|Medida Muestra|Evaluación|Verificación Calidad",
                "3", "4", "BELMONT", null, DateTime.Today, DateTime.Today.AddYears(1), "L-77", true, true, true, true, "7", "4", "5", "Juan Soto", "AB-1234", "Aceptado", null, "4", "1", "UNIDAD", "6", true);
            string con = guardar(true);
            // Two saves in a row get consecutive codes.
            Assert.Equal(Convert.ToInt32(sin) + 1, Convert.ToInt32(con));
            // The traceable receipt's detail, read by its code, has one line for product 3 with
            // its lot, state and quantity 4.
            DataRow linea = Assert.Single(bd.getDetalleEntrega(con, "Código Entrega", "", "Producto").Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "ACEITE MARAVILLA 1 LT", "L-77", "Aceptado", 4m }, new[] { linea["Producto"], linea["Lote"], linea["Estado"], linea["Cantidad"] });
            // A receipt not yet approved shows as Pendiente.
            Assert.Equal("Pendiente", bd.getEntregas(sin, "Código Ingreso", "", false, "").Rows[0]["Estado"]);
            // lo recibido de más en la orden 1 queda como excedente
            DataTable pendientes = bd.getPendientesExcedentes("Alimentos del Sur", "Av. Matta 1234", DateTime.Today, DateTime.Today.AddDays(5), "Código Orden", "1", false);
            // Filtered by order 1 over five days from today, the two lines come back in this order
            // with differences -4 and -2.
            Assert.Equal(new[] { -4m, -2m }, pendientes.Rows.Cast<DataRow>().Select(r => (decimal)r["Diferencia"]).ToArray());

            // aprobado queda bloqueado: no se anula hasta desbloquearlo
            Obj_Entrega e = new Obj_Entrega(); e.Cod_Entrega = sin; e.Observacion = "Guía equivocada";
            // Approving puts the receipt in the approved list and blocks its annulment.
            bd.aprobarEntrega(e);
            Assert.Single(bd.getEntregasAprobadas(sin, "Código Ingreso", "").Rows);
            // Annulling an approved receipt shows one error naming the receipt and throws.
            Assert.StartsWith("Error: El ingreso de bodega " + sin + " está aprobado: debe desbloquearlo para anularlo", Falla(() => bd.anularEntrega(e)));
            bd.desbloquearEntrega(e);
            // After unlocking, the same annulment succeeds: the state becomes Anulado and the
            // receipt leaves the approved list.
            bd.anularEntrega(e);
            Assert.Equal("Anulado", bd.getEntregas(sin, "Código Ingreso", "", false, "").Rows[0]["Estado"]);
            Assert.Empty(bd.getEntregasAprobadas(sin, "Código Ingreso", "").Rows);

            // el inventario del mes cuenta lo recibido en los ingresos no anulados
            Obj_Tiempo t = new Obj_Tiempo(); t.Mes = DateTime.Today.Month; t.Anio = DateTime.Today.Year;
            // Builds this month's inventory for the warehouse. The rows give 4 for the traceable
            // receipt's product and 0 for the product whose only receipt was annulled.
            new BD_Inventario().setInventario(Empresa("Alimentos del Sur"), Direccion("Los Carrera 550"), b, t, true);
            Assert.Equal(new[] { 4m, 0m }, new BD_Inventario().getUltimoInventario(b, "").Rows.Cast<DataRow>().Select(r => (decimal)r["Total Ingresado"]));
        }

        [Fact]
        public void Proveedores_GuardaDevuelveElCodigoRechazaRutRepetidoYDireccionAlternativa()
        {
            BD_Proveedor bd = new BD_Proveedor();
            Obj_Proveedor p = new Obj_Proveedor();
            p.Razon_Social = "Lácteos del Maule SpA"; p.Nombre_Fantasia = "Lácteos del Maule"; p.RUT = 76555444; p.DV = "3";
            p.NombreDeposito = "Lácteos del Maule SpA"; p.RutDeposito = "76555444-3"; p.Cuenta_Bancaria = "00-111-22"; p.Banco = "BancoEstado";
            // Insert returns the new supplier code, which is then used to read the name back.
            string cod = bd.setProveedor(p, SICHelper.OpcionBD.Insertar);
            Assert.Equal("Lácteos del Maule", bd.getNombreProveedor(cod)[0]);
            p.Cod_Proveedor = cod; p.Banco = "Banco Itaú";
            // Update with the code set returns that same code. The bank query keyed by the RUT
            // number returns depositor name, depositor RUT, account and the updated bank.
            Assert.Equal(cod, bd.setProveedor(p, SICHelper.OpcionBD.Actualizar));
            Assert.Equal(new object[] { "Lácteos del Maule SpA", "76555444-3", "00-111-22", "Banco Itaú" }, bd.getCuentaBancaria("76555444").Rows[0].ItemArray);

            p.Cod_Proveedor = null; p.RUT = 96555666;
            // With the code cleared and the RUT of an already stored supplier, the insert shows
            // one error and throws.
            Assert.Equal("Error: El proveedor ya existe!", Falla(() => bd.setProveedor(p, SICHelper.OpcionBD.Insertar)));

            p.Cod_Proveedor = cod;
            Obj_Direccion d = Direccion("2 Sur 1200"); d.Comuna = "Talca"; d.Ciudad = "Talca"; d.Vigente = true;
            // An alternative address for the new supplier: the returned code matches the first row
            // listed for the supplier, and filtering on the alternative flag yields only this
            // address.
            string alt = bd.setDireccionAlternativa(p, d, "Insertar");
            Assert.Equal(alt, bd.getDireccionesAlternativas(cod).Rows[0]["Código Dirección"].ToString());
            Assert.Equal(new object[] { "2 Sur 1200" }, bd.getProveedoresDireccion(cod, "Código Proveedor", " and [Dirección Alternativa]=1").Rows.Cast<DataRow>().Select(r => r["Dirección"]));
        }

        [Fact]
        public void RazonSocial_DeUnRutSinFacturasNiBoletasSaleDeSusOtrosDocumentos()
        {
            // A document for a RUT with a K check digit and a business name containing an
            // apostrophe. getRazonSocial returns that name unchanged for the RUT.
            Obj_OtrosDocumentos o = new Obj_OtrosDocumentos(true) { TipoDocumento = 52, Numero_Documento = "4501", Fecha_Documento = "2026-12-01", Total = 1190 };
            Assert.Empty(Dialogos.Capturar(() => new BD_OtrosDocumentos().setDocumento(o, new Obj_Proveedor { RutCompleto = "77666555-K", Razon_Social = "Transportes O'Higgins Ltda." },
                new Obj_Tiempo(), new Obj_Empresa(), new Obj_Direccion(), new Obj_Estante(), new Obj_Respuesta(), SICHelper.OpcionBD.Insertar, null)));
            Assert.Equal("Transportes O'Higgins Ltda.", new BD_Proveedor().getRazonSocial("77666555-K"));
        }

        [Fact]
        public void Direcciones_GuardaConFaxYHorarioYRechazaLaRepetida()
        {
            BD_Direccion bd = new BD_Direccion();
            // The first value from getCodigoDisponible is the free code for the new address.
            string cod = (string)bd.getCodigoDisponible()[0];
            Obj_Direccion d = Direccion("Av. Providencia 100"); d.Cod_Direccion = cod; d.Fax = "+56 2 2000 0001"; d.Horario = "8:00 a 17:00"; d.Vigente = true;
            Obj_Comuna c = new Obj_Comuna(); c.Comuna = "Providencia";
            // Saved with fax and schedule under an existing company; reading by code returns
            // company, commune, fax and schedule.
            bd.setDireccion(d, Empresa("Casinos Andinos"), c, new Obj_Region(), "Insertar");
            DataRow f = bd.getDirecciones(cod, "Código Dirección", "", true, "").Rows[0];
            Assert.Equal(new object[] { "Casinos Andinos", "Providencia", "+56 2 2000 0001", "8:00 a 17:00" }, new[] { f["Empresa"], f["Comuna"], f["Fax"], f["Horario"] });

            // A new code with the same address and company is rejected as a duplicate, and an
            // unknown company fails with its own message.
            d.Cod_Direccion = int.Parse(cod) + 1;
            Assert.Equal("La dirección ya existe!", Assert.ThrowsAny<Exception>(() => bd.setDireccion(d, Empresa("Casinos Andinos"), c, null, "Insertar")).Message);
            Assert.StartsWith("No existe la empresa Otra", Assert.ThrowsAny<Exception>(() => bd.setDireccion(d, Empresa("Otra"), c, null, "Insertar")).Message);
        }

        [Fact]
        public void EstantesYContenedores()
        {
            BD_Estante bd = new BD_Estante();
            Obj_Estante e = new Obj_Estante();
            // getCodigoDisponible(true) gives a free shelf code; the call with false further on
            // gives a free container code.
            e.Cod_Estante = bd.getCodigoDisponible(true)[0]; e.Descripcion_Estante = "Estante Grecia"; e.Vigente_Estante = true;
            bd.setEstante(e, Direccion("Av. Grecia 2001"), Empresa("Casinos Andinos"));
            // The shelf is found by its code, and by company and address; the unfiltered list with
            // true counts 3 shelves.
            Assert.Equal(new object[] { "Estante Grecia" }, bd.getNombresEstantes((string)e.Cod_Estante, false).ToArray());
            Assert.Equal(new object[] { "Estante Grecia" }, bd.getNombresEstantes(Empresa("Casinos Andinos"), Direccion("Av. Grecia 2001")).ToArray());
            Assert.Equal(3, bd.getNombresEstantes("", true).Count);

            e.Cod_Contenedor = bd.getCodigoDisponible(false)[0]; e.Descripcion_Contenedor = "Archivador Marzo"; e.Vigente_Contenedor = true;
            Obj_Tiempo t = new Obj_Tiempo(); t.Mes = 3; t.Anio = 2026;
            // The container is stored under the shelf named in Descripcion_Estante, with the
            // accounting month and year, which come back as strings.
            bd.setContenedor(e, t);
            Assert.Equal(new object[] { "Archivador Marzo" }, bd.getNombresContenedores("Estante Grecia").ToArray());
            Assert.Equal(new[] { "3", "2026" }, bd.getMesAnioContableContenedor("Estante Grecia", "Archivador Marzo").Cast<string>());
            // The container list is filtered in memory by code through DataTable.Select, and its
            // shelf column names the new shelf.
            Assert.Equal("Estante Grecia", bd.getContenedores().Select("[Código Contenedor]=" + e.Cod_Contenedor)[0]["Estante"]);
            // no existe el estante: el mensaje del programa
            e.Descripcion_Estante = "Otro";
            // An unknown shelf shows one message and throws; the shelf count stays 3.
            Assert.Equal("Error: No se puede guardar la factura", Falla(() => bd.setContenedor(e, t)));
            Assert.Equal(3, bd.getEstantes().Rows.Count);
        }

        [Fact]
        public void Ordenes_AnularYListaDeAprobaciones()
        {
            BD_Orden bd = new BD_Orden();
            // The totals are given by hand: 19% IVA of 2.200 is 418 and 2.200 + 418 = 2.618, with
            // no extra tax.
            Obj_Orden o = new Obj_Orden(); o.SubTotal = 2200; o.IVA = 418; o.Total = 2618; o.Impuesto = 0;
            Obj_Proveedor p = new Obj_Proveedor(); p.Cod_Proveedor = 1;
            // The line columns use the cart grid's column names: product code, brand, quantity 2
            // at 1.100 for 2.200, in a package of 10.
            DataTable lineas = Tabla("DGVCodProducto|DGVDescripcion|DGVCantidad|DGVPrecioUnitario|DGVTotalPrecio|DGVEmbalaje|DGVUnidadesEmbalaje|DGVPrecioGranel|DGVCantidadGranel",
                "5", "IANSA", "2", "1100", "2200", "FARDO", "10", "1100", "2");
            // setOrdenCompra returns the new order code. It is stored back on the object so that
            // approval and annulment use it.
            o.Cod_Orden = bd.setOrdenCompra(o, Empresa("Alimentos del Sur"), Direccion("Los Carrera 550"), p, lineas, SICHelper.OpcionBD.Insertar, null);
            o.Observacion_Aprobacion = "Urgente";
            bd.apruebaOrden(o);
            // Reads the Anulada flag of the order's approval row each time it is called, so it can
            // be checked before and after annulling.
            Func<object> anulada = () => bd.getAprobaciones(o.Cod_Orden.ToString(), "Código de Orden", "", false).Rows[0]["Anulada"];
            Assert.Equal(false, anulada());
            // The ArrayList overload annuls by code. Annulling the same order again through the
            // Obj_Orden overload shows one error and throws.
            bd.anularOrden(new ArrayList { o.Cod_Orden });
            Assert.Equal(true, anulada());
            Assert.StartsWith("Error: La orden de compra " + o.Cod_Orden + " no existe o ya está anulada", Falla(() => bd.anularOrden(o)));
            // The action log keeps exactly one row for this order.
            Assert.Single(new BD_Util().getRegistro("Acción Realizada", "orden de compra " + o.Cod_Orden, "", "", "", "", "", "", "", false).Rows);
        }

        [Fact]
        public void Registro_FiltrosDelRegistroDeAcciones()
        {
            BD_Util bd = new BD_Util();
            // Filtered by section and by the user's full name, exactly one logged supplier change
            // exists, and its new value is checked.
            DataRow r = Assert.Single(bd.getRegistro("Sección Afectada", "proveedor", "Nombre Completo", "Administrador", "", "", "", "", "", true).Rows.Cast<DataRow>());
            Assert.Equal("pedidos@losandes.cl", r["Valor Nuevo"]);
            string hoy = DateTime.Today.ToShortDateString();
            // Adding a date range of today finds nothing, so that seeded change was not made
            // today.
            Assert.Empty(bd.getRegistro("Sección Afectada", "proveedor", "", "", "", "", "Fecha Registro", hoy, hoy, true).Rows);
            // The single-text overload searches the whole log: one row for a word, and one row for
            // a date ten days ago written day-month-year.
            Assert.Single(bd.getRegistro("LOSANDES").Rows);
            Assert.Single(bd.getRegistro(DateTime.Today.AddDays(-10).ToString("dd-MM-yyyy")).Rows);
        }

        [Fact]
        public void Estadisticas_ListadosDePreciosYControlDeOrdenes()
        {
            BD_Estadisticas bd = new BD_Estadisticas();
            // la orden 3 (anulada) no cuenta: el aceite se compró a un solo precio
            DataRow r = Assert.Single(bd.getListadoPrecios2("3", "Código Formato", "", false).Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "BELMONT", "Distribuidora Central", 2500m }, new[] { r["Identificación o Marca"], r["Proveedor"], r["Precio Unitario"] });
            // A brand search in any column, limited to orders up to 3, returns only order 1.
            Assert.Equal(new object[] { 1m }, bd.getListadoPrecios("tucapel", "Cualquiera", " and [Código Orden]<=3", true).Rows.Cast<DataRow>().Select(x => x["Código Orden"]));
            // Control of order 1: supplier business name, products received today and zero days of
            // delay. Order 3 has no row.
            r = bd.getControlOC("1", "Código Orden", "", true).Rows[0];
            Assert.Equal(new object[] { "Distribuidora Central S.A.", DateTime.Today, 0 }, new[] { r["Razón Social"], r["Fecha de Ingreso de Productos"], r["Días Atraso Entrega"] });
            Assert.Empty(bd.getControlOC("3", "Código Orden", "", false).Rows);
        }

        [Fact]
        public void DocumentoDteDeLaDescarga_GuardaElRutDvYCodigoDelProveedorUnaSolaVez()
        {
            // Random.Next excludes the upper bound, so the folio always has six digits. A new
            // folio each run keeps the first save from hitting one left by an earlier run.
            string folio = new Random().Next(100000, 999999).ToString();
            dte.DTE d = new dte.DTE { DTETimbradoFirmado = "<DTE/>", EncabezadoDocumento = new dte.DTE_EncabezadoDocumento { TipoDTE = "52", Folio = folio, Fecha = "2026-12-01",
                RutEmisor = "96555666-4", RazonSocialEmisor = "Distribuidora Central S.A.", RutReceptor = "76111222-8", MontoNeto = "27000", IVA = "5130", MontoTotal = "32130" } };
            DataTable empresas = new BD_Empresa().getEmpresas("", "Cualquiera", "", false, "");
            // The envelope sets the emitter and receiver RUT, document type, folio, amounts and
            // the signed XML text; the first save shows no message.
            Assert.Empty(Dialogos.Capturar(() => new BD_OtrosDocumentos(S_ConexionBD.getConexion2()).setDocumentoDTE(d, new Obj_EnvioDTE(), empresas)));
            // Saving the same document again throws a plain Exception whose message says it
            // already exists.
            Assert.Contains("ya existe", Assert.Throws<Exception>(() => new BD_OtrosDocumentos(S_ConexionBD.getConexion2()).setDocumentoDTE(d, new Obj_EnvioDTE(), empresas)).Message);
            // The row stores the emitter RUT as number and check digit separately, plus the
            // matching supplier code 1.
            DataRow r = Assert.Single(Sesion.Consulta("select * from otros_documentos where tipo_dt = 52 and numero_documento = @v", folio).Rows.Cast<DataRow>());
            Assert.Equal(new object[] { 96555666, "4", 1m }, new[] { r["rut_proveedor"], r["dv_proveedor"], r["cod_proveedor"] });
        }

        [Fact]
        public void DocumentoQuePagaUnaOrden_GuardaElCodigoDeLaOrden()
        {
            string folio = new Random().Next(100000, 999999).ToString();
            // The order code, given as text, is stored as the number 22 in the document row.
            Obj_OtrosDocumentos o = new Obj_OtrosDocumentos(true) { TipoDocumento = 52, Numero_Documento = folio, Fecha_Documento = "2026-12-01", Total = 32130, CodOrden = "22" };
            Assert.Empty(Dialogos.Capturar(() => new BD_OtrosDocumentos().setDocumento(o, new Obj_Proveedor { RutCompleto = "96555666-4" }, new Obj_Tiempo(), new Obj_Empresa(),
                new Obj_Direccion(), new Obj_Estante(), new Obj_Respuesta(), SICHelper.OpcionBD.Insertar, null)));
            Assert.Equal(22m, Sesion.Consulta("select cod_orden from otros_documentos where numero_documento = @v", folio).Rows[0][0]);
        }
    }
}
