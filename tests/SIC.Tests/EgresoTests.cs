/*
 * Drives the warehouse-dispatch form G_Egreso3 for one warehouse through reflection. Each test
 * gets a fresh form from the constructor and fills its detail grid through the same search, add
 * and end-edit handlers a user would trigger. It then calls private methods such as Guardar and
 * verificarDisponibilidad. Dialog texts collected by Dialogos.Capturar are the observable outcome,
 * and saved data is then checked through BD_Despacho and BD_Inventario. Data persists between
 * tests, so stock and count checks compare against values read before the action.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obj_Compras;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Egresos de bodega: la pantalla G_Egreso3 en la bodega de ejemplo "Bodega Central"
    /// (Alimentos del Sur, Av. Matta 1234), con las existencias de stubs/seed.sql.
    /// </summary>
    public class EgresoTests : IDisposable
    {
        /// <summary>
        /// Form under test; a successful save replaces it with a new blank one, so it may already
        /// be disposed when a test ends.
        /// </summary>
        private readonly G_Egreso3 egreso;

        public EgresoTests()
        {
            Sesion.Iniciar();
            Obj_Empresa e = new Obj_Empresa(); e.Nombre_Fantasia = "Alimentos del Sur";
            Obj_Direccion d = new Obj_Direccion(); d.Direccion = "Av. Matta 1234";
            Obj_Bodega b = new Obj_Bodega(); b.Descripcion = "Bodega Central";
            G_Egreso3 g = null;
            // Construction and Show run inside Capturar so any dialog raised while opening fails
            // the test; DoEvents lets pending window messages run before the checks.
            Assert.Empty(Dialogos.Capturar(() => { g = new G_Egreso3(e, d, b); g.Show(); Application.DoEvents(); }));
            egreso = g;
        }

        public void Dispose()
        {
            // Disposes every open G_Egreso3, not only the field, because a successful save opens a
            // replacement; ToList is needed since disposing removes forms from OpenForms during
            // the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is G_Egreso3).ToList()) f.Dispose();
        }

        private T Control<T>(string nombre) { return (T)typeof(G_Egreso3).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(egreso); }
        /// <summary>
        /// Invokes a private instance method; event handlers get a null sender.
        /// </summary>
        private object Llamar(string metodo, params object[] args) { return typeof(G_Egreso3).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(egreso, args); }
        private DataGridView Detalle { get { return Control<DataGridView>("dataGridView_detalleEgreso"); } }

        /// <summary>Busca en la pestaña indicada y agrega la primera fila encontrada, como lo hace el usuario.</summary>
        private void Agregar(string pestana, string grilla, string texto)
        {
            DataGridView g = Control<DataGridView>(grilla);
            Assert.Empty(Dialogos.Capturar(() =>
            {
                Control<TabControl>("tabControl1").SelectedTab = Control<TabPage>(pestana);
                Control<TextBox>("textBox_filtroValor").Text = texto;
                Llamar("button_buscar_Click", null, EventArgs.Empty);
                Assert.True(g.Rows.Count > 0, "sin resultados para " + texto);
                // Setting CurrentCell on the Producto column of the first row is what marks the
                // row that button_agregar_Click adds.
                g.CurrentCell = g.Rows[0].Cells["Producto"];
                Llamar("button_agregar_Click", null, EventArgs.Empty);
            }));
        }

        /// <summary>Escribe la cantidad de una línea y termina la edición (calcula el total a granel).</summary>
        private void Cantidad(int fila, decimal cantidad)
        {
            Assert.Empty(Dialogos.Capturar(() =>
            {
                // Setting Value in code does not raise CellEndEdit, so the handler is invoked by
                // hand with the quantity column and the row.
                Detalle.Rows[fila].Cells["DGVCantidad"].Value = cantidad;
                Llamar("dataGridView_detalleEgreso_CellEndEdit", Detalle, new DataGridViewCellEventArgs(Detalle.Columns["DGVCantidad"].Index, fila));
            }));
        }

        private static int CantidadEgresos()
        {
            // Counts all dispatches with the Cualquiera filter; used to prove a failed save stored
            // nothing.
            return new BD_Despacho().getDespachos("Cualquiera", "", "", false).Rows.Count;
        }

        [Fact]
        public void GuardaElEgresoConSusLineasYDevuelveElCodigo()
        {
            Agregar("tabPage_productosInventario", "dataGridView_productosInventario", "ACEITE MARAVILLA 1 LT");
            Agregar("tabPage_productosTodos", "dataGridView_productos", "DETERGENTE");
            Cantidad(0, 2);
            Cantidad(1, 3);
            Control<RichTextBox>("richTextBox_observacion").Text = "Prueba de egreso";

            // With both flags false, the only dialog expected is the success message.
            List<string> mensajes = Dialogos.Capturar(() => Llamar("Guardar", false, false));

            Assert.Single(mensajes);
            // The new code is taken from the success text; an empty group means the message did
            // not match.
            string codigo = System.Text.RegularExpressions.Regex.Match(mensajes[0], @"Egreso (\d+) se guardó con éxito\.").Groups[1].Value;
            Assert.NotEqual("", codigo);
            DataTable lineas = new BD_Despacho().getDetalleDespacho(codigo, "Código Despacho", "", false);
            // Codes 3 and 9 belong to the two chosen products; quantities are shown without
            // decimals, so 2.000 compares as 2.
            Assert.Equal(new[] { "3:2", "9:3" }, lineas.Rows.Cast<DataRow>().Select(r => r["Código Producto"] + ":" + decimal.Parse(r["Cantidad"].ToString()).ToString("0")));
            DataRow cabecera = new BD_Despacho().getDespachos("Código Egreso", codigo, "", false).Rows[0];
            Assert.Equal("Bodega Central", cabecera["Bodega"]);
            Assert.Equal("Prueba de egreso", cabecera["Observación"]);
            // Saving records the session user as requester and leaves the approval empty.
            Assert.Equal(Sesion.Usuario, cabecera["Solicitado Por"]);
            Assert.Equal(DBNull.Value, cabecera["Aprobado por"]);
            // El formulario se reemplaza por uno en blanco
            Assert.True(egreso.IsDisposed);
        }

        [Fact]
        public void ValidarDespuesDeRecalcularElInventarioMuestraElSaldoNuevo()
        {
            Agregar("tabPage_productosInventario", "dataGridView_productosInventario", "AZUCAR");
            Cantidad(0, 1);
            Func<decimal> disponible = () => decimal.Parse(Detalle.Rows[0].Cells["DGVDisponible"].Value.ToString());
            // Available amount for the line before the other dispatch exists.
            decimal antes = disponible();
            // otro egreso aprobado de 2 del mismo producto
            Obj_Despacho cabecera = new Obj_Despacho();
            cabecera.BodegaOrigen = "Bodega Central";
            cabecera.FechaEgreso = DateTime.Now;
            cabecera.CantidadGuias = 1;
            Obj_Despacho linea = new Obj_Despacho(true);
            linea.CodProducto = Detalle.Rows[0].Cells["DGVCodProducto"].Value;
            linea.Cantidad = 2m;
            Assert.Empty(Dialogos.Capturar(() =>
            {
                // Saved and approved directly through BD_Despacho, outside the form.
                cabecera.Cod_Despacho = new BD_Despacho().setDespacho(cabecera, new List<Obj_Despacho> { linea }, SICHelper.OpcionBD.Guardar);
                new BD_Despacho().aprobarDespacho(cabecera);
            }));

            // Recalculating is what brings the approved 2 into the available amount; the form
            // confirms with an information dialog.
            Assert.Equal(new[] { "Información: Se ha actualizado el inventario para la bodega seleccionada" },
                Dialogos.Capturar(() => Llamar("button_recalcularInventario_Click", null, EventArgs.Empty)));
            // new object[] { null } passes one null argument; passing null alone would give Llamar
            // a null array and Invoke no arguments.
            Assert.Empty(Dialogos.Capturar(() => Llamar("verificarDisponibilidad", new object[] { null })));
            // For example, 40 available before means 38 now.
            Assert.Equal(antes - 2, disponible());
        }

        [Fact]
        public void NoGuardaUnEgresoSinProductosNiUnoConCantidadCero()
        {
            int antes = CantidadEgresos();
            List<string> mensajes = Dialogos.Capturar(() => Llamar("Guardar", false, false));
            // With an empty grid, Guardar stops with this single error.
            Assert.Equal(new[] { "Error: Debe ingresar al menos un producto." }, mensajes);

            Agregar("tabPage_productosInventario", "dataGridView_productosInventario", "AZUCAR");
            // This line is given no quantity, so the save must stop at it; 6 is the product code
            // the error names for it.
            Agregar("tabPage_productosInventario", "dataGridView_productosInventario", "LECHE");
            Cantidad(0, 1);
            mensajes = Dialogos.Capturar(() => Llamar("Guardar", false, false));
            Assert.Single(mensajes);
            Assert.Contains("La cantidad del producto 6 debe ser mayor que cero", mensajes[0]);
            // Nada quedó guardado (ni la cabecera) y el formulario sigue con sus líneas
            Assert.Equal(antes, CantidadEgresos());
            Assert.False(egreso.IsDisposed);
            Assert.Equal(2, Detalle.Rows.Count);
        }

        [Fact]
        public void ValidarMarcaEnRojoLasLineasSinStockSuficiente()
        {
            Agregar("tabPage_productosInventario", "dataGridView_productosInventario", "ARROZ GRADO 1 1 KG");
            Agregar("tabPage_productosInventario", "dataGridView_productosInventario", "AZUCAR");
            Agregar("tabPage_productosTodos", "dataGridView_productos", "BEBIDA COLA");
            Cantidad(0, 1);
            // 100000 is above the stock of the second line, which turns it red.
            Cantidad(1, 100000);
            Cantidad(2, 1);

            List<string> mensajes = Dialogos.Capturar(() => Llamar("verificarDisponibilidad", new object[] { null }));

            Assert.Empty(mensajes);
            decimal disponible = decimal.Parse(Detalle.Rows[0].Cells["DGVDisponible"].Value.ToString());
            Assert.True(disponible > 1);
            Assert.Equal(Color.White, Detalle.Rows[0].DefaultCellStyle.BackColor);
            Assert.Equal(Color.IndianRed, Detalle.Rows[1].DefaultCellStyle.BackColor);
            // un producto que no está en el inventario tiene 0 disponible
            Assert.Equal("0", Detalle.Rows[2].Cells["DGVDisponible"].Value.ToString());
            Assert.Equal(Color.IndianRed, Detalle.Rows[2].DefaultCellStyle.BackColor);
            // The third product came from the all-products tab, so it is not marked as
            // inventoried.
            Assert.Equal(new object[] { true, true, false }, Detalle.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DGVProductoInventariado"].Value));
            // label4 must be visible once lines are flagged.
            Assert.True(Control<Label>("label4").Visible);

            // justo lo disponible no falta; al editar una línea solo se revisa esa línea
            Cantidad(0, disponible);
            Assert.Equal(Color.White, Detalle.Rows[0].DefaultCellStyle.BackColor);
            // One unit over the available amount is enough to mark the line again.
            Cantidad(0, disponible + 1);
            Assert.Equal(Color.IndianRed, Detalle.Rows[0].DefaultCellStyle.BackColor);
        }

        [Fact]
        public void ElEgresoImpresoMuestraLosTitulosYNombresCompletos()
        {
            // PDFs are looked for in SIC_PDF_DIR, /tmp/sic-pdf if unset; files there before the
            // save are excluded.
            string carpeta = Environment.GetEnvironmentVariable("SIC_PDF_DIR") ?? "/tmp/sic-pdf";
            var antes = new HashSet<string>(System.IO.Directory.GetFiles(carpeta));
            Agregar("tabPage_productosInventario", "dataGridView_productosInventario", "ACEITE MARAVILLA 1 LT");
            Cantidad(0, 1);
            // With both flags true, the save shows two dialogs and writes a PDF.
            Assert.Equal(2, Dialogos.Capturar(() => Llamar("Guardar", true, true)).Count);

            string pdf = null;
            // Polls up to 100 rounds of 200 ms, about 20 seconds, for a new non-empty PDF.
            for (int i = 0; i < 100 && pdf == null; i++, System.Threading.Thread.Sleep(200))
                pdf = System.IO.Directory.GetFiles(carpeta, "*.pdf").FirstOrDefault(f => !antes.Contains(f) && new System.IO.FileInfo(f).Length > 0);
            Assert.NotNull(pdf);
            // Extra wait so the file is complete before pdftotext reads it.
            System.Threading.Thread.Sleep(500);
            // pdftotext must be on the PATH; -layout keeps column text in place and the trailing
            // dash writes to standard output.
            var texto = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false }).StandardOutput.ReadToEnd();
            foreach (string t in new[] { "Código", "Producto", "Descripción", "Formato", "Cantidad", "Total Granel", "ACEITE MARAVILLA 1 LT" })
                Assert.Contains(t, texto);
        }

        [Fact]
        public void TotalGranelConvierteElTamanoALaUnidadAGranel()
        {
            Agregar("tabPage_productosTodos", "dataGridView_productos", "DETERGENTE 800 GR");
            Agregar("tabPage_productosInventario", "dataGridView_productosInventario", "ARROZ GRADO 1 1 KG");
            Agregar("tabPage_productosTodos", "dataGridView_productos", "BEBIDA COLA");
            Cantidad(0, 3);
            Cantidad(1, 2.5m);
            Cantidad(2, 1);

            // 3 x 800 GR = 2,4 KG; 2,5 x 1 KG = 2,5 KG; 1 x 1500 CC = 1,5 LT
            Assert.Equal(new[] { "2,4 KG", "2,5 KG", "1,5 LT" }, Detalle.Rows.Cast<DataGridViewRow>().Select(r =>
            {
                // The cell holds amount and unit separated by a space; the amount is reformatted
                // with 0.## under the current culture, so the comma decimals expected assume a
                // culture that uses a comma.
                string[] total = r.Cells["DGVTotalGranel"].Value.ToString().Split(' ');
                return decimal.Parse(total[0]).ToString("0.##") + " " + total[1];
            }));
        }

        [Fact]
        public void ElInventarioDelMesEsSaldoAnteriorMasIngresosMenosEgresosAprobados()
        {
            Obj_Bodega bodega = new Obj_Bodega(); bodega.Descripcion = "Bodega Central";
            // Returns the first row of the latest inventory for any filter text, not only AZUCAR;
            // it is also used for the rice product.
            Func<string, DataRow> azucar = filtro => new BD_Inventario().getUltimoInventario(bodega, filtro).Rows[0];
            DataRow antes = azucar("AZUCAR");
            Obj_Empresa empresa = new Obj_Empresa(); empresa.Nombre_Fantasia = "Alimentos del Sur";
            Obj_Direccion direccion = new Obj_Direccion(); direccion.Direccion = "Av. Matta 1234";
            // Current month and year, so the recalculation covers the dispatches created now.
            Obj_Tiempo tiempo = new Obj_Tiempo(); tiempo.Mes = DateTime.Now.Month; tiempo.Anio = DateTime.Now.Year;

            // un egreso aprobado de 3 y un borrador de 5 del mismo producto
            Assert.Empty(Dialogos.Capturar(() =>
            {
                // Two dispatches of product 5: 3 approved and 5 left as a draft, of which only the
                // approved one may count.
                foreach (bool aprobar in new[] { true, false })
                {
                    Obj_Despacho cabecera = new Obj_Despacho();
                    cabecera.BodegaOrigen = "Bodega Central";
                    cabecera.FechaEgreso = DateTime.Now;
                    cabecera.CantidadGuias = 1;
                    Obj_Despacho linea = new Obj_Despacho(true);
                    linea.CodProducto = "5";
                    linea.Cantidad = aprobar ? 3m : 5m;
                    cabecera.Cod_Despacho = new BD_Despacho().setDespacho(cabecera, new List<Obj_Despacho> { linea }, SICHelper.OpcionBD.Guardar);
                    if (aprobar) new BD_Despacho().aprobarDespacho(cabecera);
                }
                // Recalculates the month's inventory after both dispatches exist.
                new BD_Inventario().setInventario(empresa, direccion, bodega, tiempo, true);
            }));

            DataRow despues = azucar("AZUCAR");
            Func<DataRow, string, decimal> n = (r, c) => decimal.Parse(r[c].ToString());
            // Egressed grows by 3, not 8, and the balance drops by 3, so the draft is ignored.
            Assert.Equal(n(antes, "Total Egresado") + 3, n(despues, "Total Egresado"));
            Assert.Equal(n(antes, "Saldo") - 3, n(despues, "Saldo"));
            // arroz 1 kg: saldo del mes anterior 20 + 10 - 15 = 15, recibió 10 (orden 1) y egresó 4 (egreso 1)
            DataRow arroz = azucar("ARROZ GRADO 1 1 KG");
            Assert.Equal(new[] { 15m, 10m }, new[] { n(arroz, "Saldo Mes Anterior"), n(arroz, "Total Ingresado") });

            // una bodega que no es de esa dirección se rechaza con el mensaje de la base de datos
            Obj_Bodega otra = new Obj_Bodega(); otra.Descripcion = "Bodega Grecia";
            // The exception is thrown and its message is still shown as a dialog, which Capturar
            // collects.
            List<string> mensajes = Dialogos.Capturar(() =>
                Assert.Throws<S_ComprasExcepcion>(() => new BD_Inventario().setInventario(empresa, direccion, otra, tiempo, true)));
            Assert.Equal("Error: No existe la bodega Bodega Grecia en la dirección y empresa indicadas", Assert.Single(mensajes));
        }
    }
}
