/*
 * Drives the purchase-order wizard form through reflection. It invokes the form's private handlers
 * and reads its private controls the way a user would click through it, then checks through
 * BD_Orden what reached the database. Each test starts a session and opens a fresh form in the
 * constructor, and Dispose closes every wizard left open. The helpers follow the wizard's order:
 * Paso1 chooses the address and supplier and advances, Agregar searches a product, adds it to the
 * cart and edits its quantity and price, and Editar ends a cell edit. Every UI step runs inside
 * Dialogos.Capturar, so any message it shows becomes a list of texts the tests assert on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obj_Compras;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Asistente de órdenes de compra (G_AsistenteOrden) con los datos de stubs/seed.sql: guarda por
    /// BD_Orden.setOrdenCompra y aprueba por BD_Orden.apruebaOrden como lo hacen sus botones.
    /// </summary>
    public class AsistenteOrdenTests : IDisposable
    {
        /// <summary>
        /// The form under test, built and shown in the constructor; every reflection helper reads
        /// from or invokes on this instance.
        /// </summary>
        private readonly G_AsistenteOrden asistente;

        public AsistenteOrdenTests()
        {
            // xUnit creates a new instance of the class for every test, so the session starts and
            // a new wizard opens once per test.
            Sesion.Iniciar();
            G_AsistenteOrden g = null;
            // Creating the form, showing it and one DoEvents pass must show no message; DoEvents
            // lets the load-time handlers run before the test touches the controls. The form is
            // built inside the lambda, so it goes into a local first and into the field
            // afterwards.
            Assert.Empty(Dialogos.Capturar(() => { g = new G_AsistenteOrden(); g.Show(); Application.DoEvents(); }));
            asistente = g;
        }

        public void Dispose()
        {
            // ToList takes a snapshot first, because disposing a form removes it from
            // Application.OpenForms, and enumerating that collection while it changes would throw.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is G_AsistenteOrden).ToList()) f.Dispose();
        }

        /// <summary>
        /// Reads a private instance field of the form by name and casts it. A renamed field makes
        /// GetField return null and the test fail with a NullReferenceException; a wrong T throws
        /// InvalidCastException.
        /// </summary>
        private T Control<T>(string nombre) { return (T)typeof(G_AsistenteOrden).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(asistente); }
        /// <summary>
        /// Calls a private method by name, static or instance, and returns its result; event
        /// handlers are called with a null sender. GetMethod throws AmbiguousMatchException if the
        /// name is overloaded.
        /// </summary>
        private object Llamar(string metodo, params object[] args) { return typeof(G_AsistenteOrden).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(asistente, args); }
        private DataGridView Carro { get { return Control<DataGridView>("dataGridView_detalle_productos"); } }

        private static void Elegir(DataGridView g, string columna, string valor)
        {
            // Finds the first row whose cell in the named column reads exactly valor. First throws
            // when no row matches, so a missing search result fails here, and a null cell value
            // throws on ToString.
            DataGridViewRow fila = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[columna].Value.ToString() == valor);
            // Setting CurrentCell is what selects the row that the wizard's handlers read
            // afterwards.
            g.CurrentCell = fila.Cells[columna];
        }

        /// <summary>Paso 1: dirección de despacho y proveedor registrado (por nombre) o no registrado (rut, razón social).</summary>
        private void Paso1(string direccion, string proveedor, string rut = null, string razonSocial = null)
        {
            Assert.Empty(Dialogos.Capturar(() =>
            {
                // The search fills the address grid, and the row is then picked by its exact
                // address text.
                Llamar("BuscarEmpresas", direccion);
                Elegir(Control<DataGridView>("dataGridView_empresaDireccion"), "Dirección", direccion);
                if (proveedor != null)
                {
                    Llamar("BuscarProveedores", proveedor);
                    Elegir(Control<DataGridView>("dataGridView_proveedor"), "Nombre Fantasía", proveedor);
                }
                else
                {
                    // Unregistered path: switches to the unregistered-supplier tab and types the
                    // RUT and business name instead of choosing a grid row.
                    Control<TabControl>("tabControl2").SelectedTab = Control<TabPage>("tabPage_NOregistrado");
                    Control<TextBox>("textBox_rutProveedor").Text = rut;
                    Control<TextBox>("textBox_razonSocial").Text = razonSocial;
                }
                // Advancing must show no message, and the assertion after the block proves the
                // wizard moved to the products tab.
                Llamar("button_siguiente1_Click", null, EventArgs.Empty);
            }));
            Assert.Same(Control<TabPage>("tabPage_productos"), Control<TabControl>("tabControl1").SelectedTab);
        }

        /// <summary>Busca el producto, lo agrega al carro (marca escrita si el proveedor no la trae) y escribe cantidad y precio.</summary>
        private void Agregar(string producto, string cantidad, string precio = null, string marca = null)
        {
            Assert.Empty(Dialogos.Capturar(() =>
            {
                Llamar("BuscarProductos", producto);
                Elegir(Control<DataGridView>("dataGridView_productos"), "Producto", producto);
                // Clicking the product grid loads the chosen product before it is added. A brand
                // is typed only when one is given, for suppliers that do not provide it.
                Llamar("dataGridView_productos_Click", null, EventArgs.Empty);
                if (marca != null) Control<TextBox>("textBox_marca").Text = marca;
                Llamar("button_agregar_Click", null, EventArgs.Empty);
            }));
            // The added line is taken as the last row of the cart. Its quantity, and its price
            // when given, are edited afterwards, each with its own no-message check.
            int fila = Carro.Rows.Count - 1;
            Assert.Empty(Editar(fila, "DGVCantidad", cantidad));
            if (precio != null) Assert.Empty(Editar(fila, "DGVPrecioUnitario", precio));
        }

        /// <summary>Escribe en una celda del carro y termina la edición, como el usuario.</summary>
        private List<string> Editar(int fila, string columna, string texto)
        {
            return Dialogos.Capturar(() =>
            {
                // Setting Value in code does not raise CellEndEdit, so the handler is invoked by
                // hand with the column index and row; that handler validates the text and
                // recalculates.
                Carro.Rows[fila].Cells[columna].Value = texto;
                Llamar("dataGridView_detalle_productos_CellEndEdit", null, new DataGridViewCellEventArgs(Carro.Columns[columna].Index, fila));
            });
        }

        private string Etiqueta(string nombre) { return Control<Label>(nombre).Text; }

        [Fact]
        public void OrdenDeProveedorRegistrado_GuardaSusLineasDevuelveElCodigoYSeAprueba()
        {
            // A registered supplier and three products whose prices come from the supplier, so no
            // price is typed.
            Paso1("Av. Matta 1234", "Distribuidora Central");
            Agregar("ARROZ GRADO 1 1 KG", "10");
            Agregar("ACEITE MARAVILLA 1 LT", "6");
            Agregar("AZUCAR 1 KG", "5");   // sin derivado
            // The labels use a dot as thousands separator. The subtotal 32.500 includes the rice
            // line at 10 × 1.200 = 12.000. The total is the subtotal plus 19% IVA: 32.500 + 6.175
            // = 38.675, so none of these lines adds an extra tax.
            Assert.Equal("32.500", Etiqueta("label_subtotal"));
            Assert.Equal("38.675", Etiqueta("label_total"));

            Obj_Orden o = null;
            // Guardar returns the saved order carrying the code assigned by the database.
            Assert.Empty(Dialogos.Capturar(() => o = (Obj_Orden)Llamar("Guardar")));
            string codigo = o.Cod_Orden.ToString();
            Assert.True(int.Parse(codigo) > 0);

            // Reads the stored lines back: one per cart row, with brand, quantity, unit price,
            // line total (10 × 1.200), packaging and units per package taken from the supplier's
            // product.
            DataTable lineas = new BD_Orden().getDetalleOrden(codigo);
            Assert.Equal(3, lineas.Rows.Count);
            DataRow arroz = lineas.Select("Producto = 'ARROZ GRADO 1 1 KG'")[0];
            Assert.Equal("TUCAPEL", arroz["Descripción o Marca"]);
            Assert.Equal(10m, Convert.ToDecimal(arroz["Cantidad"]));
            Assert.Equal(1200m, Convert.ToDecimal(arroz["Precio Unitario"]));
            Assert.Equal(12000m, Convert.ToDecimal(arroz["Total Precio"]));
            Assert.Equal("CAJA", arroz["Embalaje"]);
            Assert.Equal(10, Convert.ToInt32(arroz["Unidades Embalaje"]));

            List<string> mensajes = null;
            bool aprobada = false;
            // Aprobar returns whether the order was approved; any captured messages become the
            // failure text of the next assertion.
            mensajes = Dialogos.Capturar(() => aprobada = (bool)Llamar("Aprobar", o));
            Assert.True(aprobada, string.Join("; ", mensajes));
            // After approval this query returns the order with the same 38.675 shown on the label,
            // along with the supplier's name.
            DataTable orden = new BD_Orden().getOrdenCompra(codigo, true, true, false, false);
            Assert.Equal(1, orden.Rows.Count);
            Assert.Equal(38675L, Convert.ToInt64(orden.Rows[0]["Total"]));
            Assert.Equal("Distribuidora Central", orden.Rows[0]["Proveedor"]);

            // precios fuera de rango contra las compras aprobadas de la dirección (los del correo al jefe de compras)
            Assert.Empty((List<string>)typeof(G_AsistenteOrden).GetField("PreciosFueraDeRango", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(asistente));
            // Rows 0 and 2 (rice and sugar) get a price of 3.000, far above the earlier 1.200 for
            // rice, while row 1 keeps its price. The re-check then lists only those two lines.
            Assert.Empty(Editar(0, "DGVPrecioUnitario", "3000"));
            Assert.Empty(Editar(2, "DGVPrecioUnitario", "3000"));
            Assert.Empty(Dialogos.Capturar(() => Llamar("RevisarPrecios", o)));
            List<string> fuera = (List<string>)typeof(G_AsistenteOrden).GetField("PreciosFueraDeRango", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(asistente);
            // Each entry starts with the product and brand followed by a colon; only that part is
            // compared, in cart order.
            Assert.Equal(new[] { "ARROZ GRADO 1 1 KG TUCAPEL", "AZUCAR 1 KG IANSA" }, fuera.Select(l => l.Substring(0, l.IndexOf(':'))));
        }

        [Fact]
        public void OrdenDeProveedorNoRegistrado_SeGuardaPeroSuAprobacionSeRechazaSobreElMontoAutorizado()
        {
            // admin puede aprobar $50.000 al mes en Av. Grecia 2001
            Paso1("Av. Grecia 2001", null, "76.999.888-8", "Verduras Frescas Limitada");
            // A detergent sold in 0,8 kg units: 40 units at 1.500 is 60.000 before IVA. The brand
            // is typed because the unregistered supplier has none.
            Agregar("DETERGENTE 800 GR", "40", "1500", "OMO");

            Obj_Orden o = null;
            Assert.Empty(Dialogos.Capturar(() => o = (Obj_Orden)Llamar("Guardar")));
            string codigo = o.Cod_Orden.ToString();
            // The RUT typed with dots is stored without them, as number and check digit joined by
            // a dash.
            DataTable orden = new BD_Orden().getOrdenCompra(codigo, false, false, false, true);
            Assert.Equal("76999888-8", orden.Rows[0]["Rut Proveedor"]);
            Assert.Equal("Verduras Frescas Limitada", orden.Rows[0]["Proveedor"]);
            DataRow linea = new BD_Orden().getDetalleOrden(codigo).Rows[0];
            // A product bought without packaging is stored as NINGUNO; its bulk quantity is 40 ×
            // 0,8 = 32.
            Assert.Equal("NINGUNO", linea["Embalaje"]);
            Assert.Equal(1875m, Convert.ToDecimal(linea["Precio Granel"]));   // 1.500 por 0,8 Kg
            Assert.Equal(32m, Convert.ToDecimal(linea["Cantidad Granel"]));

            bool aprobada = true;
            // The order is saved but approval fails, because the 60.000 net alone is over the
            // 50.000 monthly limit. Exactly one message explains both outcomes.
            List<string> mensajes = Dialogos.Capturar(() => aprobada = (bool)Llamar("Aprobar", o));
            Assert.False(aprobada);
            Assert.Single(mensajes);
            Assert.Contains("se guardó, pero no se aprobó", mensajes[0]);
            Assert.Contains("supera su monto autorizado mensual", mensajes[0]);
            // The query that found the approved order in the first test finds no row for this
            // order.
            Assert.Equal(0, new BD_Orden().getOrdenCompra(codigo, true, false, false, false).Rows.Count);
        }

        [Fact]
        public void PasosYCarro_RechazanLoIncompletoYLasLetras()
        {
            // Siguiente sin proveedor
            Llamar("BuscarEmpresas", "Av. Matta 1234");
            // An address search ran but no address row or supplier was chosen. Next shows one
            // error and the wizard stays on the first tab.
            List<string> mensajes = Dialogos.Capturar(() => Llamar("button_siguiente1_Click", null, EventArgs.Empty));
            Assert.Equal(new[] { "Error: Debe seleccionar un proveedor" }, mensajes);
            Assert.Same(Control<TabPage>("tabPage_empresa"), Control<TabControl>("tabControl1").SelectedTab);

            // un RUT con dígito verificador equivocado
            mensajes = Dialogos.Capturar(() => Paso1Fallido("76999888-1"));
            Assert.Equal(new[] { "Error: El RUT ingresado no es válido" }, mensajes);

            Paso1("Av. Matta 1234", "Distribuidora Central");
            Agregar("ARROZ GRADO 1 1 KG", "10");
            // una letra como cantidad: el mensaje del programa y la cantidad anterior
            mensajes = Editar(0, "DGVCantidad", "abc");
            Assert.Equal(new[] { "Error: La cantidad del producto debe ser un número mayor que cero" }, mensajes);
            // The rejected text is replaced by the previous quantity, and the subtotal stays 10 ×
            // 1.200 = 12.000.
            Assert.Equal(10m, decimal.Parse(Carro.Rows[0].Cells["DGVCantidad"].Value.ToString()));
            Assert.Equal("12.000", Etiqueta("label_subtotal"));

            // el mismo producto y marca no se agrega dos veces
            mensajes = Dialogos.Capturar(() => Llamar("button_agregar_Click", null, EventArgs.Empty));
            Assert.Single(mensajes);
            Assert.Equal(1, Carro.Rows.Count);

            // cerrar con productos sin guardar pregunta antes de descartarlos (aquí no se acepta)
            mensajes = Dialogos.Capturar(() => asistente.Close());
            Assert.Single(mensajes);
            Assert.Contains("¿Desea cerrar el asistente y descartar los productos del carro?", mensajes[0]);
            Assert.False(asistente.IsDisposed);

            // los pasos no se saltan con las pestañas
            Control<TabControl>("tabControl1").SelectedTab = Control<TabPage>("tabPage_resumen");
            Assert.Same(Control<TabPage>("tabPage_productos"), Control<TabControl>("tabControl1").SelectedTab);
        }

        /// <summary>
        /// Tries the unregistered-supplier path with the given RUT without asserting anything, so
        /// the caller inspects the captured messages.
        /// </summary>
        private void Paso1Fallido(string rut)
        {
            Control<TabControl>("tabControl2").SelectedTab = Control<TabPage>("tabPage_NOregistrado");
            Control<TextBox>("textBox_rutProveedor").Text = rut;
            Control<TextBox>("textBox_razonSocial").Text = "Otro";
            Llamar("button_siguiente1_Click", null, EventArgs.Empty);
            // Switches back to the registered tab, because Paso1 with a registered supplier never
            // selects it and would otherwise advance on the unregistered data left here.
            Control<TabControl>("tabControl2").SelectedTab = Control<TabPage>("tabPage_registrado");
        }

        [Fact]
        public void Totales_LineaGranelSubtotalImpuestoIvaYTotal()
        {
            // total de línea = cantidad x precio del formato (pesos, sin decimales)
            Assert.Equal(12000m, G_AsistenteOrden.TotalLinea(10, 1200));
            // 2,5 × 1.500,3 = 3.750,75, which rounded to whole pesos gives 3.751.
            Assert.Equal(3751m, G_AsistenteOrden.TotalLinea(2.5m, 1500.3m));
            // precio granel = precio del formato / su tamaño a granel; y de vuelta
            Assert.Equal(1875m, G_AsistenteOrden.PrecioGranel(1500, 0.8m));
            // The inverse of PrecioGranel: 1.875 × 0,8 = 1.500.
            Assert.Equal(1500m, G_AsistenteOrden.PrecioDesdeGranel(1875, 0.8m));
            Assert.Equal(32m, G_AsistenteOrden.CantidadGranel(40, 0.8m));
            // subtotal, impuesto adicional por línea (bebida 18%), IVA 19% del subtotal, total
            decimal[] t = G_AsistenteOrden.Totales(new[] { 12000m, 9000m }, new[] { 0m, 18m });
            // Subtotal 12.000 + 9.000 = 21.000; the 18% extra tax applies only to the second line,
            // giving 1.620; IVA is 19% of 21.000, giving 3.990. The total is 21.000 + 1.620 +
            // 3.990 = 26.610, and the array holds these four values in that order.
            Assert.Equal(new[] { 21000m, 1620m, 3990m, 26610m }, t);
            // NINGUNO y GRANEL son una unidad
            Assert.True(G_AsistenteOrden.EmbalajeDeUnaUnidad("GRANEL"));
            Assert.False(G_AsistenteOrden.EmbalajeDeUnaUnidad("CAJA"));
            // precio fuera de rango: más de la mitad sobre o bajo el promedio anterior
            Assert.True(G_AsistenteOrden.FueraDeRango(1900, 1200));
            Assert.False(G_AsistenteOrden.FueraDeRango(1500, 1200));
            // RUT con su dígito verificador (K y 0 incluidos)
            int n; string dv;
            // Dots are accepted; n gets the number without them and dv the check digit.
            Assert.True(G_AsistenteOrden.ValidarRut("76.999.888-8", out n, out dv));
            Assert.Equal(76999888, n);
            Assert.True(G_AsistenteOrden.ValidarRut("11111111-1", out n, out dv));
            // A lower-case k check digit is accepted, while a wrong digit is rejected.
            Assert.True(G_AsistenteOrden.ValidarRut("10000013-k", out n, out dv));
            Assert.False(G_AsistenteOrden.ValidarRut("76999888-1", out n, out dv));
        }
    }
}
