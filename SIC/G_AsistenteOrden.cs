/*
 * A three-step Windows Forms wizard that builds a purchase order. Step one picks the buying
 * company's delivery address and a registered or new supplier; step two fills a cart grid with
 * products, quantities and prices; step three reviews and saves. Tab changes are cancelled unless
 * IrA sets cambiandoPaso, so the Siguiente buttons must pass ValidarPaso1 or ValidarPaso2 before
 * the step moves. Every cart edit recomputes its row in RecalcularLinea and then the totals, using
 * the static pricing rules. Saving sends the order and the cart, as a table named after the grid
 * columns, to BD_Orden. It then checks bulk prices against past averages and can approve and
 * print; guardada drives the closing prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Obj_Compras;
using Util;

namespace SIC
{
    /// <summary>
    /// Asistente para crear órdenes de compra: 1) empresa, dirección de despacho y proveedor,
    /// 2) productos y precios (carro), 3) vista previa y guardado (guardar, aprobar, imprimir).
    /// </summary>
    public partial class G_AsistenteOrden : Form
    {
        #region Controles (InitializeComponent está en G_AsistenteOrden.Designer.cs)
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label1;
        private TextBox textBox_buscarEmpresa;
        private DataGridView dataGridView_empresaDireccion;
        private TabControl tabControl1;
        private TabPage tabPage_empresa;
        private TableLayoutPanel tableLayoutPanel2;
        private GroupBox groupBox2;
        private TabControl tabControl2;
        private TabPage tabPage_registrado;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private Label label2;
        private TextBox textBox_buscarProveedor;
        private LinkLabel linkLabel_proveedorNoEncontrado;
        private DataGridView dataGridView_proveedor;
        private TabPage tabPage_NOregistrado;
        private Label label40;
        private Label label41;
        private TextBox textBox_razonSocial;
        private TextBox textBox_rutProveedor;
        private TabPage tabPage_productos;
        private SplitContainer splitContainer1;
        private GroupBox groupBox4;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel16;
        private Label label3;
        private LinkLabel linkLabel_productoNoEsta;
        private TextBox textBox_buscarProducto;
        private TableLayoutPanel tableLayoutPanel30;
        private CheckBox checkBox_200Resultados;
        private CheckBox checkBox_ocultarElaborado;
        private DataGridView dataGridView_productos;
        private TableLayoutPanel tableLayoutPanel17;
        private TableLayoutPanel tableLayoutPanel18;
        private Label label7;
        private LinkLabel linkLabel_ofrece;
        private TextBox textBox_marca;
        private TableLayoutPanel tableLayoutPanel19;
        private Label label8;
        private TextBox textBox_unidadesEmbalaje;
        private ComboBox comboBox_embalaje;
        private Label label9;
        private TableLayoutPanel tableLayoutPanel15;
        private TableLayoutPanel tableLayoutPanel8;
        private LinkLabel linkLabel_precioGranel;
        private GroupBox groupBox5;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel11;
        private Button button_mostrarImpuesto;
        private DataGridView dataGridView_detalle_productos;
        private DataGridViewTextBoxColumn DGVCodMaterial;
        private DataGridViewTextBoxColumn DGVCodDerivado;
        private DataGridViewTextBoxColumn DGVCodProducto;
        private DataGridViewTextBoxColumn DGVProducto;
        private DataGridViewTextBoxColumn DGVDescripcion;
        private DataGridViewTextBoxColumn DGVFormato;
        private DataGridViewTextBoxColumn DGVTamano;
        private DataGridViewTextBoxColumn DGVUnidadMedida;
        private DataGridViewTextBoxColumn DGVCantidad;
        private DataGridViewTextBoxColumn DGVPrecioUnitario;
        private DataGridViewTextBoxColumn DGVTotalPrecio;
        private DataGridViewTextBoxColumn DGVPrecioGranel;
        private DataGridViewCheckBoxColumn DGVDescuento;
        private DataGridViewTextBoxColumn DGVEmbalaje;
        private DataGridViewTextBoxColumn DGVUnidadesEmbalaje;
        private DataGridViewTextBoxColumn DGVImpuesto;
        private DataGridViewTextBoxColumn DGVImpuestoValor;
        private DataGridViewTextBoxColumn DGVCantidadGranel;
        private Label label39;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel13;
        private Label label12;
        private Label label11;
        private Label label13;
        private Label label_total;
        private Label label_subtotal;
        private Label label_iva;
        private Label label_iePorcentaje;
        private Label label_ie;
        private TableLayoutPanel tableLayoutPanel14;
        private RichTextBox richTextBox_observacion2;
        private Label label6;
        private Label label10;
        private RichTextBox richTextBox_observacion;
        private TabPage tabPage_resumen;
        private TableLayoutPanel tableLayoutPanel20;
        private TableLayoutPanel tableLayoutPanel29;
        private TableLayoutPanel tableLayoutPanel28;
        private TableLayoutPanel tableLayoutPanel27;
        private Label label_RTotal;
        private Label label20;
        private Label label_RIVA;
        private Label label21;
        private Label label_RIE;
        private Label label22;
        private Label label_RNeto;
        private Label label29;
        private RichTextBox richTextBox_RObservacion;
        private GroupBox groupBox6;
        private TableLayoutPanel tableLayoutPanel21;
        private TableLayoutPanel tableLayoutPanel23;
        private Label label31;
        private Label label_RHorarioDespacho;
        private Label label32;
        private Label label_RFaxDespacho;
        private Label label33;
        private Label label_RTelefonoDespacho;
        private Label label34;
        private Label label_RCiudadDespacho;
        private Label label35;
        private Label label_RComunaDespacho;
        private Label label36;
        private Label label_RDireccionDespacho;
        private TableLayoutPanel tableLayoutPanel22;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label_RRutEmpresa;
        private Label label_RTelefonoComprador;
        private Label label_RGiro;
        private Label label_RComprador;
        private Label label_RDireccionEmpresa;
        private Label label_RTelefonoEmpresa;
        private Label label_razonSocial;
        private Label label30;
        private GroupBox groupBox7;
        private TableLayoutPanel tableLayoutPanel24;
        private TableLayoutPanel tableLayoutPanel25;
        private Label label27;
        private Label label26;
        private Label label25;
        private Label label24;
        private Label label23;
        private Label label_RDireccionProveedor;
        private Label label_RTelefonoProveedor;
        private Label label_RRutProveedor;
        private Label label_REmail;
        private Label label_RContacto;
        private Label label_proveedor;
        private TableLayoutPanel tableLayoutPanel26;
        private DateTimePicker dateTimePicker_fecha_entrega;
        private DateTimePicker dateTimePicker_fecha_pago;
        private DateTimePicker dateTimePicker_fecha_compra;
        private Label label28;
        private ComboBox comboBox_fechaEntregaRetiro;
        private Label label37;
        private GroupBox groupBox8;
        private DataGridView dataGridView_productosResumen;
        private DataGridViewTextBoxColumn dgvR_codProducto;
        private DataGridViewTextBoxColumn dgvR_descripcionProducto;
        private DataGridViewTextBoxColumn dgvR_tamano;
        private DataGridViewTextBoxColumn dgvR_medida;
        private DataGridViewTextBoxColumn DGVRCantidadGranel;
        private DataGridViewTextBoxColumn DGVrUnidadesEmbalajes;
        private DataGridViewTextBoxColumn dgvR_Embalajes;
        private DataGridViewTextBoxColumn dgvR_cantidadProducto;
        private DataGridViewTextBoxColumn dgvR_precioUnitario;
        private DataGridViewTextBoxColumn dgvR_totalNeto;
        private TableLayoutPanel tableLayoutPanel1;
        private Button button_siguiente1;
        private Button button_buscarEmpresa;
        private Button button_buscarProveedor;
        private Button button_buscarProductos;
        private Button button_agregar;
        private Button button_siguiente2;
        private Button button_atras1;
        private Button button_quitar;
        private Button button_plantilla;
        private Button button_valorizar;
        private Button button_calculadora;
        private Button button_verProducto;
        private Button button_importar;
        private Button button_guardar_autorizar_imprimir;
        private Button button_atras2;
        private Button button_guardar_autorizar;
        private Button button_guardar;
        #endregion

        private IContainer components = null;

        // IVA de Chile sobre el neto
        internal const decimal PorcentajeIVA = 0.19m;
        // Un precio granel se informa al jefe de compras cuando se aleja más de esta fracción del
        // promedio de las compras aprobadas anteriores de la dirección (BD_Orden.getUltimosPreciosGranel)
        internal const decimal RangoPrecioGranel = 0.5m;

        /// <summary>
        /// Set together only by a successful ValidarPaso1 and read by the later steps, so steps two
        /// and three assume they are not null.
        /// </summary>
        private Obj_Empresa oEmpresa;
        private Obj_Direccion oDireccion;
        private Obj_Proveedor oProveedor;
        /// <summary>
        /// Raw rows behind the selections, used by MostrarResumen for fields the objects do not
        /// carry. filaProveedor is null for a supplier typed by hand, and filaEmpresa is null when
        /// the company lookup finds nothing.
        /// </summary>
        private DataRow filaEmpresa, filaDireccion, filaProveedor;
        /// <summary>
        /// Unit conversion table passed to Utilidades.GetTamanoGranel whenever a row's bulk size is
        /// needed.
        /// </summary>
        private DataTable conversiones = new DataTable();
        // Código de la orden ya guardada (al guardar de nuevo se actualiza la misma orden)
        private string codOrden = null;
        /// <summary>
        /// True only right after a successful save. Every cart edit sets it back to false, so
        /// closing then asks before discarding the cart.
        /// </summary>
        private bool guardada = false;
        // Sólo los botones Siguiente/Atrás cambian de paso
        private bool cambiandoPaso = false;
        // Ver Prod. muestra el producto de la grilla de búsqueda o el del carro, la última usada
        private bool verDesdeBusqueda = false;
        // Líneas con precio fuera de rango de la última orden guardada (las del correo al jefe de compras)
        internal List<string> PreciosFueraDeRango = new List<string>();

        public G_AsistenteOrden()
        {
            InitializeComponent();

            // The combo holds the descriptions of SICHelper.TiposEmbalaje. SeleccionarProducto may
            // later add other texts that come from product rows.
            foreach (Enum item in Enum.GetValues(typeof(SICHelper.TiposEmbalaje)))
                comboBox_embalaje.Items.Add(SICHelper.GetDescription(item));
            comboBox_embalaje.SelectedIndex = 0;
            comboBox_fechaEntregaRetiro.SelectedIndex = 0;
            textBox_unidadesEmbalaje.Text = "1";
            textBox_marca.Enabled = false;
            dateTimePicker_fecha_compra.Value = DateTime.Today;
            dateTimePicker_fecha_pago.Value = DateTime.Today;
            dateTimePicker_fecha_entrega.Value = DateTime.Today;

            // Las celdas que se editan (cantidad, precio unitario, precio granel) guardan texto y las
            // valida CellEndEdit: con un número guardado, Mono no deja terminar la edición de una letra
            foreach (DataGridViewColumn c in new DataGridViewColumn[] { DGVCantidad, DGVPrecioUnitario, DGVPrecioGranel })
                c.ValueType = typeof(string);
            DGVCantidadGranel.DefaultCellStyle.Format = "#,##0.###";
            // Bad values in the cart grid are swallowed here; CellEndEdit handles them instead of
            // an exception.
            dataGridView_detalle_productos.DataError += (s, e) => { e.ThrowException = false; };
            // These two handlers record which grid was entered last, for button_verProducto_Click.
            dataGridView_productos.Enter += (s, e) => verDesdeBusqueda = true;
            dataGridView_detalle_productos.Enter += (s, e) => verDesdeBusqueda = false;

            // Loaded before any row is added, because RecalcularLinea needs it for the bulk size.
            conversiones = new BD_UnidadMedida().getConversiones();
            // On an empty cart this shows zeros and "Impuesto 0%: $".
            MostrarTotales();
            // An empty search text is passed so the address list is filled when the form opens.
            BuscarEmpresas("");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Reglas de los totales

        internal static decimal TotalLinea(decimal cantidad, decimal precioUnitario)
        {
            // Whole pesos, with halves rounded up: 3 × 1,234.50 = 3,703.5 gives 3,704.
            return Math.Round(cantidad * precioUnitario, 0, MidpointRounding.AwayFromZero);
        }

        //Precio por kilo, litro o unidad: el precio del formato dividido por su tamaño a granel
        internal static decimal PrecioGranel(decimal precioUnitario, decimal tamanoGranel)
        {
            // For example 5,000 / 5 = 1,000.00. A zero size leaves the price unchanged rather than
            // dividing by zero.
            return tamanoGranel == 0 ? precioUnitario : Math.Round(precioUnitario / tamanoGranel, 2, MidpointRounding.AwayFromZero);
        }

        //Precio del formato a partir del precio granel
        internal static decimal PrecioDesdeGranel(decimal precioGranel, decimal tamanoGranel)
        {
            // The inverse of PrecioGranel: 1,000 × 5 = 5,000.00, and a zero size leaves the value
            // unchanged.
            return tamanoGranel == 0 ? precioGranel : Math.Round(precioGranel * tamanoGranel, 2, MidpointRounding.AwayFromZero);
        }

        //Total de kilos, litros o unidades de la línea
        internal static decimal CantidadGranel(decimal cantidad, decimal tamanoGranel)
        {
            // A zero size counts as 1, so the bulk quantity equals the quantity: 3 × 5 = 15, while
            // 3 with size 0 stays 3.
            return cantidad * (tamanoGranel == 0 ? 1 : tamanoGranel);
        }

        //Impuesto adicional de la línea (porcentaje del producto sobre su total)
        internal static decimal ImpuestoLinea(decimal totalLinea, decimal porcentaje)
        {
            // The percentage arrives as a whole number (10 means 10%): 10,000 × 10 / 100 = 1,000,
            // rounded to whole pesos.
            return Math.Round(totalLinea * porcentaje / 100, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Subtotal (suma de los totales), impuesto adicional (suma de los de cada línea), IVA (19% del
        /// subtotal) y total (subtotal + impuesto + IVA), en ese orden.
        /// </summary>
        internal static decimal[] Totales(IList<decimal> totalesLinea, IList<decimal> porcentajesImpuesto)
        {
            // Both lists are read by the same index, so porcentajesImpuesto must have at least as
            // many items as totalesLinea. The additional tax is rounded line by line before being
            // summed.
            decimal subtotal = 0, impuesto = 0;
            for (int i = 0; i < totalesLinea.Count; i++)
            {
                subtotal += totalesLinea[i];
                impuesto += ImpuestoLinea(totalesLinea[i], porcentajesImpuesto[i]);
            }
            // IVA is charged on the subtotal only, not on the additional tax. For lines of 10,000
            // at 10% and 5,000 at 0%: subtotal 15,000, impuesto 1,000, IVA 2,850, total 18,850.
            decimal iva = Math.Round(subtotal * PorcentajeIVA, 0, MidpointRounding.AwayFromZero);
            return new decimal[] { subtotal, impuesto, iva, subtotal + impuesto + iva };
        }

        //NINGUNO y GRANEL son siempre una unidad
        internal static bool EmbalajeDeUnaUnidad(string embalaje)
        {
            // Callers force the packaging units to 1 for these two values.
            return embalaje == "NINGUNO" || embalaje == "GRANEL";
        }

        internal static bool FueraDeRango(decimal precioGranel, decimal promedio)
        {
            // With an average of 1,000 and a range of 0.5, 1,600 is out and 1,500 is in. An
            // average of zero or less never flags a price.
            return promedio > 0 && Math.Abs(precioGranel - promedio) > promedio * RangoPrecioGranel;
        }

        /// <summary>
        /// RUT chileno con su dígito verificador (módulo 11), con o sin puntos y guión.
        /// </summary>
        internal static bool ValidarRut(string texto, out int numero, out string dv)
        {
            numero = 0;
            dv = "";
            // Dots, spaces and hyphens are stripped and the text is uppercased, so "12.345.678-5",
            // "12345678-5" and a lowercase "k" all parse.
            string t = (texto ?? "").Replace(".", "").Replace(" ", "").Replace("-", "").ToUpper();
            // Everything but the last character must be a positive number in int range.
            // NumberStyles.None rejects signs and any leftover separators.
            if (t.Length < 2 || !int.TryParse(t.Substring(0, t.Length - 1), NumberStyles.None, CultureInfo.InvariantCulture, out numero) || numero <= 0)
                return false;
            dv = t.Substring(t.Length - 1);
            int suma = 0, factor = 2;
            // Digits are weighted from the right with factors 2 to 7, cycling. For 12345678:
            // 8×2+7×3+6×4+5×5+4×6+3×7+2×2+1×3 = 138.
            for (int n = numero; n > 0; n /= 10)
            {
                suma += (n % 10) * factor;
                factor = factor == 7 ? 2 : factor + 1;
            }
            // 138 % 11 = 6, and 11 − 6 = 5, so the digit is "5". A remainder of 11 maps to "0" and
            // 10 maps to "K".
            int resto = 11 - suma % 11;
            string esperado = resto == 11 ? "0" : resto == 10 ? "K" : resto.ToString();
            return dv == esperado;
        }

        /// <summary>
        /// Accepts values from cells and data rows alike. Null and DBNull give false with the
        /// number 0.
        /// </summary>
        internal static bool LeerNumero(object valor, out decimal numero)
        {
            numero = 0;
            if (valor == null || valor == DBNull.Value) return false;
            if (valor is decimal) { numero = (decimal)valor; return true; }
            // Other convertible types such as int, double or bool go through Convert; any
            // conversion failure returns false instead of throwing.
            if (valor is IConvertible && !(valor is string))
            {
                try { numero = Convert.ToDecimal(valor); return true; } catch { return false; }
            }
            // Text may carry a "$" and thousands separators of the current culture. This reads
            // back the N2 and "#,##0.###" text that the cart cells hold.
            return decimal.TryParse(valor.ToString().Replace("$", "").Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out numero);
        }

        private static decimal Numero(object valor)
        {
            decimal d;
            // Every unreadable value counts as 0. The validations rely on this, treating an empty
            // quantity as not greater than zero.
            return LeerNumero(valor, out d) ? d : 0;
        }

        #endregion

        #region Utilidades de la pantalla

        private const string FormatoCantidad = "#,##0.###", FormatoPrecio = "N2";

        private static string Texto(decimal valor, string formato)
        {
            return valor.ToString(formato, CultureInfo.CurrentCulture);
        }

        private static string Celda(DataRow fila, string columna)
        {
            // Gives an empty string when the row is null or the column does not exist, so callers
            // can read optional columns without checks.
            return fila != null && fila.Table.Columns.Contains(columna) ? fila[columna].ToString() : "";
        }

        //Oculta las columnas ahora y cada vez que la grilla se vuelve a enlazar (antes de mostrarse
        //la pantalla las columnas aún no existen)
        private static void Ocultar(DataGridView dgv, params string[] columnas)
        {
            // The grid's Tag doubles as the list of hidden columns and as a marker that the
            // rebinding handler is already attached. A second call only replaces the list, and no
            // second handler is added.
            if (dgv.Tag == null)
                dgv.DataBindingComplete += (s, e) => OcultarColumnas(dgv);
            dgv.Tag = columnas;
            OcultarColumnas(dgv);
        }

        private static void OcultarColumnas(DataGridView dgv)
        {
            foreach (string c in (string[])dgv.Tag)
                if (dgv.Columns.Contains(c))
                    dgv.Columns[c].Visible = false;
        }

        private static DataRow FilaActual(DataGridView dgv)
        {
            // Index −1 belongs to the new-row placeholder.
            if (dgv.CurrentRow == null || dgv.CurrentRow.Index < 0) return null;
            // Only grids bound to a DataView yield a row. The cart grid is filled by hand, so it
            // always gives null here.
            DataRowView v = dgv.CurrentRow.DataBoundItem as DataRowView;
            return v == null ? null : v.Row;
        }

        //Enter en una caja de búsqueda busca (Mono no entrega el Enter al AcceptButton que fijan
        //los eventos Enter/Leave de las cajas)
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true consumes the key, so Enter in a search box searches and nothing else
            // handles it.
            if (keyData == Keys.Enter)
            {
                if (textBox_buscarEmpresa.Focused) { button_buscar_Click(this, EventArgs.Empty); return true; }
                if (textBox_buscarProveedor.Focused) { button_buscarProveedor_Click(this, EventArgs.Empty); return true; }
                if (textBox_buscarProducto.Focused) { button_buscarProductos_Click(this, EventArgs.Empty); return true; }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void IrA(TabPage paso)
        {
            // Only while this flag is set does tabControl1_Selecting allow the change. The finally
            // block clears the flag even if a selection handler throws.
            cambiandoPaso = true;
            try { tabControl1.SelectedTab = paso; }
            finally { cambiandoPaso = false; }
        }

        private void Ajustar()
        {
            Utilidades.FillAllCells(dataGridView_empresaDireccion, true);
            Utilidades.FillAllCells(dataGridView_proveedor, false);
            Utilidades.FillAllCells(dataGridView_productos, false);
            Utilidades.FillAllCells(dataGridView_detalle_productos, true);
            Utilidades.FillAllCells(dataGridView_productosResumen, false);
        }

        private decimal TamanoGranel(DataGridViewRow fila)
        {
            // The size goes as text in the current culture together with the row's unit; the
            // conversions table decides the bulk size.
            decimal tamano = Numero(fila.Cells["DGVTamano"].Value);
            return Utilidades.GetTamanoGranel(conversiones, tamano.ToString(CultureInfo.CurrentCulture), fila.Cells["DGVUnidadMedida"].Value + "");
        }

        #endregion

        #region Paso 1: empresa y proveedor

        internal void BuscarEmpresas(string texto)
        {
            // "Cualquiera" and the last flag are passed as they stand; results are ordered by
            // company and then address.
            dataGridView_empresaDireccion.DataSource = new BD_Direccion().getDirecciones(texto, "Cualquiera", "", true, "Empresa, Dirección");
            // Codes stay in the bound table for ValidarPaso1 and MostrarResumen, but are hidden
            // from view.
            Ocultar(dataGridView_empresaDireccion, "Código Dirección", "Código Empresa", "Teléfono2", "GPS", "GSC", "Vigente", "Email");
            Utilidades.FillAllCells(dataGridView_empresaDireccion, true);
        }

        internal void BuscarProveedores(string texto)
        {
            dataGridView_proveedor.DataSource = new BD_Proveedor().getProveedoresDireccion(texto, "Cualquiera", "");
            Ocultar(dataGridView_proveedor, "Código Proveedor", "Código Dirección Alternativa", "Vigente");
            Utilidades.FillAllCells(dataGridView_proveedor, false);
        }

        private void textBox_buscaEmpresa_Enter(object sender, EventArgs e)
        {
            // While a search box has focus, Enter triggers its button. Leave clears it so Enter
            // does nothing elsewhere.
            AcceptButton = button_buscarEmpresa;
        }

        private void textBox_buscaEmpresa_Leave(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void button_buscar_Click(object sender, EventArgs e)
        {
            BuscarEmpresas(textBox_buscarEmpresa.Text.Trim());
        }

        private void textBox_buscarProveedor_Enter(object sender, EventArgs e)
        {
            AcceptButton = button_buscarProveedor;
        }

        private void textBox_buscarProveedor_Leave(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void button_buscarProveedor_Click(object sender, EventArgs e)
        {
            BuscarProveedores(textBox_buscarProveedor.Text.Trim());
        }

        private void linkLabel_proveedorNoEncontrado_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tabControl2.SelectedTab = tabPage_NOregistrado;
            textBox_razonSocial.Focus();
        }

        private void textBox_rutProveedor_Leave(object sender, EventArgs e)
        {
            // An empty RUT is left alone here; ValidarPaso1 asks for it later.
            if (textBox_rutProveedor.Text.Trim() == string.Empty) return;
            int numero;
            string dv;
            if (!ValidarRut(textBox_rutProveedor.Text, out numero, out dv))
            {
                new S_ComprasExcepcion("E", "El RUT ingresado no es válido");
                // Focus is moved back after the Leave event finishes, because changing focus
                // inside Leave would not stick.
                BeginInvoke(new Action(() => { textBox_rutProveedor.Focus(); textBox_rutProveedor.SelectAll(); }));
                return;
            }
            // The RUT is rewritten as number-digit with no dots, for example "12345678-5". The
            // same form is looked up for an existing company name.
            textBox_rutProveedor.Text = numero + "-" + dv;
            string razonSocial = new BD_Proveedor().getRazonSocial(textBox_rutProveedor.Text);
            // A name is filled in only when one is found, so a hand-typed name survives an unknown
            // RUT.
            if (razonSocial != string.Empty)
                textBox_razonSocial.Text = razonSocial;
        }

        /// <summary>
        /// Arma la empresa, la dirección y el proveedor con lo elegido; muestra el mensaje y devuelve
        /// false si falta algo.
        /// </summary>
        internal bool ValidarPaso1()
        {
            // The address row carries its company, so one selection gives both the buyer and the
            // delivery point.
            DataRow dir = FilaActual(dataGridView_empresaDireccion);
            if (dir == null)
            {
                new S_ComprasExcepcion("E", "Debe seleccionar la empresa que compra y la dirección de despacho");
                return false;
            }
            Obj_Proveedor p = new Obj_Proveedor();
            DataRow prov = null;
            // The sub-tab that is showing decides whether the supplier comes from the grid or from
            // the typed name and RUT.
            if (tabControl2.SelectedTab == tabPage_registrado)
            {
                prov = FilaActual(dataGridView_proveedor);
                if (prov == null)
                {
                    new S_ComprasExcepcion("E", "Debe seleccionar un proveedor");
                    return false;
                }
                p.Cod_Proveedor = prov["Código Proveedor"];
                p.Nombre_Fantasia = prov["Nombre Fantasía"];
                p.RutCompleto = prov["Rut Completo"];
                // The alternative address is used only when that column holds the text "True".
                if (Celda(prov, "Dirección Alternativa") == "True")
                    p.Direccion_Alternativa = prov["Dirección"];
            }
            else
            {
                int numero;
                string dv;
                if (textBox_razonSocial.Text.Trim() == string.Empty || textBox_rutProveedor.Text.Trim() == string.Empty)
                {
                    new S_ComprasExcepcion("E", "Debe ingresar la razón social y el RUT del proveedor");
                    return false;
                }
                if (!ValidarRut(textBox_rutProveedor.Text, out numero, out dv))
                {
                    new S_ComprasExcepcion("E", "El RUT ingresado no es válido");
                    return false;
                }
                // For a typed supplier Cod_Proveedor keeps whatever Obj_Proveedor starts with.
                // Later code treats DBNull there as "not registered".
                p.RutCompleto = numero + "-" + dv;
                p.Razon_Social = textBox_razonSocial.Text.Trim();
            }

            Obj_Empresa em = new Obj_Empresa();
            em.Cod_Empresa = dir["Código Empresa"];
            em.Nombre_Fantasia = dir["Empresa"];
            Obj_Direccion d = new Obj_Direccion();
            d.Cod_Direccion = dir["Código Dirección"];
            d.Direccion = dir["Dirección"];
            d.Comuna = dir["Comuna"];
            d.Ciudad = dir["Ciudad"];
            d.Telefono1 = dir["Teléfono1"];

            // Los productos del carro dependen del proveedor: al cambiarlo se busca de nuevo
            if (oProveedor != null && (oProveedor.Cod_Proveedor.ToString() != p.Cod_Proveedor.ToString()))
                dataGridView_productos.DataSource = null;

            // The fields are replaced only after every check has passed, so a failed validation
            // keeps the previous selection.
            oEmpresa = em;
            oDireccion = d;
            oProveedor = p;
            filaDireccion = dir;
            filaProveedor = prov;
            // The company is read again by code to get the name, RUT and activity text that the
            // address grid lacks. filaEmpresa stays null when nothing is found.
            DataTable empresas = new BD_Empresa().getEmpresas(em.Cod_Empresa.ToString(), "Código Empresa", "", false, "");
            filaEmpresa = empresas.Rows.Count > 0 ? empresas.Rows[0] : null;
            return true;
        }

        private void button_siguiente1_Click(object sender, EventArgs e)
        {
            if (!ValidarPaso1()) return;
            // The offers link and the template button need a registered supplier code, so both are
            // disabled for a typed supplier.
            linkLabel_ofrece.Enabled = oProveedor.Cod_Proveedor != DBNull.Value;
            button_plantilla.Enabled = oProveedor.Cod_Proveedor != DBNull.Value;
            IrA(tabPage_productos);
            textBox_buscarProducto.Focus();
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Los pasos no se saltan: se avanza con Siguiente (que valida) y se vuelve con Atrás
            if (!cambiandoPaso)
                e.Cancel = true;
        }

        #endregion

        #region Paso 2: productos y precios

        internal void BuscarProductos(string texto)
        {
            // Como en G_Egreso3: los productos de este proveedor y los que nadie ofrece
            string filtro = " and [Código Proveedor] is null ";
            // The supplier code goes into the filter only when it reads as a number. It is written
            // with the invariant culture so the decimal point stays "." in the filter text.
            decimal codProveedor;
            if (oProveedor != null && LeerNumero(oProveedor.Cod_Proveedor, out codProveedor))
                filtro = " and ([Código Proveedor] = " + codProveedor.ToString(CultureInfo.InvariantCulture) + " or [Código Proveedor] is null)";
            if (checkBox_ocultarElaborado.Checked)
                filtro += " and isnull([Tipo Producto],'') <> 'ELABORADO'";

            // The checkbox caps the results; the filter string is appended to the query as given.
            dataGridView_productos.DataSource = new BD_Producto().getProductoMaterialDerivadoFormatoOfrece("Cualquiera", texto, true, filtro, "Producto", checkBox_200Resultados.Checked);
            Ocultar(dataGridView_productos, "Código Formato", "Código Material", "Código Derivado", "Código Cookchill", "Código Proveedor",
                "Material Vigente", "Derivado Vigente", "Formato Vigente", "Vigente", "Proveedor");
            Utilidades.FillAllCells(dataGridView_productos, false);
            SeleccionarProducto();
        }

        //Lleva la marca y el embalaje que ofrece el proveedor del producto elegido
        private void SeleccionarProducto()
        {
            DataRow prod = FilaActual(dataGridView_productos);
            textBox_marca.Enabled = prod != null;
            if (prod == null)
            {
                textBox_marca.Text = "";
                return;
            }
            textBox_marca.Text = Celda(prod, "Identificación o Marca");
            string embalaje = Celda(prod, "Embalaje");
            // Rows without packaging count as NINGUNO. A value missing from the combo is added
            // first so SelectedItem can take it.
            if (embalaje == "") embalaje = SICHelper.TiposEmbalaje.NINGUNO.ToString();
            if (!comboBox_embalaje.Items.Contains(embalaje))
                comboBox_embalaje.Items.Add(embalaje);
            comboBox_embalaje.SelectedItem = embalaje;
            string unidades = Celda(prod, "Unidades Embalaje");
            // For NINGUNO or GRANEL the units are left as comboBox_embalaje_SelectedIndexChanged
            // set them, which is 1 and disabled.
            if (!EmbalajeDeUnaUnidad(embalaje))
                textBox_unidadesEmbalaje.Text = unidades == "" ? "1" : unidades;
        }

        private void textBox_buscarProducto_TextChanged(object sender, EventArgs e)
        {
            if (textBox_buscarProducto.Text == string.Empty)
            {
                // Clearing the search text empties the results and, through SeleccionarProducto,
                // clears and disables the brand box.
                dataGridView_productos.DataSource = null;
                SeleccionarProducto();
            }
        }

        private void textBox_buscarProducto_Enter(object sender, EventArgs e)
        {
            AcceptButton = button_buscarProductos;
        }

        private void textBox_buscarProducto_Leave(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void button_buscarProductos_Click(object sender, EventArgs e)
        {
            BuscarProductos(textBox_buscarProducto.Text.Trim());
        }

        private void dataGridView_productos_Click(object sender, EventArgs e)
        {
            SeleccionarProducto();
        }

        private void comboBox_embalaje_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Single-unit packaging locks the units at 1; other packaging leaves the current value
            // editable.
            if (EmbalajeDeUnaUnidad(comboBox_embalaje.Text))
            {
                textBox_unidadesEmbalaje.Text = "1";
                textBox_unidadesEmbalaje.Enabled = false;
            }
            else
                textBox_unidadesEmbalaje.Enabled = true;
        }

        private void linkLabel_productoNoEsta_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new S_ComprasExcepcion("I", "El ingreso de productos nuevos no está disponible en esta versión del programa.\nPida al administrador del sistema que cree el producto.");
        }

        private void linkLabel_ofrece_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new S_ComprasExcepcion("I", "La administración de los productos ofrecidos por el proveedor no está disponible en esta versión del programa.");
        }

        private void linkLabel_precioGranel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new Mensaje(TipoMensaje.Informacion, "*Precio Granel: es el precio por kilo, litro o unidad según corresponda.\n" +
                "Se calcula dividiendo el precio unitario del formato por su tamaño (por ejemplo, un formato de 5 Kg. a $5.000 tiene un precio granel de $1.000).\n" +
                "Si modifica el precio granel se recalcula el precio unitario.", this);
        }

        private void button_agregar_Click(object sender, EventArgs e)
        {
            DataRow prod = FilaActual(dataGridView_productos);
            if (prod == null)
            {
                new S_ComprasExcepcion("E", "Debe seleccionar un producto");
                return;
            }
            if (textBox_marca.Text.Trim() == string.Empty)
            {
                new S_ComprasExcepcion("E", "Debe ingresar la descripción y/o marca del producto");
                return;
            }
            int unidades;
            // Units must be a whole number of at least 1; "0", "1.5" and text are all rejected.
            if (!int.TryParse(textBox_unidadesEmbalaje.Text.Trim(), out unidades) || unidades <= 0)
            {
                new S_ComprasExcepcion("E", "Las unidades por embalaje deben ser un número entero mayor que cero");
                return;
            }
            // El precio ofrecido sólo vale si lo ofrece este proveedor
            decimal precio = 0;
            // The offered price is used only when the row's supplier is the chosen one. Rows that
            // no supplier offers start at 0 and are priced later by hand or by Valorizar.
            if (oProveedor != null && Celda(prod, "Código Proveedor") != "" && Celda(prod, "Código Proveedor") == oProveedor.Cod_Proveedor.ToString())
                precio = Numero(prod["Precio"]);
            // Lines from the search start with quantity 1; the template adds its lines with 0.
            AgregarLinea(prod["Código Formato"].ToString(), Celda(prod, "Código Material"), Celda(prod, "Código Derivado"), prod["Producto"].ToString(),
                textBox_marca.Text.Trim(), prod["Tamaño"], Celda(prod, "Unidad Medida"), 1, precio, comboBox_embalaje.Text, unidades, Numero(prod["Impuesto"]));
        }

        /// <summary>
        /// Agrega una línea al carro (cada celda que guarda BD_Orden.setOrdenCompra queda con valor).
        /// Devuelve false si el producto con esa marca ya está en el carro.
        /// </summary>
        internal bool AgregarLinea(string codProducto, string codMaterial, string codDerivado, string producto, string marca, object tamano,
            string unidadMedida, decimal cantidad, decimal precio, string embalaje, int unidades, decimal impuesto)
        {
            // A duplicate is the same product code with exactly the same brand text. The same
            // product with another brand is a separate line.
            foreach (DataGridViewRow r in dataGridView_detalle_productos.Rows)
                if (r.Cells["DGVCodProducto"].Value + "" == codProducto && r.Cells["DGVDescripcion"].Value + "" == marca)
                {
                    new S_ComprasExcepcion("A", "El producto " + producto + " (" + marca + ") ya está en el carro");
                    return false;
                }
            if (embalaje == "") embalaje = SICHelper.TiposEmbalaje.NINGUNO.ToString();
            // Units are forced to 1 here as well, because the template path does not go through
            // the combo.
            if (EmbalajeDeUnaUnidad(embalaje)) unidades = 1;

            // Rows.Add raises RowsAdded, which recalculates totals while the cells are still
            // empty; the later call fixes them.
            int i = dataGridView_detalle_productos.Rows.Add();
            DataGridViewRow fila = dataGridView_detalle_productos.Rows[i];
            fila.Cells["DGVCodMaterial"].Value = codMaterial;
            fila.Cells["DGVCodDerivado"].Value = codDerivado;
            fila.Cells["DGVCodProducto"].Value = codProducto;
            fila.Cells["DGVProducto"].Value = producto;
            fila.Cells["DGVDescripcion"].Value = marca;
            // Size and unit are stored before RecalcularLinea runs, because TamanoGranel reads
            // both cells.
            decimal t = Numero(tamano);
            fila.Cells["DGVTamano"].Value = t;
            fila.Cells["DGVUnidadMedida"].Value = unidadMedida;
            fila.Cells["DGVFormato"].Value = t.ToString("0.###", CultureInfo.CurrentCulture) + " " + unidadMedida;
            // Editable cells hold formatted text, as set up in the constructor, never raw
            // decimals.
            fila.Cells["DGVCantidad"].Value = Texto(cantidad, FormatoCantidad);
            fila.Cells["DGVPrecioUnitario"].Value = Texto(precio, FormatoPrecio);
            fila.Cells["DGVDescuento"].Value = false;
            fila.Cells["DGVEmbalaje"].Value = embalaje;
            fila.Cells["DGVUnidadesEmbalaje"].Value = unidades;
            fila.Cells["DGVImpuesto"].Value = impuesto;
            RecalcularLinea(fila);
            RecalcularTotales();
            guardada = false;
            return true;
        }

        //Total, precio granel, cantidad granel e impuesto de la línea
        private void RecalcularLinea(DataGridViewRow fila)
        {
            // Everything is derived from quantity, unit price and bulk size. With quantity 2,
            // price 5,000, a bulk size of 5 and a tax of 10%: total 10,000, bulk price 1,000.00,
            // bulk quantity 10, tax 1,000.
            decimal tg = TamanoGranel(fila);
            decimal cantidad = Numero(fila.Cells["DGVCantidad"].Value);
            decimal precio = Numero(fila.Cells["DGVPrecioUnitario"].Value);
            decimal total = TotalLinea(cantidad, precio);
            fila.Cells["DGVTotalPrecio"].Value = total;
            fila.Cells["DGVPrecioGranel"].Value = Texto(PrecioGranel(precio, tg), FormatoPrecio);
            fila.Cells["DGVCantidadGranel"].Value = CantidadGranel(cantidad, tg);
            fila.Cells["DGVImpuestoValor"].Value = ImpuestoLinea(total, Numero(fila.Cells["DGVImpuesto"].Value));
            // último valor válido de las celdas que se editan
            foreach (string c in new[] { "DGVCantidad", "DGVPrecioUnitario", "DGVPrecioGranel" })
                fila.Cells[c].Tag = fila.Cells[c].Value;
        }

        internal decimal[] TotalesCarro()
        {
            // Totals and percentages are gathered from the same rows in the same order, as Totales
            // requires.
            List<decimal> totales = new List<decimal>(), impuestos = new List<decimal>();
            foreach (DataGridViewRow r in dataGridView_detalle_productos.Rows)
            {
                // The line tax is recomputed from the stored percentage and not taken from
                // DGVImpuestoValor, so both come from one rule.
                totales.Add(Numero(r.Cells["DGVTotalPrecio"].Value));
                impuestos.Add(Numero(r.Cells["DGVImpuesto"].Value));
            }
            return Totales(totales, impuestos);
        }

        private void RecalcularTotales()
        {
            MostrarTotales();
        }

        private void MostrarTotales()
        {
            decimal[] t = TotalesCarro();
            label_subtotal.Text = t[0].ToString("N0");
            label_ie.Text = t[1].ToString("N0");
            label_iva.Text = t[2].ToString("N0");
            label_total.Text = t[3].ToString("N0");
            List<decimal> tasas = dataGridView_detalle_productos.Rows.Cast<DataGridViewRow>()
                .Select(r => Numero(r.Cells["DGVImpuesto"].Value)).Where(x => x != 0).Distinct().ToList();
            // The label shows the rate only when every taxed line shares it. Several distinct
            // rates give "Impuestos: $", and none gives "Impuesto 0%: $".
            label_iePorcentaje.Text = tasas.Count > 1 ? "Impuestos: $" : "Impuesto " + (tasas.Count == 1 ? tasas[0] : 0).ToString("0.##") + "%: $";
        }

        private void dataGridView_detalle_productos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            DataGridViewRow fila = dataGridView_detalle_productos.Rows[e.RowIndex];
            string columna = dataGridView_detalle_productos.Columns[e.ColumnIndex].Name;
            // Only quantity, unit price and bulk price are checked here; other edits pass through
            // as typed.
            if (columna != "DGVCantidad" && columna != "DGVPrecioUnitario" && columna != "DGVPrecioGranel") return;

            DataGridViewCell celda = fila.Cells[e.ColumnIndex];
            decimal valor;
            // Prices may be zero but not negative, and a quantity must be above zero. Any text
            // that LeerNumero cannot read fails.
            bool valido = LeerNumero(celda.Value, out valor) && valor >= 0 && (columna != "DGVCantidad" || valor > 0);
            if (!valido)
            {
                // A rejected edit restores the last value that passed, or "0" when the row has
                // none yet.
                celda.Value = celda.Tag ?? "0";
                if (columna == "DGVCantidad")
                    new S_ComprasExcepcion("E", "La cantidad del producto debe ser un número mayor que cero");
                else
                    new S_ComprasExcepcion("E", "El precio debe ser un número mayor o igual a cero");
                return;
            }
            // Accepted input is rewritten in the display format, so "1500" becomes "1,500.00" for
            // a price (separators follow the current culture).
            celda.Value = Texto(valor, columna == "DGVCantidad" ? FormatoCantidad : FormatoPrecio);
            if (columna == "DGVPrecioGranel")
                fila.Cells["DGVPrecioUnitario"].Value = Texto(PrecioDesdeGranel(valor, TamanoGranel(fila)), FormatoPrecio);
            RecalcularLinea(fila);
            RecalcularTotales();
            guardada = false;
        }

        private void dataGridView_detalle_productos_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            RecalcularTotales();
        }

        private void button_mostrarImpuesto_Click(object sender, EventArgs e)
        {
            // The percentage column and the tax value column are shown or hidden together.
            bool ver = !DGVImpuesto.Visible;
            DGVImpuesto.Visible = ver;
            DGVImpuestoValor.Visible = ver;
            button_mostrarImpuesto.Text = ver ? "Ocultar Col." : "Ver Column";
        }

        private void button_quitar_Click(object sender, EventArgs e)
        {
            if (dataGridView_detalle_productos.CurrentRow == null)
            {
                new S_ComprasExcepcion("E", "Debe seleccionar el producto que desea quitar del carro");
                return;
            }
            // Removing a line recalculates totals, but it does not change guardada.
            dataGridView_detalle_productos.Rows.Remove(dataGridView_detalle_productos.CurrentRow);
            RecalcularTotales();
        }

        //Agrega al carro los productos que ofrece el proveedor, sin cantidad
        private void button_plantilla_Click(object sender, EventArgs e)
        {
            // The template needs a registered supplier code; a typed supplier is rejected with an
            // informative message.
            if (oProveedor == null || oProveedor.Cod_Proveedor == DBNull.Value)
            {
                new S_ComprasExcepcion("I", "La plantilla es la lista de productos que ofrece un proveedor registrado");
                return;
            }
            DataSet ds = new BD_Orden().getPlantilla(oProveedor.Cod_Proveedor.ToString(), oEmpresa.Nombre_Fantasia.ToString(), oDireccion.Direccion.ToString());
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                new S_ComprasExcepcion("I", "El proveedor no tiene productos ofrecidos");
                return;
            }
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                string cod = r["Código Producto"].ToString();
                string marca = r["Descripción"].ToString();
                // An offer without its own description uses the product name as the brand. The
                // same text drives the duplicate check and the line's brand.
                if (marca == "") marca = r["Producto"].ToString();
                bool esta = dataGridView_detalle_productos.Rows.Cast<DataGridViewRow>()
                    .Any(f => f.Cells["DGVCodProducto"].Value + "" == cod && f.Cells["DGVDescripcion"].Value + "" == marca);
                if (esta) continue;
                // The material and derivative codes come from a second lookup; when it finds
                // nothing, Celda leaves both empty.
                DataTable prod = new BD_Producto().getProductoMaterialDerivadoFormato("Código Formato", cod, false, "", "", false);
                DataRow p = prod.Rows.Count > 0 ? prod.Rows[0] : null;
                int unidades;
                // A failed parse leaves 0, which is then raised to 1.
                int.TryParse(r["Unidades Embalaje"].ToString(), out unidades);
                // Template lines start with quantity 0, so ValidarPaso2 blocks the order until
                // each one has a quantity or is removed.
                AgregarLinea(cod, Celda(p, "Código Material"), Celda(p, "Código Derivado"), r["Producto"].ToString(), marca, r["Tamaño"],
                    r["Unidad Medida"].ToString(), 0, Numero(r["Precio"]), r["Embalaje"].ToString(), unidades <= 0 ? 1 : unidades, Numero(r["Impuesto"]));
            }
            new S_ComprasExcepcion("I", "Se agregaron al carro los productos que ofrece el proveedor.\nIngrese la cantidad de los que va a comprar y quite los demás.");
        }

        //Pone precio a las líneas sin precio: el que ofrece el proveedor o el de la última compra
        private void button_valorizar_Click(object sender, EventArgs e)
        {
            List<string> sinPrecio = new List<string>();
            foreach (DataGridViewRow fila in dataGridView_detalle_productos.Rows)
            {
                // Only lines whose unit price reads as 0 are filled; prices set by hand are never
                // replaced.
                if (Numero(fila.Cells["DGVPrecioUnitario"].Value) != 0) continue;
                string cod = fila.Cells["DGVCodProducto"].Value + "";
                decimal precio = 0;
                decimal codProveedor;
                // Among this supplier's offers with a positive price, the last one in the result
                // wins, because the loop does not stop.
                if (oProveedor != null && LeerNumero(oProveedor.Cod_Proveedor, out codProveedor))
                    foreach (DataRow r in new BD_Producto().getOfrece(cod, "Código Formato", "", "Producto", false).Rows)
                        if (Numero(r["Código Proveedor"]) == codProveedor && Numero(r["Precio"]) > 0)
                            precio = Numero(r["Precio"]);
                // As a fallback, the first non-cancelled order detail with a positive price is
                // used, in the order getDetallesOrdenes returns.
                if (precio == 0)
                    foreach (DataRow r in new BD_Orden().getDetallesOrdenes(cod, "Código Formato", "", true).Rows)
                        if (Celda(r, "Anulada") != "True" && Numero(r["Precio Unitario"]) > 0)
                        {
                            precio = Numero(r["Precio Unitario"]);
                            break;
                        }
                if (precio == 0)
                {
                    // Lines with no price found keep 0 and are listed in one message at the end.
                    sinPrecio.Add(fila.Cells["DGVProducto"].Value + "");
                    continue;
                }
                fila.Cells["DGVPrecioUnitario"].Value = Texto(precio, FormatoPrecio);
                RecalcularLinea(fila);
            }
            RecalcularTotales();
            if (sinPrecio.Count > 0)
                new S_ComprasExcepcion("I", "No se encontró un precio para:\n" + string.Join("\n", sinPrecio));
        }

        private void button_calculadora_Click(object sender, EventArgs e)
        {
            new S_ComprasExcepcion("I", "La calculadora no está disponible en esta versión del programa.");
        }

        private void button_importar_Click(object sender, EventArgs e)
        {
            new S_ComprasExcepcion("I", "La importación de productos al carro desde un archivo no está disponible en esta versión del programa.");
        }

        //Muestra el detalle del producto elegido en la última grilla usada (búsqueda o carro)
        private void button_verProducto_Click(object sender, EventArgs e)
        {
            string cod = null;
            DataRow prod = FilaActual(dataGridView_productos);
            DataGridViewRow linea = dataGridView_detalle_productos.CurrentRow;
            // The search grid's product is used when that grid was entered last or the cart has no
            // current row. Otherwise the cart line is used.
            if (prod != null && (verDesdeBusqueda || linea == null))
                cod = prod["Código Formato"].ToString();
            else if (linea != null)
                cod = linea.Cells["DGVCodProducto"].Value + "";
            if (string.IsNullOrEmpty(cod))
            {
                new S_ComprasExcepcion("E", "Debe seleccionar un producto");
                return;
            }
            using (G_DetalleProducto detalle = new G_DetalleProducto(cod))
                detalle.ShowDialog(this);
        }

        private void button_atras1_Click(object sender, EventArgs e)
        {
            IrA(tabPage_empresa);
        }

        internal bool ValidarPaso2()
        {
            // An empty cart fails, and so does any line whose quantity reads as 0 or less,
            // including template lines never filled in.
            if (dataGridView_detalle_productos.Rows.Count == 0)
            {
                new S_ComprasExcepcion("E", "Debe agregar al menos un producto al carro");
                return false;
            }
            foreach (DataGridViewRow fila in dataGridView_detalle_productos.Rows)
                if (Numero(fila.Cells["DGVCantidad"].Value) <= 0)
                {
                    new S_ComprasExcepcion("E", "Debe ingresar la cantidad del producto " + fila.Cells["DGVProducto"].Value + " o quitarlo del carro");
                    return false;
                }
            return true;
        }

        private void button_siguiente2_Click(object sender, EventArgs e)
        {
            if (!ValidarPaso2()) return;
            // The summary is rebuilt each time step three is entered, so going back and editing
            // the cart refreshes it.
            MostrarResumen();
            IrA(tabPage_resumen);
        }

        #endregion

        #region Paso 3: vista previa y guardado

        private void MostrarResumen()
        {
            // Without the company row, the trade name stands in for the legal name and the other
            // company labels stay empty.
            label_razonSocial.Text = filaEmpresa != null ? Celda(filaEmpresa, "Razón Social") : oEmpresa.Nombre_Fantasia.ToString();
            label_RRutEmpresa.Text = Celda(filaEmpresa, "Rut Completo");
            label_RGiro.Text = Celda(filaEmpresa, "Giro");
            label_RDireccionEmpresa.Text = Celda(filaDireccion, "Dirección") + ", " + Celda(filaDireccion, "Comuna");
            label_RTelefonoEmpresa.Text = Celda(filaDireccion, "Teléfono1");
            // Buyer name and phone come from the logged-in user and are empty when there is none.
            label_RComprador.Text = S_NivelAcceso.Usuario == null ? "" : S_NivelAcceso.Usuario.NombreCompleto + "";
            label_RTelefonoComprador.Text = S_NivelAcceso.Usuario == null ? "" : S_NivelAcceso.Usuario.Telefono + "";

            label_RDireccionDespacho.Text = Celda(filaDireccion, "Dirección");
            label_RComunaDespacho.Text = Celda(filaDireccion, "Comuna");
            label_RCiudadDespacho.Text = Celda(filaDireccion, "Ciudad");
            label_RTelefonoDespacho.Text = Celda(filaDireccion, "Teléfono1");
            label_RFaxDespacho.Text = Celda(filaDireccion, "Fax");
            label_RHorarioDespacho.Text = Celda(filaDireccion, "Horario");

            // Only a registered supplier has a row with address and contact details. A typed
            // supplier shows just its name and RUT.
            if (filaProveedor != null)
            {
                label_proveedor.Text = Celda(filaProveedor, "Razón Social");
                label_RDireccionProveedor.Text = Celda(filaProveedor, "Dirección") + ", " + Celda(filaProveedor, "Comuna");
                label_RRutProveedor.Text = Celda(filaProveedor, "Rut Completo");
                label_RContacto.Text = Celda(filaProveedor, "Contacto");
                label_REmail.Text = Celda(filaProveedor, "Email");
                label_RTelefonoProveedor.Text = Celda(filaProveedor, "Teléfono");
            }
            else
            {
                label_proveedor.Text = oProveedor.Razon_Social + "";
                label_RRutProveedor.Text = oProveedor.RutCompleto + "";
                label_RDireccionProveedor.Text = label_RContacto.Text = label_REmail.Text = label_RTelefonoProveedor.Text = "";
            }

            // The same totals as step two, so the summary matches the cart exactly.
            decimal[] t = TotalesCarro();
            label_RNeto.Text = "$ " + t[0].ToString("N0");
            label_RIE.Text = "$ " + t[1].ToString("N0");
            label_RIVA.Text = "$ " + t[2].ToString("N0");
            label_RTotal.Text = "$ " + t[3].ToString("N0");
            richTextBox_RObservacion.Text = richTextBox_observacion.Text;

            dataGridView_productosResumen.Rows.Clear();
            foreach (DataGridViewRow f in dataGridView_detalle_productos.Rows)
            {
                decimal cantidad = Numero(f.Cells["DGVCantidad"].Value);
                decimal unidades = Numero(f.Cells["DGVUnidadesEmbalaje"].Value);
                // Packages are the quantity divided by the units per package, to two decimals: 24
                // with 12 per CAJA shows "2 CAJA". Zero units shows the bare quantity.
                dataGridView_productosResumen.Rows.Add(f.Cells["DGVCodProducto"].Value, f.Cells["DGVProducto"].Value + " - " + f.Cells["DGVDescripcion"].Value,
                    Numero(f.Cells["DGVTamano"].Value).ToString("0.###"), f.Cells["DGVUnidadMedida"].Value,
                    Numero(f.Cells["DGVCantidadGranel"].Value).ToString("N2"), unidades,
                    (unidades <= 0 ? cantidad : Math.Round(cantidad / unidades, 2)).ToString("0.##") + " " + f.Cells["DGVEmbalaje"].Value,
                    cantidad.ToString("0.###"), Numero(f.Cells["DGVPrecioUnitario"].Value).ToString("N2"), Numero(f.Cells["DGVTotalPrecio"].Value).ToString("N0"));
            }
            Utilidades.FillAllCells(dataGridView_productosResumen, false);
        }

        //El carro como tabla con los nombres de columna de la grilla (los que lee BD_Orden.setOrdenCompra)
        internal DataTable CarroComoTabla()
        {
            // Columns are named exactly as the grid columns and typed object, so
            // BD_Orden.setOrdenCompra reads them by the DGV names.
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn c in dataGridView_detalle_productos.Columns)
                dt.Columns.Add(c.Name, typeof(object));
            foreach (DataGridViewRow f in dataGridView_detalle_productos.Rows)
            {
                DataRow r = dt.NewRow();
                foreach (DataGridViewColumn c in dataGridView_detalle_productos.Columns)
                    r[c.Name] = f.Cells[c.Index].Value ?? DBNull.Value;
                // las celdas editables guardan texto: a la tabla van como número
                foreach (string c in new[] { "DGVCantidad", "DGVPrecioUnitario", "DGVPrecioGranel" })
                    r[c] = Numero(f.Cells[c].Value);
                dt.Rows.Add(r);
            }
            return dt;
        }

        internal Obj_Orden ArmarOrden()
        {
            decimal[] t = TotalesCarro();
            Obj_Orden o = new Obj_Orden();
            // codOrden is null until the first successful save and holds that order's code
            // afterwards.
            o.Cod_Orden = codOrden;
            o.Fecha_Compra = dateTimePicker_fecha_compra.Value.Date;
            o.Fecha_Pago = dateTimePicker_fecha_pago.Value.Date;
            o.Fecha_Entrega = dateTimePicker_fecha_entrega.Value.Date;
            o.Nombre_Fecha_Entrega = comboBox_fechaEntregaRetiro.Text;
            // The totals are already whole pesos, so these casts drop no decimals.
            o.SubTotal = (long)t[0];
            o.Impuesto = (int)t[1];
            o.IVA = (long)t[2];
            o.Total = (long)t[3];
            o.Anulada = false;
            o.Observacion = richTextBox_observacion.Text.Trim();
            o.Observacion_Interna = richTextBox_observacion2.Text.Trim();
            return o;
        }

        /// <summary>
        /// Guarda la orden (o la actualiza si ya se guardó) y devuelve su código; null si no se
        /// guardó (el mensaje ya se mostró).
        /// </summary>
        internal Obj_Orden Guardar()
        {
            // Without step one done, or with a cart that fails ValidarPaso2, nothing is sent.
            if (oEmpresa == null || oProveedor == null || !ValidarPaso2()) return null;
            Obj_Orden o = ArmarOrden();
            try
            {
                // The whole cart table goes with the order and its company, address and supplier.
                // The form itself is passed along as well.
                string codigo = new BD_Orden().setOrdenCompra(o, oEmpresa, oDireccion, oProveedor, CarroComoTabla(), SICHelper.OpcionBD.Insertar, this);
                // An empty code counts as not saved; codOrden and guardada change only on success.
                if (string.IsNullOrEmpty(codigo)) return null;
                codOrden = codigo;
                o.Cod_Orden = codigo;
                guardada = true;
            }
            catch (S_Excepcion) { return null; }
            catch (S_ComprasExcepcion) { return null; }

            // The price check runs only after a successful save, so the email refers to a code
            // that exists.
            RevisarPrecios(o);
            return o;
        }

        /// <summary>
        /// Líneas cuyo precio granel se aleja del promedio de las compras anteriores de la dirección
        /// (las que BD_Orden.EnviarEmailJefeCompras informa).
        /// </summary>
        internal static List<string> LineasFueraDeRango(DataTable carro, DataTable ultimosPrecios)
        {
            List<string> lineas = new List<string>();
            // A cart line is matched to past prices by material and derivative code, not by
            // product code. The break stops the inner loop after the first out-of-range match, so
            // each line yields at most one text.
            foreach (DataRow l in carro.Rows)
                foreach (DataRow u in ultimosPrecios.Rows)
                    if (u["Código Material"].ToString() == l["DGVCodMaterial"].ToString() && u["Código Derivado"].ToString() == l["DGVCodDerivado"].ToString()
                        && FueraDeRango(Numero(l["DGVPrecioGranel"]), Numero(u["Precio Granel Promedio"])))
                    {
                        // Example text: "Harina Marca X: precio granel $1,600.00 (promedio
                        // anterior $1,000.00)".
                        lineas.Add(l["DGVProducto"] + " " + l["DGVDescripcion"] + ": precio granel $" + Numero(l["DGVPrecioGranel"]).ToString("N2") +
                            " (promedio anterior $" + Numero(u["Precio Granel Promedio"]).ToString("N2") + ")");
                        break;
                    }
            return lineas;
        }

        private void RevisarPrecios(Obj_Orden o)
        {
            DataTable carro = CarroComoTabla();
            // Product codes go as a comma-separated list of distinct numbers in the invariant
            // culture. A code that does not read as a number is sent as 0.
            string formatos = string.Join(",", carro.Rows.Cast<DataRow>().Select(r => Numero(r["DGVCodProducto"]).ToString(CultureInfo.InvariantCulture)).Distinct());
            // The result is kept in PreciosFueraDeRango, so callers can read the lines of the last
            // save.
            PreciosFueraDeRango = LineasFueraDeRango(carro, new BD_Orden().getUltimosPreciosGranel(formatos, oDireccion));
            // The email is sent only when at least one line is out of range.
            if (PreciosFueraDeRango.Count > 0)
                new BD_Orden().EnviarEmailJefeCompras(SICHelper.GetEmailConfigSistema(), o, PreciosFueraDeRango);
        }

        /// <summary>
        /// Aprueba la orden guardada; si se rechaza muestra el motivo y devuelve false.
        /// </summary>
        internal bool Aprobar(Obj_Orden o)
        {
            try
            {
                // Approval runs after saving, so a rejection leaves a saved but unapproved order.
                // Only S_ApruebaException is caught here.
                new BD_Orden().apruebaOrden(o);
                return true;
            }
            catch (S_ApruebaException ex)
            {
                new S_ComprasExcepcion("A", "La orden de compra N° " + o.Cod_Orden + " se guardó, pero no se aprobó:\n" + TextoUnico(ex.Message));
                return false;
            }
        }

        //Mono repite en SqlException.Message el texto de cada error: se muestra una vez
        internal static string TextoUnico(string mensaje)
        {
            // Identical lines are dropped: "a\nb\na" becomes "a\nb". Null input gives an empty
            // string.
            return string.Join("\n", (mensaje ?? "").Split('\n').Distinct());
        }

        private void Terminar(string mensaje)
        {
            new S_ComprasExcepcion("I", mensaje);
            // Terminar is reached only after a save, so guardada is already true and FormClosing
            // does not ask.
            Close();
        }

        private void button_guardar_Click(object sender, EventArgs e)
        {
            Obj_Orden o = Guardar();
            if (o != null)
                Terminar("Se guardó la orden de compra N° " + o.Cod_Orden);
        }

        private void button_guardar_autorizar_Click(object sender, EventArgs e)
        {
            Obj_Orden o = Guardar();
            // When approval fails the wizard stays open, and guardada is already true from the
            // save.
            if (o != null && Aprobar(o))
                Terminar("Se guardó y aprobó la orden de compra N° " + o.Cod_Orden);
        }

        private void button_guardar_autorizar_imprimir_Click(object sender, EventArgs e)
        {
            Obj_Orden o = Guardar();
            // Saving and approval must both succeed before printing; on failure the messages have
            // already been shown.
            if (o == null || !Aprobar(o)) return;
            BD_Orden bd = new BD_Orden();
            // The order is read back from the database so the print shows the stored data, not the
            // form's values.
            DataTable orden = bd.getOrdenCompra(o.Cod_Orden.ToString(), true, true, true, false);
            if (orden.Rows.Count < 1)
            {
                // Printing is skipped when the saved order cannot be read back; the form stays
                // open.
                new S_ComprasExcepcion("E", "La orden de compra N° " + o.Cod_Orden + " se guardó y aprobó, pero no se pudo imprimir");
                return;
            }
            new P_OrdenCompra2().Imprimir(orden, bd.getDetalleOrden(o.Cod_Orden.ToString()));
            Terminar("Se guardó, aprobó e imprimió la orden de compra N° " + o.Cod_Orden);
        }

        private void button_atras2_Click(object sender, EventArgs e)
        {
            IrA(tabPage_productos);
        }

        #endregion

        private void G_AsistenteOrden_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No question is asked after a save or when the cart is empty.
            if (guardada || dataGridView_detalle_productos.Rows.Count == 0) return;
            // Any answer other than Yes cancels the close and keeps the cart.
            if (new S_ComprasExcepcion().Pregunta("La orden de compra no se ha guardado.\n¿Desea cerrar el asistente y descartar los productos del carro?", "Asistente para Ordenes de Compra") != DialogResult.Yes)
                e.Cancel = true;
        }

        private void G_AsistenteOrden_ResizeEnd(object sender, EventArgs e)
        {
            Ajustar();
        }

        private void G_AsistenteOrden_Resize(object sender, EventArgs e)
        {
            // Refitting is skipped while minimized, when the grids have no useful size.
            if (WindowState != FormWindowState.Minimized)
                Ajustar();
        }
    }
}
