/*
 * Lets a user build a stock withdrawal (an Obj_Despacho with one detail object per grid row) for a
 * chosen company, address and warehouse, save it, and optionally approve and print it. The three
 * combos cascade: the company, address and warehouse tables are loaded once into DataTables, and
 * each choice filters the next list by name. Products come from the warehouse's last inventory or
 * from the full catalogue, and are copied into dataGridView_detalleEgreso through the shared
 * getDTProductos table shape and setProducto. verificarDisponibilidad checks the grid against a
 * cached copy of the last inventory and colours rows that lack stock. Guardar reads the grid back
 * into detail objects and saves them, and on success replaces this form with a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SIC
{
    public partial class G_Egreso3 : Form
    {
        /// <summary>
        /// The withdrawal being built or edited. limpiar(true) replaces it with a new object,
        /// setData fills it from a list row, and Guardar fills in the rest and stores the code
        /// returned by the save.
        /// </summary>
        Obj_Compras.Obj_Despacho oEgreso = null;

        /// <summary>
        /// Loaded once in setGui and only filtered afterwards. The combos hold names, and Guardar
        /// maps the chosen names back to codes by searching these tables.
        /// </summary>
        DataTable empresas = null;
        DataTable direcciones = null;
        DataTable bodegas = null;
        /// <summary>
        /// Company name the address list was last built for, so comboBox_empresa_Leave can skip the
        /// rebuild when the company has not changed.
        /// </summary>
        string empresaDirecciones = null;

        DataTable proveedores = null;
        /// <summary>
        /// Created empty in setGui. In the shown code only its Cod_Proveedor is read, and it
        /// decides the supplier filter in the catalogue search.
        /// </summary>
        Obj_Compras.Obj_Proveedor oProveedor = null;

        /// <summary>
        /// Cache of the selected warehouse's last inventory, used by verificarDisponibilidad. Null
        /// means the next validation must fetch it again.
        /// </summary>
        DataTable dt_disponibilidadProductos = null;
        private HelpProvider ayuda;
        /// <summary>
        /// Field initializers run before the constructor body, so the help path is read before
        /// InitializeComponent.
        /// </summary>
        private readonly string rutaAyuda = new BD_Util().getRutaAyuda();
        private readonly string topico = @"NuevoModificaregreso.htm";
        /// <summary>
        /// Unit conversion table. setData or CellEndEdit loads it on first use, and it is then kept
        /// for the life of the form.
        /// </summary>
        DataTable conversion = null;

        public G_Egreso3()
        {
            // The order matters: limpiar calls the company handler, which walks the direcciones
            // table that setGui loads.
            InitializeComponent();
            setGui();
            limpiar(true);
        }

        public G_Egreso3(DataGridViewRow data)
        {
            InitializeComponent();
            setGui();
            limpiar(true);
            // Runs after the blank state is set, so oEgreso already exists when setData writes
            // into it.
            setData(data);
        }

        public G_Egreso3(Obj_Compras.Obj_Empresa empresa, Obj_Compras.Obj_Direccion direccion, Obj_Compras.Obj_Bodega bodega)
        {
            InitializeComponent();
            setGui();
            limpiar(true);

            // Setting Text selects the matching entry but does not raise SelectionChangeCommitted.
            // Each handler is therefore called by hand to build the next combo's list before the
            // next Text is set.
            comboBox_empresa.Text = empresa.Nombre_Fantasia.ToString();
            comboBox_empresa_SelectionChangeCommitted(new object(), new EventArgs());
            comboBox_direccion.Text = direccion.Direccion.ToString();
            comboBox_direccion_SelectionChangeCommitted(new object(), new EventArgs());
            // No warehouse handler follows, so the inventory cache and the inventory grid keep
            // their current state.
            comboBox_bodega.Text = bodega.Descripcion.ToString();
        }

        /// <summary>
        /// With limpiaCodDespacho true, the withdrawal object is replaced and any loaded code is
        /// dropped. With false, the object is kept while the screen is reset.
        /// </summary>
        private void limpiar(bool limpiaCodDespacho)
        {
            if (limpiaCodDespacho) oEgreso = new Obj_Compras.Obj_Despacho();

            // Selecting the blank entry and running the handler rebuilds the address list from the
            // rows whose company matches the blank text, and it sets the warehouse list to null.
            comboBox_empresa.Text = string.Empty;
            comboBox_empresa_SelectionChangeCommitted(new object(), new EventArgs());
            comboBox_empresa.Enabled = true;

            dataGridView_productos.DataSource = null;
            // Only the catalogue grid and the detail grid are cleared; the inventory search grid
            // keeps its rows.
            dataGridView_detalleEgreso.Rows.Clear();

            dt_disponibilidadProductos = null;

            richTextBox_observacion.Clear();
            // Hides the out-of-stock warning that verificarDisponibilidad shows.
            label4.Visible = false;
        }

        private void setGui()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // F1 on the form opens the topic file from the help path read at construction.
                ayuda = new HelpProvider();
                ayuda.HelpNamespace = rutaAyuda;
                ayuda.SetShowHelp(this, true);
                ayuda.SetHelpNavigator(this, HelpNavigator.Topic);
                ayuda.SetHelpKeyword(this, topico);

                empresas = new BD_Empresa().getEmpresas("", "Cualquiera", "", true, "[Nombre Fantasía]");
                List<string> listaNF = new List<string>();
                // The blank first entry gives the combo a "nothing chosen" state, which limpiar
                // selects.
                listaNF.Add(string.Empty);
                foreach (DataRow f in empresas.Rows) listaNF.Add(f["Nombre Fantasía"].ToString());
                comboBox_empresa.DataSource = listaNF;

                // Addresses and warehouses are read in full here and then filtered in memory by
                // the combo handlers. Rows changed elsewhere after the form opens are not seen
                // until a new form is created.
                direcciones = new BD_Direccion().getDirecciones("", "Cualquiera", "", true, "Dirección");
                bodegas = new BD_Bodega().getBodegas("Cualquiera", "", true, "", "Bodega");

                proveedores = new BD_Proveedor().getProveedor("", "Cualquiera");
                oProveedor = new Obj_Compras.Obj_Proveedor();
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (Exception ex)
            {
                // S_Excepcion and S_ComprasExcepcion are caught with no message here, while any
                // other exception is shown with its own text. Most handlers in this form repeat
                // the same three-level catch.
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies one row of a withdrawal list into oEgreso and onto the screen, then loads that
        /// withdrawal's product lines into the detail grid. The row must carry every column named
        /// below; a missing one makes the lookup throw, and the generic error message is shown.
        /// </summary>
        private void setData(DataGridViewRow dgr)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                //CARGA EL OBJETO
                oEgreso.Cod_Despacho = dgr.Cells["Código Egreso"].Value.ToString();

                // Turned on while the row's text values are copied and turned off again before the
                // detail lines are read.
                oEgreso.PermitirValoresVacios = true;

                oEgreso.Proceso = dgr.Cells["Proceso"].Value.ToString();
                oEgreso.Ruta = dgr.Cells["Ruta"].Value.ToString();
                oEgreso.RutDestino = dgr.Cells["Rut Destino"].Value.ToString();
                oEgreso.Destino = dgr.Cells["Destino"].Value.ToString();
                oEgreso.DireccionDestino = dgr.Cells["Dirección Destino"].Value.ToString();
                oEgreso.ComunaDestino = dgr.Cells["Comuna Destino"].Value.ToString();
                oEgreso.Chofer = dgr.Cells["Chofer"].Value.ToString();
                oEgreso.RutChofer = dgr.Cells["Rut Chofer"].Value.ToString();
                oEgreso.Patente = dgr.Cells["Patente Chofer"].Value.ToString();
                oEgreso.Motivo = dgr.Cells["Motivo"].Value.ToString();
                oEgreso.SolicitadoPor = dgr.Cells["Solicitado Por"].Value.ToString();
                oEgreso.FechaDesde = dgr.Cells["Fecha Desde"].Value.ToString();
                oEgreso.FechaHasta = dgr.Cells["Fecha Hasta"].Value.ToString();
                oEgreso.FechaSolicitud = dgr.Cells["Fecha Solicitud"].Value.ToString();
                oEgreso.Anulado = dgr.Cells["Anulado"].Value.ToString();
                oEgreso.AprobadoPor = dgr.Cells["Aprobado por"].Value.ToString();
                oEgreso.FechaEntrega = dgr.Cells["Fecha Entrega"].Value.ToString();
                oEgreso.BodegaOrigen = dgr.Cells["Bodega"].Value.ToString();
                oEgreso.Observacion = dgr.Cells["Observación"].Value.ToString();

                //MUESTRA LOS DATOS
                comboBox_empresa.Enabled = false;
                // Company and address are locked while the loaded location is applied.
                // G_Egreso3_Shown enables both again once the form is displayed.
                comboBox_direccion.Enabled = false;

                comboBox_empresa.Text = dgr.Cells["Empresa"].Value.ToString();
                // Each handler call rebuilds the next combo's list, so the following Text
                // assignment can find its entry.
                comboBox_empresa_SelectionChangeCommitted(new object(), new EventArgs());

                comboBox_direccion.Text = dgr.Cells["Dirección"].Value.ToString();
                comboBox_direccion_SelectionChangeCommitted(new object(), new EventArgs());

                comboBox_bodega.Text = dgr.Cells["Bodega"].Value.ToString();
                richTextBox_observacion.Text = dgr.Cells["Observación"].Value.ToString();

                if (conversion == null) conversion = new BD_UnidadMedida().getConversiones();

                oEgreso.PermitirValoresVacios = false;

                // The detail lines are read by withdrawal code and reshaped into the
                // getDTProductos layout that setProducto expects.
                DataTable productos = new BD_Despacho().getDetalleDespacho(oEgreso.Cod_Despacho.ToString(), "Código Despacho", "", false);

                DataTable productosMostrar = getDTProductos();

                foreach (DataRow row in productos.Rows)
                {
                    DataRow dr = productosMostrar.NewRow();
                    dr["Código Producto"] = row["Código Producto"].ToString();
                    dr["Producto"] = row["Producto"].ToString();
                    dr["Descripción"] = row["Identificación o Marca"].ToString();
                    dr["Cantidad"] = row["Cantidad"].ToString();
                    dr["Tamaño"] = row["Tamaño"].ToString();
                    dr["Unidad Medida"] = row["Unidad Medida"].ToString();
                    // The bulk total is quantity times the bulk size of one unit. Example: with a
                    // bulk size of 0.25 and Cantidad 7 the total is 1.75; a product of 2.345 would
                    // round away from zero to 2.35.
                    decimal tGranel = Util.Utilidades.GetTamanoGranel(conversion, row["Tamaño"].ToString(), row["Unidad Medida"].ToString());
                    try
                    {
                        decimal total = decimal.Round((decimal.Parse(row["Cantidad"].ToString()) * tGranel), 2, MidpointRounding.AwayFromZero);
                        string uGranel = Util.Utilidades.GetUnidadMedidaGranel(conversion, row["Unidad Medida"].ToString());

                        // The unit is made plural only above one: 1.75 UNIDAD becomes "1.75
                        // UNIDADES", while exactly 1 stays "1 UNIDAD". The non-short-circuit &
                        // evaluates both sides.
                        if (total > 1 & uGranel == "UNIDAD") uGranel = "UNIDADES";

                        dr["Total Granel"] = total.ToString() + " " + uGranel;
                    }
                    catch { }
                    // If the quantity does not parse or the conversion fails, the error is
                    // swallowed and Total Granel stays empty for that line. Availability starts
                    // empty until validation, and the empty inventoried flag is read by
                    // setProducto as false.
                    dr["Disponible"] = DBNull.Value;
                    dr["Producto Inventariado"] = DBNull.Value;
                    productosMostrar.Rows.Add(dr);
                }
                // setProducto appends these rows after any rows already in the grid; the
                // constructor's limpiar call cleared the grid beforehand.
                setProducto(productosMostrar);
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, "Error al obtener la información", ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts the cursor in the search box and re-enables the company and address combos, so the
        /// lock applied by setData ends when the form is first shown.
        /// </summary>
        private void G_Egreso3_Shown(object sender, EventArgs e)
        {
            textBox_filtroValor.Focus();
            comboBox_empresa.Enabled = true;
            comboBox_direccion.Enabled = true;
        }

        /// <summary>
        /// Refits the three grids after a resize. The detail grid is passed true and the two search
        /// grids false.
        /// </summary>
        private void G_Egreso3_ResizeEnd(object sender, EventArgs e)
        {
            Util.Utilidades.FillAllCells(dataGridView_detalleEgreso, true);
            Util.Utilidades.FillAllCells(dataGridView_productos, false);
            Util.Utilidades.FillAllCells(dataGridView_productosInventario, false);
        }

        private void G_Egreso3_Resize(object sender, EventArgs e)
        {
            // Maximise and restore change the size without raising ResizeEnd, so those states are
            // forwarded here and the minimised state is skipped. In the Normal state this also
            // runs at every step of a drag.
            if (this.WindowState == FormWindowState.Maximized | this.WindowState == FormWindowState.Normal) G_Egreso3_ResizeEnd(sender, e);
        }

        private void pictureBox_ayuda_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error while opening help is ignored.
                Help.ShowHelp(this, rutaAyuda, topico);
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the address list from the preloaded table, keeping rows whose Empresa equals
        /// the combo text, and clears the warehouse list until an address is chosen. The
        /// constructors, limpiar, setData and the Leave handler call it directly, besides user
        /// selection.
        /// </summary>
        private void comboBox_empresa_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Both DataSources are cleared first, so if building the new list fails, the old
                // addresses and warehouses do not stay selectable.
                comboBox_direccion.DataSource = null;
                comboBox_bodega.DataSource = null;

                List<string> lista = new List<string>();
                lista.Add(string.Empty);
                foreach (DataRow f in direcciones.Rows) if (comboBox_empresa.Text == f["Empresa"].ToString()) lista.Add(f["Dirección"].ToString());
                comboBox_direccion.DataSource = lista;
                // Recorded only after the list is built. If building fails, the previous value
                // remains and the next Leave tries again.
                empresaDirecciones = comboBox_empresa.Text;
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, "Error al obtener las direcciones", ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This also runs when focus leaves the combo, so tabbing out of it after the company
        /// changed rebuilds the address list and clears the chosen address and warehouse.
        /// </summary>
        private void comboBox_empresa_Leave(object sender, EventArgs e)
        {
            if (comboBox_empresa.Text != empresaDirecciones) comboBox_empresa_SelectionChangeCommitted(sender, e);
        }

        /// <summary>
        /// Fills the warehouse list with the rows whose Dirección equals the combo text. The match
        /// uses the address text only, not the company.
        /// </summary>
        private void comboBox_direccion_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                List<string> lista = new List<string>();
                lista.Add(string.Empty);
                foreach (DataRow f in bodegas.Rows)
                    if (comboBox_direccion.Text == f["Dirección"].ToString()) lista.Add(f["Bodega"].ToString());
                // Replacing the DataSource does not raise the warehouse handler, so this step does
                // not clear the inventory cache.
                comboBox_bodega.DataSource = lista;
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, "Error al obtener las bodegas", ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike the company combo there is no change check: each time focus leaves the address
        /// combo, the warehouse list is rebuilt and the current warehouse selection is replaced.
        /// </summary>
        private void comboBox_direccion_Leave(object sender, EventArgs e)
        {
            comboBox_direccion_SelectionChangeCommitted(sender, e);
        }

        /// <summary>
        /// A new warehouse invalidates the cached inventory and empties the inventory search grid,
        /// so stock shown or checked afterwards comes from the new warehouse.
        /// </summary>
        private void comboBox_bodega_SelectionChangeCommitted(object sender, EventArgs e)
        {
            dt_disponibilidadProductos = null;
            dataGridView_productosInventario.DataSource = null;
        }

        private void textBox_filtroValor_Enter(object sender, EventArgs e)
        {
            // Makes Enter run the search while typing in the filter box. The AcceptButton stays
            // set after focus leaves the box.
            this.AcceptButton = button_buscar;
        }

        /// <summary>
        /// Searches whichever tab is open, using the filter text, and fills that tab's grid; the
        /// other tab's grid is left untouched.
        /// </summary>
        private void button_buscar_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (tabControl1.SelectedTab == tabPage_productosInventario)
                {
                    Obj_Compras.Obj_Bodega bodega = new Obj_Compras.Obj_Bodega();
                    // Only the warehouse description is filled in before the inventory lookup.
                    bodega.Descripcion = comboBox_bodega.Text;
                    dataGridView_productosInventario.DataSource = new BD_Inventario().getUltimoInventario(bodega, textBox_filtroValor.Text);

                    // Each of these column names must exist in the returned table. A missing one
                    // makes Columns[...] null, the access throws, and the search error is shown.
                    dataGridView_productosInventario.Columns["Código Material"].Visible = false;
                    dataGridView_productosInventario.Columns["Código Derivado"].Visible = false;
                    dataGridView_productosInventario.Columns["Descripción Producto"].Visible = false;
                    dataGridView_productosInventario.Columns["Sinonimo 1"].Visible = false;
                    dataGridView_productosInventario.Columns["Sinonimo 2"].Visible = false;
                    dataGridView_productosInventario.Columns["Embalaje"].Visible = false;
                    dataGridView_productosInventario.Columns["Unidades x Embalaje"].Visible = false;
                    dataGridView_productosInventario.Columns["Código Bodega"].Visible = false;
                    dataGridView_productosInventario.Columns["Bodega"].Visible = false;
                    dataGridView_productosInventario.Columns["Mes"].Visible = false;
                    dataGridView_productosInventario.Columns["Año"].Visible = false;
                    dataGridView_productosInventario.Columns["Total Ingresado"].Visible = false;
                    dataGridView_productosInventario.Columns["Total Egresado"].Visible = false;
                    dataGridView_productosInventario.Columns["Saldo Mes Anterior"].Visible = false;
                    dataGridView_productosInventario.Columns["Saldo"].Visible = false;
                    dataGridView_productosInventario.Columns["Fecha del Inventario"].Visible = false;
                    dataGridView_productosInventario.Columns["Precio Unitario"].Visible = false;
                    dataGridView_productosInventario.Columns["Total Precio"].Visible = false;

                    Util.Utilidades.FillAllCells(dataGridView_productosInventario, false);
                }
                else if (tabControl1.SelectedTab == tabPage_productosTodos)
                {
                    // With no supplier code, only rows whose Código Proveedor is null are kept.
                    // With a code, it is spliced into the text so that rows for that supplier or
                    // with no supplier are kept.
                    string filtroCodProveedor = " and [Código Proveedor] is null ";
                    if (oProveedor.Cod_Proveedor.ToString() != string.Empty) filtroCodProveedor = " and ([Código Proveedor] = " + oProveedor.Cod_Proveedor.ToString() + " or [Código Proveedor] is null)";

                    // The last argument is the state of the checkbox labelled as limiting the
                    // results to the first 200.
                    dataGridView_productos.DataSource = new BD_Producto().getProductoMaterialDerivadoFormatoOfrece("Cualquiera", textBox_filtroValor.Text, true, filtroCodProveedor, "Producto", checkBox_top200.Checked);

                    // These columns are only hidden. Código Formato stays in the data, and
                    // button_agregar copies it as the product code.
                    dataGridView_productos.Columns["Código Formato"].Visible = false;
                    dataGridView_productos.Columns["Código Material"].Visible = false;
                    dataGridView_productos.Columns["Código Derivado"].Visible = false;
                    dataGridView_productos.Columns["Código Cookchill"].Visible = false;
                    dataGridView_productos.Columns["Código Proveedor"].Visible = false;
                    dataGridView_productos.Columns["Material Vigente"].Visible = false;
                    dataGridView_productos.Columns["Derivado Vigente"].Visible = false;
                    dataGridView_productos.Columns["Formato Vigente"].Visible = false;

                    Util.Utilidades.FillAllCells(dataGridView_productos, false);
                }
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, "Error al buscar los productos", ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Recalculates the current month's inventory for the selected company, address and
        /// warehouse, identified by their names only, and drops the cached inventory so the next
        /// validation reads the new figures. The inventory search grid is not refreshed.
        /// </summary>
        private void button_recalcularInventario_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                Obj_Compras.Obj_Empresa empresa = new Obj_Compras.Obj_Empresa();
                empresa.Nombre_Fantasia = comboBox_empresa.Text;

                Obj_Compras.Obj_Direccion direccion = new Obj_Compras.Obj_Direccion();
                direccion.Direccion = comboBox_direccion.Text;

                Obj_Compras.Obj_Bodega bodega = new Obj_Compras.Obj_Bodega();
                bodega.Descripcion = comboBox_bodega.Text;

                Obj_Compras.Obj_Tiempo tiempo = new Obj_Compras.Obj_Tiempo();
                // Month and year come from the local clock at the moment of the click.
                tiempo.Mes = DateTime.Now.Date.Month;
                tiempo.Anio = DateTime.Now.Date.Year;

                new BD_Inventario().setInventario(empresa, direccion, bodega, tiempo, true);
                dt_disponibilidadProductos = null;

                new Util.Mensaje("Se ha actualizado el inventario para la bodega seleccionada", this);
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Adds the double-clicked result the same way as the Agregar button, then empties and
        /// focuses the filter box for the next search. The grid keeps its results.
        /// </summary>
        private void dataGridView_productosInventario_DoubleClick(object sender, EventArgs e)
        {
            button_agregar_Click(sender, e);
            textBox_filtroValor.Clear();
            textBox_filtroValor.Focus();
        }

        /// <summary>
        /// Same as the inventory grid's double-click, for the catalogue grid.
        /// </summary>
        private void dataGridView_productos_DoubleClick(object sender, EventArgs e)
        {
            button_agregar_Click(sender, e);
            textBox_filtroValor.Clear();
            textBox_filtroValor.Focus();
        }

        /// <summary>
        /// Appends the product from the row of the first selected cell on the open tab, wrapped in
        /// a one-row table so that setProducto builds the grid row. Nothing checks for a product
        /// already in the list, so adding it again makes a second line. With no selection,
        /// SelectedCells[0] throws and the error message is shown.
        /// </summary>
        private void button_agregar_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (tabControl1.SelectedTab == tabPage_productosInventario)
                {
                    DataGridViewRow dgvr = dataGridView_productosInventario.SelectedCells[0].OwningRow;

                    DataTable productosMostrar = getDTProductos();
                    DataRow dr = productosMostrar.NewRow();

                    dr["Código Producto"] = dgvr.Cells["Código Producto"].Value.ToString();
                    dr["Producto"] = dgvr.Cells["Producto"].Value.ToString();
                    // Description, quantity and total start empty; setProducto turns the empty
                    // quantity into 0.
                    dr["Descripción"] = DBNull.Value;
                    dr["Cantidad"] = DBNull.Value;
                    dr["Tamaño"] = dgvr.Cells["Tamaño"].Value.ToString();
                    // The inventory table names this column "Unidad de Medida", unlike the
                    // catalogue's "Unidad Medida".
                    dr["Unidad Medida"] = dgvr.Cells["Unidad de Medida"].Value.ToString();
                    dr["Total Granel"] = DBNull.Value;
                    dr["Disponible"] = DBNull.Value;

                    // Stored as the text "True", because every getDTProductos column is a string
                    // column; setProducto parses it back into the checkbox.
                    dr["Producto Inventariado"] = true;

                    productosMostrar.Rows.Add(dr);
                    setProducto(productosMostrar);
                }
                else if (tabControl1.SelectedTab == tabPage_productosTodos)
                {
                    DataGridViewRow dgvr = dataGridView_productos.SelectedCells[0].OwningRow;

                    DataTable productosMostrar = getDTProductos();
                    DataRow dr = productosMostrar.NewRow();

                    // For catalogue rows, the format code goes into the product code column.
                    dr["Código Producto"] = dgvr.Cells["Código Formato"].Value.ToString();
                    dr["Producto"] = dgvr.Cells["Producto"].Value.ToString();
                    dr["Descripción"] = DBNull.Value;
                    dr["Cantidad"] = DBNull.Value;
                    dr["Tamaño"] = dgvr.Cells["Tamaño"].Value.ToString();
                    dr["Unidad Medida"] = dgvr.Cells["Unidad Medida"].Value.ToString();
                    dr["Total Granel"] = DBNull.Value;
                    dr["Disponible"] = DBNull.Value;

                    // Catalogue items start unmarked. verificarDisponibilidad later sets this mark
                    // for every row from the inventory.
                    dr["Producto Inventariado"] = false;

                    productosMostrar.Rows.Add(dr);
                    setProducto(productosMostrar);
                }
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, "Error al agregar el producto seleccionado", ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// After any cell edit in the detail grid, the edited row's stock is checked first, and
        /// then its bulk total is recomputed from the quantity, which may be new.
        /// </summary>
        private void dataGridView_detalleEgreso_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The row index is boxed into the object parameter, which selects the single-row mode
            // of verificarDisponibilidad.
            verificarDisponibilidad(e.RowIndex);

            try
            {
                if (dataGridView_detalleEgreso.Rows[e.RowIndex].Cells[DGVCantidad.Name].Value != null)
                {
                    // Same lazy load as in setData; both use the shared conversion field.
                    if (conversion == null) conversion = new BD_UnidadMedida().getConversiones();

                    decimal tGranel = Util.Utilidades.GetTamanoGranel(conversion, dataGridView_detalleEgreso.Rows[e.RowIndex].Cells[DGVTamano.Name].Value.ToString(), dataGridView_detalleEgreso.Rows[e.RowIndex].Cells[DGVUnidadMedida.Name].Value.ToString());

                    // Quantity times bulk size, rounded to two places away from zero. With a bulk
                    // size of 0.333, 4 units give 1.332, shown as 1.33.
                    decimal total = decimal.Round((decimal.Parse(dataGridView_detalleEgreso.Rows[e.RowIndex].Cells[DGVCantidad.Name].Value.ToString()) * tGranel), 2, MidpointRounding.AwayFromZero);
                    string uGranel = Util.Utilidades.GetUnidadMedidaGranel(conversion, dataGridView_detalleEgreso.Rows[e.RowIndex].Cells[DGVUnidadMedida.Name].Value.ToString());

                    if (total > 1 & uGranel == "UNIDAD") uGranel = "UNIDADES";

                    // Written as text, the number followed by the unit. If any step above fails,
                    // the empty catch leaves the previous total unchanged.
                    dataGridView_detalleEgreso.Rows[e.RowIndex].Cells[DGVTotalGranel.Name].Value = total.ToString() + " " + uGranel;
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes the row that owns the first selected cell. With no selection, the index access
        /// throws and an error message is shown.
        /// </summary>
        private void button_quitar_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                dataGridView_detalleEgreso.Rows.Remove(dataGridView_detalleEgreso.SelectedCells[0].OwningRow);
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, "Error al quitar el producto seleccionado", ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void button_verProducto_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the product detail dialog for the product code in the first selected row
                // and waits for it to close. Any failure, including an empty selection, is
                // ignored.
                new G_DetalleProducto(dataGridView_detalleEgreso.SelectedCells[0].OwningRow.Cells[DGVCodProducto.Name].Value.ToString()).ShowDialog();
            }
            catch { }
        }

        private void button_verificarDisponibilidad_Click(object sender, EventArgs e)
        {
            // Passing null selects the full mode, which refills and recolours every row.
            verificarDisponibilidad(null);
        }

        private void button_guardar_Click(object sender, EventArgs e)
        {
            // Both buttons share Guardar, and approving and printing are only ever requested
            // together.
            Guardar(false, false);
        }

        private void button_guardarAprobar_Click(object sender, EventArgs e)
        {
            Guardar(true, true);
        }

        /// <summary>
        /// Builds the withdrawal from the screen, saves it, optionally approves and prints it, and
        /// on success opens a new blank form under the same owner before disposing this one.
        /// Company, address and warehouse codes are found in the cached tables by the names shown
        /// in the combos. If a name matches no row, that object stays as newly constructed.
        /// </summary>
        private void Guardar(bool aprobar, bool imprimir)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (oEgreso == null) oEgreso = new Obj_Compras.Obj_Despacho();
                // The save option is always Guardar here, including for a withdrawal loaded
                // through setData.
                SICHelper.OpcionBD opcionBD = SICHelper.OpcionBD.Guardar;

                // CantidadGuias is fixed at 1. The observation comes from the text box and the
                // exit time from the clock.
                oEgreso.CantidadGuias = 1;
                oEgreso.Observacion = richTextBox_observacion.Text;
                oEgreso.FechaEgreso = DateTime.Now;

                Obj_Compras.Obj_Empresa empresa = new Obj_Compras.Obj_Empresa();
                foreach (DataRow row in empresas.Rows) if (row["Nombre Fantasía"].ToString() == comboBox_empresa.Text)
                    {
                        empresa.Cod_Empresa = row["Código Empresa"].ToString();
                        empresa.Nombre_Fantasia = comboBox_empresa.Text;
                        empresa.RutCompleto = row["Rut Completo"].ToString();
                        break;
                    }

                Obj_Compras.Obj_Direccion direccion = new Obj_Compras.Obj_Direccion();
                // The address must match both the shown text and the company code found above, so
                // the same address text under another company is not picked.
                foreach (DataRow row in direcciones.Rows) if (row["Dirección"].ToString() == comboBox_direccion.Text & row["Código Empresa"].ToString() == empresa.Cod_Empresa.ToString())
                    {
                        direccion.Cod_Direccion = row["Código Dirección"].ToString();
                        direccion.Direccion = row["Dirección"].ToString();
                        direccion.GSC = row["GSC"].ToString();
                        break;
                    }
                // The company's logo setting takes the GSC value of the matched address.
                empresa.GSCUsarLogo = direccion.GSC;

                Obj_Compras.Obj_Bodega bodega = new Obj_Compras.Obj_Bodega();
                // The warehouse is matched by name within the chosen address, as the combo lists it.
                foreach (DataRow row in bodegas.Rows) if (row["Bodega"].ToString() == comboBox_bodega.Text && row["Dirección"].ToString() == comboBox_direccion.Text)
                    {
                        oEgreso.CodBodega = row["Código Bodega"].ToString();
                        oEgreso.BodegaOrigen = comboBox_bodega.Text;
                        bodega.Cod_Bodega = row["Código Bodega"].ToString();
                        bodega.Descripcion = comboBox_bodega.Text;
                        break;
                    }

                // One detail object per grid row, with cells read by column name.
                List<Obj_Compras.Obj_Despacho> detalleEgresoLista = new List<Obj_Compras.Obj_Despacho>();
                foreach (DataGridViewRow row in dataGridView_detalleEgreso.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        Obj_Compras.Obj_Despacho despacho = new Obj_Compras.Obj_Despacho(true);
                        // Code, quantity and description are passed as raw cell values; the
                        // remaining fields are converted to text.
                        despacho.CodProducto = row.Cells[DGVCodProducto.Name].Value;
                        despacho.Cantidad = row.Cells[DGVCantidad.Name].Value;
                        despacho.DescripcionMarca = row.Cells[DGVMarca.Name].Value;
                        despacho.Producto = row.Cells[DGVProducto.Name].Value.ToString();
                        // Formato is the size rounded to two places with decimal.Round's default
                        // banker's rounding, followed by the unit: 1.005 KG gives "1.00 KG" and
                        // 1.015 KG gives "1.02 KG". This differs from the bulk total, which rounds
                        // away from zero.
                        despacho.Formato = decimal.Round(decimal.Parse(row.Cells[DGVTamano.Name].Value.ToString()), 2).ToString() + " " + row.Cells[DGVUnidadMedida.Name].Value.ToString();
                        // A null total cell would throw here, abort the save and show the error
                        // message.
                        despacho.TotalProducto = row.Cells[DGVTotalGranel.Name].Value.ToString();
                        detalleEgresoLista.Add(despacho);
                    }
                }
                oEgreso.DetalleEgresoLista = detalleEgresoLista;
                // The list is attached to oEgreso before this check. With no lines, the generic
                // catch shows this text and nothing is saved.
                if (detalleEgresoLista.Count < 1) throw new Exception("Debe ingresar al menos un producto.");

                // The returned code is kept in oEgreso, so the approval, the print and the
                // messages use it. A retry after a later failure sends the code back with the
                // object.
                oEgreso.Cod_Despacho = new BD_Despacho().setDespacho(oEgreso, detalleEgresoLista, opcionBD);

                new Util.Mensaje(Util.TipoMensaje.INFORMACION, "Egreso " + oEgreso.Cod_Despacho.ToString() + " se guardó con éxito.", this);


                if (aprobar)
                {
                    // Approval runs only after the save returns. If approval throws a generic
                    // exception, the form stays open with the saved code in oEgreso.
                    new BD_Despacho().aprobarDespacho(oEgreso);
                    new Util.Mensaje(Util.TipoMensaje.INFORMACION, "Egreso " + oEgreso.Cod_Despacho.ToString() + " se aprobó con éxito.", this);
                }

                if (imprimir)
                {
                    // The exit time is refreshed just before printing, so the printed time can
                    // differ from the one passed to the save.
                    oEgreso.FechaEgreso = DateTime.Now;
                    new P_Egreso().Imprimir(oEgreso, empresa);

                    //recalcula el inventario por que verifica stock pero no lo elimina
                    Obj_Compras.Obj_Tiempo tiempo = new Obj_Compras.Obj_Tiempo();
                    // Same recalculation as the Actualizar Inventario button, for the current
                    // month, but using the codes looked up above. The cached inventory is not
                    // cleared here because the form closes next.
                    tiempo.Mes = DateTime.Now.Month;
                    tiempo.Anio = DateTime.Now.Year;
                    new BD_Inventario().setInventario(empresa, direccion, bodega, tiempo, true);
                }

                // A successful save ends this form: a fresh blank G_Egreso3 opens under the same
                // owner and this one is disposed.
                new G_Egreso3().Show(this.Owner);
                this.Dispose();
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (S_ApruebaException ex)
            {
                // An S_ApruebaException is handled like success, and the form is replaced the same
                // way with no error message here.
                new G_Egreso3().Show(this.Owner);
                this.Dispose();
            }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Appends one grid row per table row, building cells in the detail grid's column order:
        /// code, product, description, size, unit, quantity, available, bulk total, inventoried.
        /// The table is read by column name, so its own column order does not matter, but the cell
        /// order here must follow the designer's columns.
        /// </summary>
        private void setProducto(DataTable productos)
        {
            foreach (DataRow dr in productos.Rows)
            {
                DataGridViewRow dgr = new DataGridViewRow();
                DataGridViewCell c = new DataGridViewTextBoxCell();

                c.Value = dr["Código Producto"].ToString();
                dgr.Cells.Add(c);
                c = new DataGridViewTextBoxCell();
                c.Value = dr["Producto"].ToString();
                dgr.Cells.Add(c);
                c = new DataGridViewTextBoxCell();
                c.Value = dr["Descripción"].ToString();
                dgr.Cells.Add(c);
                c = new DataGridViewTextBoxCell();
                c.ValueType = typeof(decimal);
                decimal tamano = 0;
                // A size that does not parse is shown as 0 instead of failing.
                decimal.TryParse(dr["Tamaño"].ToString(), out tamano);
                c.Value = decimal.Round(tamano, 2);
                dgr.Cells.Add(c);
                c = new DataGridViewTextBoxCell();
                c.Value = dr["Unidad Medida"].ToString();
                dgr.Cells.Add(c);
                decimal cantidad = 0;
                c = new DataGridViewTextBoxCell();
                c.ValueType = typeof(decimal);
                // An empty quantity, as button_agregar supplies, does not parse, so the cell
                // starts at 0.
                decimal.TryParse(dr["Cantidad"].ToString(), out cantidad);
                c.Value = cantidad;
                dgr.Cells.Add(c);
                c = new DataGridViewTextBoxCell();
                c.ValueType = typeof(decimal);
                // Availability stays empty until verificarDisponibilidad fills it.
                c.Value = DBNull.Value;
                dgr.Cells.Add(c);
                c = new DataGridViewTextBoxCell();
                c.Value = dr["Total Granel"].ToString();
                dgr.Cells.Add(c);

                bool prodInventariado = false;
                c = new DataGridViewCheckBoxCell();
                // The text "True", in any letter case, gives a checked box; empty or any other
                // text gives an unchecked one.
                bool.TryParse(dr["Producto Inventariado"].ToString(), out prodInventariado);
                c.Value = prodInventariado;
                dgr.Cells.Add(c);

                dataGridView_detalleEgreso.Rows.Add(dgr);
            }
        }

        /// <summary>
        /// Shape shared by setData, button_agregar and setProducto. No column is given a type, so
        /// every column holds strings, and numbers and flags pass through as text.
        /// </summary>
        internal DataTable getDTProductos()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Código Producto");
            dt.Columns.Add("Producto");
            dt.Columns.Add("Descripción");
            dt.Columns.Add("Tamaño");
            dt.Columns.Add("Unidad Medida");
            dt.Columns.Add("Cantidad");
            dt.Columns.Add("Total Granel");
            dt.Columns.Add("Disponible");
            dt.Columns.Add("Producto Inventariado");
            return dt;
        }

        /// <summary>
        /// Fills Disponible from the cached last inventory, colours rows red when stock is zero or
        /// below the quantity, sets the warning label, and marks which products appear in the
        /// inventory. A null selectedRow checks every row; a boxed int checks only that row index.
        /// </summary>
        private void verificarDisponibilidad(object selectedRow)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                Util.S_Convertir convertir = new Util.S_Convertir();
                // The grid is converted only to count its rows. With no rows, the message below is
                // shown and nothing else runs.
                DataTable dt_detalleEgreso = convertir.DataGridView_a_DataTable(dataGridView_detalleEgreso);

                if (dt_detalleEgreso.Rows.Count < 1) throw new Exception("No hay productos para validar.");

                Obj_Compras.Obj_Bodega bodega = new Obj_Compras.Obj_Bodega();
                bodega.Descripcion = comboBox_bodega.Text;
                // The last inventory for the warehouse is fetched once and reused. It is discarded
                // when the warehouse changes, the form is cleared or the inventory is recalculated.
                if (dt_disponibilidadProductos == null) dt_disponibilidadProductos = new BD_Inventario().getUltimoInventario(bodega, string.Empty);

                bool faltanProductos = false;
                // The warning is hidden before checking. In single-row mode the other rows keep
                // their colour, and a red one keeps the warning shown.
                label4.Visible = faltanProductos;

                //stock disponible
                //-------------------------------------------------
                if (selectedRow == null)
                {
                    // In full mode, each row is reset to 0 and then takes the Saldo of the first
                    // inventory row with the same product code and a non-empty Saldo. A product
                    // missing from the inventory therefore ends at 0 and is coloured red.
                    foreach (DataGridViewRow dgvr in dataGridView_detalleEgreso.Rows)
                    {
                        dgvr.Cells[DGVDisponible.Name].Value = 0;
                        if (dgvr.Cells[DGVCodProducto.Name].Value != null)
                        {
                            foreach (DataRow row in dt_disponibilidadProductos.Rows)
                            {
                                if (dgvr.Cells[DGVCodProducto.Name].Value.ToString() == row["Código Producto"].ToString())
                                {
                                    if (row["Saldo"].ToString() != string.Empty)
                                    {
                                        dgvr.Cells[DGVDisponible.Name].Value = row["Saldo"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Unboxes the row index passed in by CellEndEdit.
                    int row = (int)selectedRow;
                    // Single-row mode scans every inventory row and the last match wins. There is
                    // no reset and no empty check, so a product not in the inventory keeps its
                    // previous value, and an empty value fails to parse below and turns the row
                    // red.
                    foreach (DataRow dtRow in dt_disponibilidadProductos.Rows)
                    {
                        if (dataGridView_detalleEgreso.Rows[row].Cells[DGVCodProducto.Name].Value.ToString() == dtRow["Código Producto"].ToString()) dataGridView_detalleEgreso.Rows[row].Cells[DGVDisponible.Name].Value = dtRow["Saldo"].ToString();
                    }
                }
                //-------------------------------------------------

                //resalta productos sin stock
                //-------------------------------------------------
                if (selectedRow == null)
                {
                    for (int i = 0; i < dataGridView_detalleEgreso.Rows.Count; i++)
                    {
                        try
                        {
                            dataGridView_detalleEgreso.Rows[i].DefaultCellStyle.BackColor = Color.White;
                            // Zero or negative stock marks the row red, whatever the quantity.
                            if (decimal.Parse(dataGridView_detalleEgreso.Rows[i].Cells[DGVDisponible.Name].Value.ToString()) <= 0)
                            {
                                dataGridView_detalleEgreso.Rows[i].DefaultCellStyle.BackColor = Color.IndianRed;
                                faltanProductos = true;
                            }
                            // Stock below the requested quantity also marks the row red:
                            // Disponible 5 with Cantidad 8 is red, while 5 with 5 stays white.
                            if (decimal.Parse(dataGridView_detalleEgreso.Rows[i].Cells[DGVDisponible.Name].Value.ToString()) < decimal.Parse(dataGridView_detalleEgreso.Rows[i].Cells[DGVCantidad.Name].Value.ToString()))
                            {
                                dataGridView_detalleEgreso.Rows[i].DefaultCellStyle.BackColor = Color.IndianRed;
                                faltanProductos = true;
                            }
                        }
                        catch
                        {
                            // A row whose values do not parse, such as an empty Disponible, is
                            // treated as out of stock.
                            dataGridView_detalleEgreso.Rows[i].DefaultCellStyle.BackColor = Color.IndianRed;
                            faltanProductos = true;
                        }
                    }
                }
                else
                {
                    int row = (int)selectedRow;
                    try
                    {
                        dataGridView_detalleEgreso.Rows[row].DefaultCellStyle.BackColor = Color.White;
                        // Same three outcomes as the loop above, applied to the edited row only.
                        if (decimal.Parse(dataGridView_detalleEgreso.Rows[row].Cells[DGVDisponible.Name].Value.ToString()) <= 0)
                        {
                            dataGridView_detalleEgreso.Rows[row].DefaultCellStyle.BackColor = Color.IndianRed;
                            faltanProductos = true;
                        }
                        if (decimal.Parse(dataGridView_detalleEgreso.Rows[row].Cells[DGVDisponible.Name].Value.ToString()) < decimal.Parse(dataGridView_detalleEgreso.Rows[row].Cells[DGVCantidad.Name].Value.ToString()))
                        {
                            dataGridView_detalleEgreso.Rows[row].DefaultCellStyle.BackColor = Color.IndianRed;
                            faltanProductos = true;
                        }
                    }
                    catch
                    {
                        dataGridView_detalleEgreso.Rows[row].DefaultCellStyle.BackColor = Color.IndianRed;
                        faltanProductos = true;
                    }
                }
                label4.Visible = faltanProductos | dataGridView_detalleEgreso.Rows.Cast<DataGridViewRow>().Any(r => r.DefaultCellStyle.BackColor == Color.IndianRed);
                //-------------------------------------------------

                //marca productos inventariados
                //-------------------------------------------------
                foreach (DataGridViewRow dgvr in dataGridView_detalleEgreso.Rows)
                {
                    // Every row is re-marked from the inventory: checked when its code appears in
                    // any inventory row, whatever its Saldo, which overwrites the flag set when
                    // the product was added. A row with a null code throws here, outside the
                    // per-row try, and the generic message is shown.
                    dgvr.Cells[DGVProductoInventariado.Name].Value = false;
                    foreach (DataRow row in dt_disponibilidadProductos.Rows)
                        if (dgvr.Cells[DGVCodProducto.Name].Value.ToString() == row["Código Producto"].ToString()) dgvr.Cells[DGVProductoInventariado.Name].Value = true;
                }
                //-------------------------------------------------
            }
            catch (Util.S_Excepcion ex) { }
            catch (S_ComprasExcepcion ex) { }
            catch (Exception ex)
            {
                // This includes the "No hay productos para validar." text thrown by the empty
                // check above.
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
