using System.Windows.Forms;

namespace SIC
{
    public partial class G_AsistenteOrden : Form
    {
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            tableLayoutPanel4 = new TableLayoutPanel();
            label1 = new Label();
            textBox_buscarEmpresa = new TextBox();
            dataGridView_empresaDireccion = new DataGridView();
            tabControl1 = new TabControl();
            tabPage_empresa = new TabPage();
            tableLayoutPanel2 = new TableLayoutPanel();
            groupBox2 = new GroupBox();
            tabControl2 = new TabControl();
            tabPage_registrado = new TabPage();
            tableLayoutPanel5 = new TableLayoutPanel();
            tableLayoutPanel6 = new TableLayoutPanel();
            label2 = new Label();
            textBox_buscarProveedor = new TextBox();
            linkLabel_proveedorNoEncontrado = new LinkLabel();
            dataGridView_proveedor = new DataGridView();
            tabPage_NOregistrado = new TabPage();
            label40 = new Label();
            label41 = new Label();
            textBox_razonSocial = new TextBox();
            textBox_rutProveedor = new TextBox();
            tabPage_productos = new TabPage();
            splitContainer1 = new SplitContainer();
            groupBox4 = new GroupBox();
            tableLayoutPanel7 = new TableLayoutPanel();
            tableLayoutPanel16 = new TableLayoutPanel();
            label3 = new Label();
            linkLabel_productoNoEsta = new LinkLabel();
            textBox_buscarProducto = new TextBox();
            tableLayoutPanel30 = new TableLayoutPanel();
            checkBox_200Resultados = new CheckBox();
            checkBox_ocultarElaborado = new CheckBox();
            dataGridView_productos = new DataGridView();
            tableLayoutPanel17 = new TableLayoutPanel();
            tableLayoutPanel18 = new TableLayoutPanel();
            label7 = new Label();
            linkLabel_ofrece = new LinkLabel();
            textBox_marca = new TextBox();
            tableLayoutPanel19 = new TableLayoutPanel();
            label8 = new Label();
            textBox_unidadesEmbalaje = new TextBox();
            comboBox_embalaje = new ComboBox();
            label9 = new Label();
            tableLayoutPanel15 = new TableLayoutPanel();
            tableLayoutPanel8 = new TableLayoutPanel();
            linkLabel_precioGranel = new LinkLabel();
            groupBox5 = new GroupBox();
            tableLayoutPanel9 = new TableLayoutPanel();
            tableLayoutPanel10 = new TableLayoutPanel();
            tableLayoutPanel11 = new TableLayoutPanel();
            button_mostrarImpuesto = new Button();
            dataGridView_detalle_productos = new DataGridView();
            DGVCodMaterial = new DataGridViewTextBoxColumn();
            DGVCodDerivado = new DataGridViewTextBoxColumn();
            DGVCodProducto = new DataGridViewTextBoxColumn();
            DGVProducto = new DataGridViewTextBoxColumn();
            DGVDescripcion = new DataGridViewTextBoxColumn();
            DGVFormato = new DataGridViewTextBoxColumn();
            DGVTamano = new DataGridViewTextBoxColumn();
            DGVUnidadMedida = new DataGridViewTextBoxColumn();
            DGVCantidad = new DataGridViewTextBoxColumn();
            DGVPrecioUnitario = new DataGridViewTextBoxColumn();
            DGVTotalPrecio = new DataGridViewTextBoxColumn();
            DGVPrecioGranel = new DataGridViewTextBoxColumn();
            DGVDescuento = new DataGridViewCheckBoxColumn();
            DGVEmbalaje = new DataGridViewTextBoxColumn();
            DGVUnidadesEmbalaje = new DataGridViewTextBoxColumn();
            DGVImpuesto = new DataGridViewTextBoxColumn();
            DGVImpuestoValor = new DataGridViewTextBoxColumn();
            DGVCantidadGranel = new DataGridViewTextBoxColumn();
            label39 = new Label();
            tableLayoutPanel12 = new TableLayoutPanel();
            tableLayoutPanel13 = new TableLayoutPanel();
            label12 = new Label();
            label11 = new Label();
            label13 = new Label();
            label_total = new Label();
            label_subtotal = new Label();
            label_iva = new Label();
            label_iePorcentaje = new Label();
            label_ie = new Label();
            tableLayoutPanel14 = new TableLayoutPanel();
            richTextBox_observacion2 = new RichTextBox();
            label6 = new Label();
            label10 = new Label();
            richTextBox_observacion = new RichTextBox();
            tabPage_resumen = new TabPage();
            tableLayoutPanel20 = new TableLayoutPanel();
            tableLayoutPanel29 = new TableLayoutPanel();
            tableLayoutPanel28 = new TableLayoutPanel();
            tableLayoutPanel27 = new TableLayoutPanel();
            label_RTotal = new Label();
            label20 = new Label();
            label_RIVA = new Label();
            label21 = new Label();
            label_RIE = new Label();
            label22 = new Label();
            label_RNeto = new Label();
            label29 = new Label();
            richTextBox_RObservacion = new RichTextBox();
            groupBox6 = new GroupBox();
            tableLayoutPanel21 = new TableLayoutPanel();
            tableLayoutPanel23 = new TableLayoutPanel();
            label31 = new Label();
            label_RHorarioDespacho = new Label();
            label32 = new Label();
            label_RFaxDespacho = new Label();
            label33 = new Label();
            label_RTelefonoDespacho = new Label();
            label34 = new Label();
            label_RCiudadDespacho = new Label();
            label35 = new Label();
            label_RComunaDespacho = new Label();
            label36 = new Label();
            label_RDireccionDespacho = new Label();
            tableLayoutPanel22 = new TableLayoutPanel();
            label14 = new Label();
            label15 = new Label();
            label16 = new Label();
            label17 = new Label();
            label18 = new Label();
            label19 = new Label();
            label_RRutEmpresa = new Label();
            label_RTelefonoComprador = new Label();
            label_RGiro = new Label();
            label_RComprador = new Label();
            label_RDireccionEmpresa = new Label();
            label_RTelefonoEmpresa = new Label();
            label_razonSocial = new Label();
            label30 = new Label();
            groupBox7 = new GroupBox();
            tableLayoutPanel24 = new TableLayoutPanel();
            tableLayoutPanel25 = new TableLayoutPanel();
            label27 = new Label();
            label26 = new Label();
            label25 = new Label();
            label24 = new Label();
            label23 = new Label();
            label_RDireccionProveedor = new Label();
            label_RTelefonoProveedor = new Label();
            label_RRutProveedor = new Label();
            label_REmail = new Label();
            label_RContacto = new Label();
            label_proveedor = new Label();
            tableLayoutPanel26 = new TableLayoutPanel();
            dateTimePicker_fecha_entrega = new DateTimePicker();
            dateTimePicker_fecha_pago = new DateTimePicker();
            dateTimePicker_fecha_compra = new DateTimePicker();
            label28 = new Label();
            comboBox_fechaEntregaRetiro = new ComboBox();
            label37 = new Label();
            groupBox8 = new GroupBox();
            dataGridView_productosResumen = new DataGridView();
            dgvR_codProducto = new DataGridViewTextBoxColumn();
            dgvR_descripcionProducto = new DataGridViewTextBoxColumn();
            dgvR_tamano = new DataGridViewTextBoxColumn();
            dgvR_medida = new DataGridViewTextBoxColumn();
            DGVRCantidadGranel = new DataGridViewTextBoxColumn();
            DGVrUnidadesEmbalajes = new DataGridViewTextBoxColumn();
            dgvR_Embalajes = new DataGridViewTextBoxColumn();
            dgvR_cantidadProducto = new DataGridViewTextBoxColumn();
            dgvR_precioUnitario = new DataGridViewTextBoxColumn();
            dgvR_totalNeto = new DataGridViewTextBoxColumn();
            tableLayoutPanel1 = new TableLayoutPanel();
            button_siguiente1 = new Button();
            button_buscarEmpresa = new Button();
            button_buscarProveedor = new Button();
            button_buscarProductos = new Button();
            button_agregar = new Button();
            button_siguiente2 = new Button();
            button_atras1 = new Button();
            button_quitar = new Button();
            button_plantilla = new Button();
            button_valorizar = new Button();
            button_calculadora = new Button();
            button_verProducto = new Button();
            button_importar = new Button();
            button_guardar_autorizar_imprimir = new Button();
            button_atras2 = new Button();
            button_guardar_autorizar = new Button();
            button_guardar = new Button();
            groupBox1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_empresaDireccion).BeginInit();
            tabControl1.SuspendLayout();
            tabPage_empresa.SuspendLayout();

            tableLayoutPanel2.SuspendLayout();
            groupBox2.SuspendLayout();
            tabControl2.SuspendLayout();
            tabPage_registrado.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_proveedor).BeginInit();
            tabPage_NOregistrado.SuspendLayout();
            tabPage_productos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBox4.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel16.SuspendLayout();
            tableLayoutPanel30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_productos).BeginInit();
            tableLayoutPanel17.SuspendLayout();
            tableLayoutPanel18.SuspendLayout();
            tableLayoutPanel19.SuspendLayout();
            tableLayoutPanel15.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            groupBox5.SuspendLayout();
            tableLayoutPanel9.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_detalle_productos).BeginInit();
            tableLayoutPanel12.SuspendLayout();
            tableLayoutPanel13.SuspendLayout();
            tableLayoutPanel14.SuspendLayout();
            tabPage_resumen.SuspendLayout();
            tableLayoutPanel20.SuspendLayout();
            tableLayoutPanel29.SuspendLayout();
            tableLayoutPanel28.SuspendLayout();
            tableLayoutPanel27.SuspendLayout();
            groupBox6.SuspendLayout();
            tableLayoutPanel21.SuspendLayout();
            tableLayoutPanel23.SuspendLayout();
            tableLayoutPanel22.SuspendLayout();
            groupBox7.SuspendLayout();
            tableLayoutPanel24.SuspendLayout();
            tableLayoutPanel25.SuspendLayout();
            tableLayoutPanel26.SuspendLayout();
            groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_productosResumen).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanel3);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(838, 209);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "1. Seleccione la Empresa que compra y la Dirección de Despacho";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(tableLayoutPanel4, 0, 0);
            tableLayoutPanel3.Controls.Add(dataGridView_empresaDireccion, 0, 1);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(832, 190);
            tableLayoutPanel3.TabIndex = 3;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 3;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 178F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 252F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(label1, 0, 0);
            tableLayoutPanel4.Controls.Add(textBox_buscarEmpresa, 1, 0);
            tableLayoutPanel4.Controls.Add(button_buscarEmpresa, 2, 0);
            tableLayoutPanel4.Dock = DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel4.Margin = new Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new System.Drawing.Size(832, 30);
            tableLayoutPanel4.TabIndex = 4;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(165, 13);
            label1.TabIndex = 1;
            label1.Text = "Nombre de Empresa que compra:";
            // 
            // textBox_buscarEmpresa
            // 
            textBox_buscarEmpresa.Anchor = AnchorStyles.Left;
            textBox_buscarEmpresa.Location = new System.Drawing.Point(181, 5);
            textBox_buscarEmpresa.Name = "textBox_buscarEmpresa";
            textBox_buscarEmpresa.Size = new System.Drawing.Size(240, 20);
            textBox_buscarEmpresa.TabIndex = 0;
            textBox_buscarEmpresa.Enter += textBox_buscaEmpresa_Enter;
            textBox_buscarEmpresa.Leave += textBox_buscaEmpresa_Leave;
            // 
            // dataGridView_empresaDireccion
            // 
            dataGridView_empresaDireccion.AllowUserToAddRows = false;
            dataGridView_empresaDireccion.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView_empresaDireccion.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_empresaDireccion.Dock = DockStyle.Fill;
            dataGridView_empresaDireccion.Location = new System.Drawing.Point(3, 33);
            dataGridView_empresaDireccion.MultiSelect = false;
            dataGridView_empresaDireccion.Name = "dataGridView_empresaDireccion";
            dataGridView_empresaDireccion.ReadOnly = true;
            dataGridView_empresaDireccion.RowHeadersWidth = 15;
            dataGridView_empresaDireccion.ShowCellToolTips = false;
            dataGridView_empresaDireccion.Size = new System.Drawing.Size(826, 154);
            dataGridView_empresaDireccion.StandardTab = true;
            dataGridView_empresaDireccion.TabIndex = 2;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage_empresa);
            tabControl1.Controls.Add(tabPage_productos);
            tabControl1.Controls.Add(tabPage_resumen);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(3, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(858, 679);
            tabControl1.TabIndex = 0;
            tabControl1.Selecting += tabControl1_Selecting;
            // 
            // tabPage_empresa
            // 
            tabPage_empresa.Controls.Add(tableLayoutPanel2);
            tabPage_empresa.Location = new System.Drawing.Point(4, 22);
            tabPage_empresa.Name = "tabPage_empresa";
            tabPage_empresa.Padding = new Padding(3);
            tabPage_empresa.Size = new System.Drawing.Size(850, 653);
            tabPage_empresa.TabIndex = 0;
            tabPage_empresa.Text = "Paso 1 -  Empresa y Proveedor";
            tabPage_empresa.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(button_siguiente1, 0, 2);
            tableLayoutPanel2.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel2.Controls.Add(groupBox2, 0, 1);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 65F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel2.Size = new System.Drawing.Size(844, 647);
            tableLayoutPanel2.TabIndex = 4;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tabControl2);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(3, 218);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(838, 395);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "2. Seleccione Proveedor";
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPage_registrado);
            tabControl2.Controls.Add(tabPage_NOregistrado);
            tabControl2.Dock = DockStyle.Fill;
            tabControl2.Location = new System.Drawing.Point(3, 16);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new System.Drawing.Size(832, 376);
            tabControl2.TabIndex = 4;
            // 
            // tabPage_registrado
            // 
            tabPage_registrado.Controls.Add(tableLayoutPanel5);
            tabPage_registrado.Location = new System.Drawing.Point(4, 22);
            tabPage_registrado.Name = "tabPage_registrado";
            tabPage_registrado.Padding = new Padding(3);
            tabPage_registrado.Size = new System.Drawing.Size(824, 350);
            tabPage_registrado.TabIndex = 0;
            tabPage_registrado.Text = "Proveedor Registrado";
            tabPage_registrado.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.ColumnCount = 1;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Controls.Add(tableLayoutPanel6, 0, 0);
            tableLayoutPanel5.Controls.Add(dataGridView_proveedor, 0, 1);
            tableLayoutPanel5.Dock = DockStyle.Fill;
            tableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 2;
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Size = new System.Drawing.Size(818, 344);
            tableLayoutPanel5.TabIndex = 5;
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.ColumnCount = 4;
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 122F));
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 248F));
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 83F));
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel6.Controls.Add(label2, 0, 0);
            tableLayoutPanel6.Controls.Add(textBox_buscarProveedor, 1, 0);
            tableLayoutPanel6.Controls.Add(linkLabel_proveedorNoEncontrado, 3, 0);
            tableLayoutPanel6.Controls.Add(button_buscarProveedor, 2, 0);
            tableLayoutPanel6.Dock = DockStyle.Fill;
            tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel6.Margin = new Padding(0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 1;
            tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel6.Size = new System.Drawing.Size(818, 30);
            tableLayoutPanel6.TabIndex = 6;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 8);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(116, 13);
            label2.TabIndex = 2;
            label2.Text = "Nombre del Proveedor:";
            // 
            // textBox_buscarProveedor
            // 
            textBox_buscarProveedor.Anchor = AnchorStyles.Left;
            textBox_buscarProveedor.Location = new System.Drawing.Point(125, 5);
            textBox_buscarProveedor.Name = "textBox_buscarProveedor";
            textBox_buscarProveedor.Size = new System.Drawing.Size(240, 20);
            textBox_buscarProveedor.TabIndex = 0;
            textBox_buscarProveedor.Enter += textBox_buscarProveedor_Enter;
            textBox_buscarProveedor.Leave += textBox_buscarProveedor_Leave;
            // 
            // linkLabel_proveedorNoEncontrado
            // 
            linkLabel_proveedorNoEncontrado.Anchor = AnchorStyles.Left;
            linkLabel_proveedorNoEncontrado.AutoSize = true;
            linkLabel_proveedorNoEncontrado.Location = new System.Drawing.Point(456, 8);
            linkLabel_proveedorNoEncontrado.Name = "linkLabel_proveedorNoEncontrado";
            linkLabel_proveedorNoEncontrado.Size = new System.Drawing.Size(145, 13);
            linkLabel_proveedorNoEncontrado.TabIndex = 4;
            linkLabel_proveedorNoEncontrado.TabStop = true;
            linkLabel_proveedorNoEncontrado.Text = "No encuentro a mi proveedor";
            linkLabel_proveedorNoEncontrado.LinkClicked += linkLabel_proveedorNoEncontrado_LinkClicked;
            // 
            // dataGridView_proveedor
            // 
            dataGridView_proveedor.AllowUserToAddRows = false;
            dataGridView_proveedor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView_proveedor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_proveedor.Dock = DockStyle.Fill;
            dataGridView_proveedor.Location = new System.Drawing.Point(3, 33);
            dataGridView_proveedor.MultiSelect = false;
            dataGridView_proveedor.Name = "dataGridView_proveedor";
            dataGridView_proveedor.ReadOnly = true;
            dataGridView_proveedor.RowHeadersWidth = 15;
            dataGridView_proveedor.ShowCellToolTips = false;
            dataGridView_proveedor.Size = new System.Drawing.Size(812, 308);
            dataGridView_proveedor.StandardTab = true;
            dataGridView_proveedor.TabIndex = 2;
            // 
            // tabPage_NOregistrado
            // 
            tabPage_NOregistrado.Controls.Add(label40);
            tabPage_NOregistrado.Controls.Add(label41);
            tabPage_NOregistrado.Controls.Add(textBox_razonSocial);
            tabPage_NOregistrado.Controls.Add(textBox_rutProveedor);
            tabPage_NOregistrado.Location = new System.Drawing.Point(4, 22);
            tabPage_NOregistrado.Name = "tabPage_NOregistrado";
            tabPage_NOregistrado.Padding = new Padding(3);
            tabPage_NOregistrado.Size = new System.Drawing.Size(824, 350);
            tabPage_NOregistrado.TabIndex = 1;
            tabPage_NOregistrado.Text = "Proveedor NO Registrado";
            tabPage_NOregistrado.UseVisualStyleBackColor = true;
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.ImeMode = ImeMode.NoControl;
            label40.Location = new System.Drawing.Point(14, 35);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(73, 13);
            label40.TabIndex = 7;
            label40.Text = "Razón Social:";
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.ImeMode = ImeMode.NoControl;
            label41.Location = new System.Drawing.Point(14, 9);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(79, 13);
            label41.TabIndex = 6;
            label41.Text = "Rut Proveedor:";
            // 
            // textBox_razonSocial
            // 
            textBox_razonSocial.Location = new System.Drawing.Point(116, 32);
            textBox_razonSocial.Name = "textBox_razonSocial";
            textBox_razonSocial.Size = new System.Drawing.Size(170, 20);
            textBox_razonSocial.TabIndex = 5;
            // 
            // textBox_rutProveedor
            // 
            textBox_rutProveedor.Location = new System.Drawing.Point(116, 6);
            textBox_rutProveedor.Name = "textBox_rutProveedor";
            textBox_rutProveedor.Size = new System.Drawing.Size(100, 20);
            textBox_rutProveedor.TabIndex = 4;
            textBox_rutProveedor.Leave += textBox_rutProveedor_Leave;
            // 
            // tabPage_productos
            // 
            tabPage_productos.Controls.Add(splitContainer1);
            tabPage_productos.Location = new System.Drawing.Point(4, 22);
            tabPage_productos.Name = "tabPage_productos";
            tabPage_productos.Padding = new Padding(3);
            tabPage_productos.Size = new System.Drawing.Size(850, 653);
            tabPage_productos.TabIndex = 2;
            tabPage_productos.Text = "Paso 2 - Productos y Precios";
            tabPage_productos.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(3, 3);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(groupBox4);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(tableLayoutPanel15);
            splitContainer1.Size = new System.Drawing.Size(844, 647);
            splitContainer1.SplitterDistance = 275;
            splitContainer1.TabIndex = 3;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(tableLayoutPanel7);
            groupBox4.Dock = DockStyle.Fill;
            groupBox4.Location = new System.Drawing.Point(0, 0);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(840, 271);
            groupBox4.TabIndex = 0;
            groupBox4.TabStop = false;
            groupBox4.Text = "4. Productos";
            // 
            // tableLayoutPanel7
            // 
            tableLayoutPanel7.ColumnCount = 1;
            tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel7.Controls.Add(tableLayoutPanel16, 0, 0);
            tableLayoutPanel7.Controls.Add(dataGridView_productos, 0, 1);
            tableLayoutPanel7.Controls.Add(tableLayoutPanel17, 0, 2);
            tableLayoutPanel7.Dock = DockStyle.Fill;
            tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel7.Margin = new Padding(0);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 3;
            tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanel7.Size = new System.Drawing.Size(834, 252);
            tableLayoutPanel7.TabIndex = 1;
            // 
            // tableLayoutPanel16
            // 
            tableLayoutPanel16.ColumnCount = 5;
            tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230F));
            tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel16.Controls.Add(label3, 0, 0);
            tableLayoutPanel16.Controls.Add(linkLabel_productoNoEsta, 4, 0);
            tableLayoutPanel16.Controls.Add(textBox_buscarProducto, 1, 0);
            tableLayoutPanel16.Controls.Add(button_buscarProductos, 2, 0);
            tableLayoutPanel16.Controls.Add(tableLayoutPanel30, 3, 0);
            tableLayoutPanel16.Dock = DockStyle.Fill;
            tableLayoutPanel16.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel16.Margin = new Padding(0);
            tableLayoutPanel16.Name = "tableLayoutPanel16";
            tableLayoutPanel16.RowCount = 1;
            tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel16.Size = new System.Drawing.Size(834, 30);
            tableLayoutPanel16.TabIndex = 0;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Left;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(3, 8);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(89, 13);
            label3.TabIndex = 1;
            label3.Text = "Buscar Producto:";
            // 
            // linkLabel_productoNoEsta
            // 
            linkLabel_productoNoEsta.Anchor = AnchorStyles.Right;
            linkLabel_productoNoEsta.AutoSize = true;
            linkLabel_productoNoEsta.Location = new System.Drawing.Point(701, 8);
            linkLabel_productoNoEsta.Name = "linkLabel_productoNoEsta";
            linkLabel_productoNoEsta.Size = new System.Drawing.Size(130, 13);
            linkLabel_productoNoEsta.TabIndex = 2;
            linkLabel_productoNoEsta.TabStop = true;
            linkLabel_productoNoEsta.Text = "No encuentro mi producto";
            linkLabel_productoNoEsta.LinkClicked += linkLabel_productoNoEsta_LinkClicked;
            // 
            // textBox_buscarProducto
            // 
            textBox_buscarProducto.Anchor = AnchorStyles.Left;
            textBox_buscarProducto.Location = new System.Drawing.Point(103, 5);
            textBox_buscarProducto.Name = "textBox_buscarProducto";
            textBox_buscarProducto.Size = new System.Drawing.Size(240, 20);
            textBox_buscarProducto.TabIndex = 0;
            textBox_buscarProducto.TextChanged += textBox_buscarProducto_TextChanged;
            textBox_buscarProducto.Enter += textBox_buscarProducto_Enter;
            textBox_buscarProducto.Leave += textBox_buscarProducto_Leave;
            // 
            // tableLayoutPanel30
            // 
            tableLayoutPanel30.ColumnCount = 1;
            tableLayoutPanel30.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel30.Controls.Add(checkBox_200Resultados, 0, 0);
            tableLayoutPanel30.Controls.Add(checkBox_ocultarElaborado, 0, 1);
            tableLayoutPanel30.Dock = DockStyle.Fill;
            tableLayoutPanel30.Location = new System.Drawing.Point(430, 0);
            tableLayoutPanel30.Margin = new Padding(0);
            tableLayoutPanel30.Name = "tableLayoutPanel30";
            tableLayoutPanel30.RowCount = 2;
            tableLayoutPanel30.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel30.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel30.Size = new System.Drawing.Size(230, 30);
            tableLayoutPanel30.TabIndex = 3;
            // 
            // checkBox_200Resultados
            // 
            checkBox_200Resultados.Anchor = AnchorStyles.Left;
            checkBox_200Resultados.AutoSize = true;
            checkBox_200Resultados.Checked = true;
            checkBox_200Resultados.CheckState = CheckState.Checked;
            checkBox_200Resultados.Location = new System.Drawing.Point(0, 0);
            checkBox_200Resultados.Margin = new Padding(0);
            checkBox_200Resultados.Name = "checkBox_200Resultados";
            checkBox_200Resultados.Size = new System.Drawing.Size(213, 15);
            checkBox_200Resultados.TabIndex = 71;
            checkBox_200Resultados.Text = "Mostrar sólo los primeros 200 resultados";
            checkBox_200Resultados.UseVisualStyleBackColor = true;
            // 
            // checkBox_ocultarElaborado
            // 
            checkBox_ocultarElaborado.AutoSize = true;
            checkBox_ocultarElaborado.Checked = true;
            checkBox_ocultarElaborado.CheckState = CheckState.Checked;
            checkBox_ocultarElaborado.Location = new System.Drawing.Point(0, 15);
            checkBox_ocultarElaborado.Margin = new Padding(0);
            checkBox_ocultarElaborado.Name = "checkBox_ocultarElaborado";
            checkBox_ocultarElaborado.Size = new System.Drawing.Size(186, 15);
            checkBox_ocultarElaborado.TabIndex = 72;
            checkBox_ocultarElaborado.Text = "Ocultar productos ELABORADOS";
            checkBox_ocultarElaborado.UseVisualStyleBackColor = true;
            // 
            // dataGridView_productos
            // 
            dataGridView_productos.AllowUserToAddRows = false;
            dataGridView_productos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView_productos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_productos.Dock = DockStyle.Fill;
            dataGridView_productos.Location = new System.Drawing.Point(3, 33);
            dataGridView_productos.MultiSelect = false;
            dataGridView_productos.Name = "dataGridView_productos";
            dataGridView_productos.ReadOnly = true;
            dataGridView_productos.RowHeadersWidth = 15;
            dataGridView_productos.ShowCellToolTips = false;
            dataGridView_productos.Size = new System.Drawing.Size(828, 156);
            dataGridView_productos.StandardTab = true;
            dataGridView_productos.TabIndex = 3;
            dataGridView_productos.Click += dataGridView_productos_Click;
            // 
            // tableLayoutPanel17
            // 
            tableLayoutPanel17.ColumnCount = 1;
            tableLayoutPanel17.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel17.Controls.Add(tableLayoutPanel18, 0, 0);
            tableLayoutPanel17.Controls.Add(tableLayoutPanel19, 0, 1);
            tableLayoutPanel17.Dock = DockStyle.Fill;
            tableLayoutPanel17.Location = new System.Drawing.Point(0, 192);
            tableLayoutPanel17.Margin = new Padding(0);
            tableLayoutPanel17.Name = "tableLayoutPanel17";
            tableLayoutPanel17.RowCount = 2;
            tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel17.Size = new System.Drawing.Size(834, 60);
            tableLayoutPanel17.TabIndex = 4;
            // 
            // tableLayoutPanel18
            // 
            tableLayoutPanel18.ColumnCount = 3;
            tableLayoutPanel18.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 129F));
            tableLayoutPanel18.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 347F));
            tableLayoutPanel18.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel18.Controls.Add(label7, 0, 0);
            tableLayoutPanel18.Controls.Add(linkLabel_ofrece, 2, 0);
            tableLayoutPanel18.Controls.Add(textBox_marca, 1, 0);
            tableLayoutPanel18.Dock = DockStyle.Fill;
            tableLayoutPanel18.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel18.Margin = new Padding(0);
            tableLayoutPanel18.Name = "tableLayoutPanel18";
            tableLayoutPanel18.RowCount = 1;
            tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel18.Size = new System.Drawing.Size(834, 30);
            tableLayoutPanel18.TabIndex = 0;
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Left;
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(3, 8);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(118, 13);
            label7.TabIndex = 21;
            label7.Text = "Descripción y/o Marca:";
            // 
            // linkLabel_ofrece
            // 
            linkLabel_ofrece.Anchor = AnchorStyles.Right;
            linkLabel_ofrece.AutoSize = true;
            linkLabel_ofrece.Location = new System.Drawing.Point(569, 8);
            linkLabel_ofrece.Name = "linkLabel_ofrece";
            linkLabel_ofrece.Size = new System.Drawing.Size(262, 13);
            linkLabel_ofrece.TabIndex = 8;
            linkLabel_ofrece.TabStop = true;
            linkLabel_ofrece.Text = "Administrar los productos ofercidos por este proveedor";
            linkLabel_ofrece.LinkClicked += linkLabel_ofrece_LinkClicked;
            // 
            // textBox_marca
            // 
            textBox_marca.Anchor = AnchorStyles.Left;
            textBox_marca.Enabled = false;
            textBox_marca.Location = new System.Drawing.Point(132, 5);
            textBox_marca.Name = "textBox_marca";
            textBox_marca.Size = new System.Drawing.Size(341, 20);
            textBox_marca.TabIndex = 4;
            // 
            // tableLayoutPanel19
            // 
            tableLayoutPanel19.ColumnCount = 5;
            tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 116F));
            tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel19.Controls.Add(label8, 0, 0);
            tableLayoutPanel19.Controls.Add(button_agregar, 4, 0);
            tableLayoutPanel19.Controls.Add(textBox_unidadesEmbalaje, 3, 0);
            tableLayoutPanel19.Controls.Add(comboBox_embalaje, 1, 0);
            tableLayoutPanel19.Controls.Add(label9, 2, 0);
            tableLayoutPanel19.Dock = DockStyle.Fill;
            tableLayoutPanel19.Location = new System.Drawing.Point(0, 30);
            tableLayoutPanel19.Margin = new Padding(0);
            tableLayoutPanel19.Name = "tableLayoutPanel19";
            tableLayoutPanel19.RowCount = 1;
            tableLayoutPanel19.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel19.Size = new System.Drawing.Size(834, 30);
            tableLayoutPanel19.TabIndex = 1;
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Left;
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(3, 8);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(53, 13);
            label8.TabIndex = 25;
            label8.Text = "Embalaje:";
            // 
            // textBox_unidadesEmbalaje
            // 
            textBox_unidadesEmbalaje.Anchor = AnchorStyles.Left;
            textBox_unidadesEmbalaje.Location = new System.Drawing.Point(329, 5);
            textBox_unidadesEmbalaje.Name = "textBox_unidadesEmbalaje";
            textBox_unidadesEmbalaje.Size = new System.Drawing.Size(100, 20);
            textBox_unidadesEmbalaje.TabIndex = 6;
            // 
            // comboBox_embalaje
            // 
            comboBox_embalaje.Anchor = AnchorStyles.Left;
            comboBox_embalaje.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_embalaje.FormattingEnabled = true;
            comboBox_embalaje.Location = new System.Drawing.Point(83, 4);
            comboBox_embalaje.Name = "comboBox_embalaje";
            comboBox_embalaje.Size = new System.Drawing.Size(121, 21);
            comboBox_embalaje.TabIndex = 5;
            comboBox_embalaje.SelectedIndexChanged += comboBox_embalaje_SelectedIndexChanged;
            // 
            // label9
            // 
            label9.Anchor = AnchorStyles.Left;
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(213, 8);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(109, 13);
            label9.TabIndex = 24;
            label9.Text = "Unidades x Embalaje:";
            // 
            // tableLayoutPanel15
            // 
            tableLayoutPanel15.ColumnCount = 1;
            tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel15.Controls.Add(tableLayoutPanel8, 0, 1);
            tableLayoutPanel15.Controls.Add(groupBox5, 0, 0);
            tableLayoutPanel15.Dock = DockStyle.Fill;
            tableLayoutPanel15.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel15.Name = "tableLayoutPanel15";
            tableLayoutPanel15.RowCount = 2;
            tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel15.Size = new System.Drawing.Size(840, 364);
            tableLayoutPanel15.TabIndex = 0;
            // 
            // tableLayoutPanel8
            // 
            tableLayoutPanel8.ColumnCount = 5;
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 87F));
            tableLayoutPanel8.Controls.Add(linkLabel_precioGranel, 0, 0);
            tableLayoutPanel8.Controls.Add(button_siguiente2, 4, 0);
            tableLayoutPanel8.Controls.Add(button_atras1, 3, 0);
            tableLayoutPanel8.Dock = DockStyle.Fill;
            tableLayoutPanel8.Location = new System.Drawing.Point(0, 334);
            tableLayoutPanel8.Margin = new Padding(0);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            tableLayoutPanel8.RowCount = 1;
            tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel8.Size = new System.Drawing.Size(840, 30);
            tableLayoutPanel8.TabIndex = 2;
            // 
            // linkLabel_precioGranel
            // 
            linkLabel_precioGranel.Anchor = AnchorStyles.Left;
            linkLabel_precioGranel.AutoSize = true;
            linkLabel_precioGranel.Location = new System.Drawing.Point(3, 8);
            linkLabel_precioGranel.Name = "linkLabel_precioGranel";
            linkLabel_precioGranel.Size = new System.Drawing.Size(75, 13);
            linkLabel_precioGranel.TabIndex = 21;
            linkLabel_precioGranel.TabStop = true;
            linkLabel_precioGranel.Text = "*Precio Granel";
            linkLabel_precioGranel.LinkClicked += linkLabel_precioGranel_LinkClicked;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(tableLayoutPanel9);
            groupBox5.Dock = DockStyle.Fill;
            groupBox5.Location = new System.Drawing.Point(3, 3);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(834, 328);
            groupBox5.TabIndex = 1;
            groupBox5.TabStop = false;
            groupBox5.Text = "5. Carro de Productos";
            // 
            // tableLayoutPanel9
            // 
            tableLayoutPanel9.ColumnCount = 1;
            tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel9.Controls.Add(tableLayoutPanel10, 0, 1);
            tableLayoutPanel9.Controls.Add(label39, 0, 0);
            tableLayoutPanel9.Controls.Add(tableLayoutPanel12, 0, 2);
            tableLayoutPanel9.Dock = DockStyle.Fill;
            tableLayoutPanel9.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel9.Margin = new Padding(0);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.RowCount = 3;
            tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 75F));
            tableLayoutPanel9.Size = new System.Drawing.Size(828, 309);
            tableLayoutPanel9.TabIndex = 21;
            // 
            // tableLayoutPanel10
            // 
            tableLayoutPanel10.ColumnCount = 2;
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            tableLayoutPanel10.Controls.Add(tableLayoutPanel11, 1, 0);
            tableLayoutPanel10.Controls.Add(dataGridView_detalle_productos, 0, 0);
            tableLayoutPanel10.Dock = DockStyle.Fill;
            tableLayoutPanel10.Location = new System.Drawing.Point(0, 20);
            tableLayoutPanel10.Margin = new Padding(0);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.RowCount = 1;
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel10.Size = new System.Drawing.Size(828, 214);
            tableLayoutPanel10.TabIndex = 0;
            // 
            // tableLayoutPanel11
            // 
            tableLayoutPanel11.ColumnCount = 1;
            tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel11.Controls.Add(button_quitar, 0, 0);
            tableLayoutPanel11.Controls.Add(button_plantilla, 0, 1);
            tableLayoutPanel11.Controls.Add(button_valorizar, 0, 6);
            tableLayoutPanel11.Controls.Add(button_calculadora, 0, 5);
            tableLayoutPanel11.Controls.Add(button_mostrarImpuesto, 0, 4);
            tableLayoutPanel11.Controls.Add(button_verProducto, 0, 2);
            tableLayoutPanel11.Controls.Add(button_importar, 0, 3);
            tableLayoutPanel11.Dock = DockStyle.Fill;
            tableLayoutPanel11.Location = new System.Drawing.Point(743, 0);
            tableLayoutPanel11.Margin = new Padding(0);
            tableLayoutPanel11.Name = "tableLayoutPanel11";
            tableLayoutPanel11.RowCount = 7;
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            tableLayoutPanel11.Size = new System.Drawing.Size(85, 214);
            tableLayoutPanel11.TabIndex = 0;
            // 
            // button_mostrarImpuesto
            // 
            button_mostrarImpuesto.Anchor = AnchorStyles.None;
            button_mostrarImpuesto.Location = new System.Drawing.Point(5, 123);
            button_mostrarImpuesto.Name = "button_mostrarImpuesto";
            button_mostrarImpuesto.Size = new System.Drawing.Size(75, 23);
            button_mostrarImpuesto.TabIndex = 17;
            button_mostrarImpuesto.Text = "Ver Column";
            button_mostrarImpuesto.UseVisualStyleBackColor = true;
            button_mostrarImpuesto.Click += button_mostrarImpuesto_Click;
            // 
            // dataGridView_detalle_productos
            // 
            dataGridView_detalle_productos.AllowUserToAddRows = false;
            dataGridView_detalle_productos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView_detalle_productos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_detalle_productos.Columns.AddRange(new DataGridViewColumn[] { DGVCodMaterial, DGVCodDerivado, DGVCodProducto, DGVProducto, DGVDescripcion, DGVFormato, DGVTamano, DGVUnidadMedida, DGVCantidad, DGVPrecioUnitario, DGVTotalPrecio, DGVPrecioGranel, DGVDescuento, DGVEmbalaje, DGVUnidadesEmbalaje, DGVImpuesto, DGVImpuestoValor, DGVCantidadGranel });
            dataGridView_detalle_productos.Dock = DockStyle.Fill;
            dataGridView_detalle_productos.Location = new System.Drawing.Point(3, 3);
            dataGridView_detalle_productos.MultiSelect = false;
            dataGridView_detalle_productos.Name = "dataGridView_detalle_productos";
            dataGridView_detalle_productos.RowHeadersWidth = 15;
            dataGridView_detalle_productos.ShowCellToolTips = false;
            dataGridView_detalle_productos.Size = new System.Drawing.Size(737, 208);
            dataGridView_detalle_productos.TabIndex = 0;
            dataGridView_detalle_productos.CellEndEdit += dataGridView_detalle_productos_CellEndEdit;
            dataGridView_detalle_productos.RowsAdded += dataGridView_detalle_productos_RowsAdded;
            // 
            // DGVCodMaterial
            // 
            DGVCodMaterial.HeaderText = "Código Material";
            DGVCodMaterial.Name = "DGVCodMaterial";
            DGVCodMaterial.ReadOnly = true;
            DGVCodMaterial.Visible = false;
            // 
            // DGVCodDerivado
            // 
            DGVCodDerivado.HeaderText = "Código Derivado";
            DGVCodDerivado.Name = "DGVCodDerivado";
            DGVCodDerivado.ReadOnly = true;
            DGVCodDerivado.Visible = false;
            // 
            // DGVCodProducto
            // 
            DGVCodProducto.FillWeight = 61.94785F;
            DGVCodProducto.HeaderText = "Código Producto";
            DGVCodProducto.Name = "DGVCodProducto";
            DGVCodProducto.ReadOnly = true;
            DGVCodProducto.Visible = false;
            // 
            // DGVProducto
            // 
            DGVProducto.FillWeight = 163.1141F;
            DGVProducto.HeaderText = "Producto";
            DGVProducto.Name = "DGVProducto";
            DGVProducto.ReadOnly = true;
            // 
            // DGVDescripcion
            // 
            DGVDescripcion.FillWeight = 96.14085F;
            DGVDescripcion.HeaderText = "Descripción o Marca";
            DGVDescripcion.Name = "DGVDescripcion";
            DGVDescripcion.ReadOnly = true;
            // 
            // DGVFormato
            // 
            DGVFormato.FillWeight = 70.81669F;
            DGVFormato.HeaderText = "Formato";
            DGVFormato.Name = "DGVFormato";
            DGVFormato.ReadOnly = true;
            // 
            // DGVTamano
            // 
            DGVTamano.FillWeight = 43.20326F;
            DGVTamano.HeaderText = "Tamaño (Formato)";
            DGVTamano.Name = "DGVTamano";
            DGVTamano.ReadOnly = true;
            DGVTamano.Visible = false;
            // 
            // DGVUnidadMedida
            // 
            DGVUnidadMedida.FillWeight = 38.88293F;
            DGVUnidadMedida.HeaderText = "Unidad Medida";
            DGVUnidadMedida.Name = "DGVUnidadMedida";
            DGVUnidadMedida.ReadOnly = true;
            DGVUnidadMedida.Visible = false;
            // 
            // DGVCantidad
            // 
            DGVCantidad.FillWeight = 72.38705F;
            DGVCantidad.HeaderText = "Cantidad Producto";
            DGVCantidad.Name = "DGVCantidad";
            // 
            // DGVPrecioUnitario
            // 
            DataGridViewCellStyle cellStyle1 = new DataGridViewCellStyle();
            cellStyle1.Format = "N2";
            cellStyle1.NullValue = null;
            DGVPrecioUnitario.DefaultCellStyle = cellStyle1;
            DGVPrecioUnitario.FillWeight = 96.14085F;
            DGVPrecioUnitario.HeaderText = "Precio Unitario Formato";
            DGVPrecioUnitario.Name = "DGVPrecioUnitario";
            // 
            // DGVTotalPrecio
            // 
            DataGridViewCellStyle cellStyle2 = new DataGridViewCellStyle();
            cellStyle2.Format = "N0";
            cellStyle2.NullValue = null;
            DGVTotalPrecio.DefaultCellStyle = cellStyle2;
            DGVTotalPrecio.FillWeight = 96.14085F;
            DGVTotalPrecio.HeaderText = "Total Precio Producto";
            DGVTotalPrecio.Name = "DGVTotalPrecio";
            DGVTotalPrecio.ReadOnly = true;
            // 
            // DGVPrecioGranel
            // 
            DataGridViewCellStyle cellStyle3 = new DataGridViewCellStyle();
            cellStyle3.Format = "N2";
            cellStyle3.NullValue = null;
            DGVPrecioGranel.DefaultCellStyle = cellStyle3;
            DGVPrecioGranel.FillWeight = 67.61584F;
            DGVPrecioGranel.HeaderText = "Precio Granel*";
            DGVPrecioGranel.Name = "DGVPrecioGranel";
            // 
            // DGVDescuento
            // 
            DGVDescuento.HeaderText = "Descuento";
            DGVDescuento.Name = "DGVDescuento";
            DGVDescuento.Visible = false;
            // 
            // DGVEmbalaje
            // 
            DGVEmbalaje.HeaderText = "Embalaje";
            DGVEmbalaje.Name = "DGVEmbalaje";
            DGVEmbalaje.Visible = false;
            // 
            // DGVUnidadesEmbalaje
            // 
            DGVUnidadesEmbalaje.HeaderText = "Unidades Embalaje";
            DGVUnidadesEmbalaje.Name = "DGVUnidadesEmbalaje";
            DGVUnidadesEmbalaje.ReadOnly = true;
            DGVUnidadesEmbalaje.Visible = false;
            // 
            // DGVImpuesto
            // 
            DGVImpuesto.HeaderText = "Impuesto";
            DGVImpuesto.Name = "DGVImpuesto";
            DGVImpuesto.ReadOnly = true;
            DGVImpuesto.Visible = false;
            // 
            // DGVImpuestoValor
            // 
            DGVImpuestoValor.HeaderText = "Impuesto Valor";
            DGVImpuestoValor.Name = "DGVImpuestoValor";
            DGVImpuestoValor.ReadOnly = true;
            DGVImpuestoValor.Visible = false;
            // 
            // DGVCantidadGranel
            // 
            DGVCantidadGranel.FillWeight = 62.55587F;
            DGVCantidadGranel.HeaderText = "Total Kg, Lt o Un";
            DGVCantidadGranel.Name = "DGVCantidadGranel";
            DGVCantidadGranel.ReadOnly = true;
            // 
            // label39
            // 
            label39.Anchor = AnchorStyles.Left;
            label39.AutoSize = true;
            label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            label39.ForeColor = System.Drawing.Color.Red;
            label39.ImeMode = ImeMode.NoControl;
            label39.Location = new System.Drawing.Point(3, 3);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(667, 13);
            label39.TabIndex = 20;
            label39.Text = "Recuerde: Los precios unitarios son por formato, si el producto pesa 2 Kg. el precio unitario debe ser el de los 2 Kg.";
            // 
            // tableLayoutPanel12
            // 
            tableLayoutPanel12.ColumnCount = 1;
            tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel12.Controls.Add(tableLayoutPanel13, 0, 0);
            tableLayoutPanel12.Controls.Add(tableLayoutPanel14, 0, 1);
            tableLayoutPanel12.Dock = DockStyle.Fill;
            tableLayoutPanel12.Location = new System.Drawing.Point(0, 234);
            tableLayoutPanel12.Margin = new Padding(0);
            tableLayoutPanel12.Name = "tableLayoutPanel12";
            tableLayoutPanel12.RowCount = 2;
            tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel12.Size = new System.Drawing.Size(828, 75);
            tableLayoutPanel12.TabIndex = 21;
            // 
            // tableLayoutPanel13
            // 
            tableLayoutPanel13.ColumnCount = 12;
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 66F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 134F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 93F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 107F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 43F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 157F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 144F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel13.Controls.Add(label12, 9, 0);
            tableLayoutPanel13.Controls.Add(label11, 6, 0);
            tableLayoutPanel13.Controls.Add(label13, 0, 0);
            tableLayoutPanel13.Controls.Add(label_total, 10, 0);
            tableLayoutPanel13.Controls.Add(label_subtotal, 1, 0);
            tableLayoutPanel13.Controls.Add(label_iva, 7, 0);
            tableLayoutPanel13.Controls.Add(label_iePorcentaje, 3, 0);
            tableLayoutPanel13.Controls.Add(label_ie, 4, 0);
            tableLayoutPanel13.Dock = DockStyle.Fill;
            tableLayoutPanel13.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel13.Margin = new Padding(0);
            tableLayoutPanel13.Name = "tableLayoutPanel13";
            tableLayoutPanel13.RowCount = 1;
            tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel13.Size = new System.Drawing.Size(828, 30);
            tableLayoutPanel13.TabIndex = 0;
            // 
            // label12
            // 
            label12.Anchor = AnchorStyles.Left;
            label12.AutoSize = true;
            label12.ImeMode = ImeMode.NoControl;
            label12.Location = new System.Drawing.Point(624, 8);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(43, 13);
            label12.TabIndex = 5;
            label12.Text = "Total: $";
            // 
            // label11
            // 
            label11.Anchor = AnchorStyles.Left;
            label11.AutoSize = true;
            label11.ImeMode = ImeMode.NoControl;
            label11.Location = new System.Drawing.Point(417, 8);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(36, 13);
            label11.TabIndex = 4;
            label11.Text = "IVA: $";
            // 
            // label13
            // 
            label13.Anchor = AnchorStyles.Left;
            label13.AutoSize = true;
            label13.ImeMode = ImeMode.NoControl;
            label13.Location = new System.Drawing.Point(3, 8);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(58, 13);
            label13.TabIndex = 3;
            label13.Text = "Subtotal: $";
            // 
            // label_total
            // 
            label_total.Anchor = AnchorStyles.Left;
            label_total.AutoSize = true;
            label_total.ImeMode = ImeMode.NoControl;
            label_total.Location = new System.Drawing.Point(680, 8);
            label_total.Name = "label_total";
            label_total.Size = new System.Drawing.Size(35, 13);
            label_total.TabIndex = 10;
            label_total.Text = "label9";
            // 
            // label_subtotal
            // 
            label_subtotal.Anchor = AnchorStyles.Left;
            label_subtotal.AutoSize = true;
            label_subtotal.ImeMode = ImeMode.NoControl;
            label_subtotal.Location = new System.Drawing.Point(69, 8);
            label_subtotal.Name = "label_subtotal";
            label_subtotal.Size = new System.Drawing.Size(35, 13);
            label_subtotal.TabIndex = 8;
            label_subtotal.Text = "label7";
            // 
            // label_iva
            // 
            label_iva.Anchor = AnchorStyles.Left;
            label_iva.AutoSize = true;
            label_iva.ImeMode = ImeMode.NoControl;
            label_iva.Location = new System.Drawing.Point(460, 8);
            label_iva.Name = "label_iva";
            label_iva.Size = new System.Drawing.Size(35, 13);
            label_iva.TabIndex = 9;
            label_iva.Text = "label8";
            // 
            // label_iePorcentaje
            // 
            label_iePorcentaje.Anchor = AnchorStyles.Left;
            label_iePorcentaje.AutoSize = true;
            label_iePorcentaje.ImeMode = ImeMode.NoControl;
            label_iePorcentaje.Location = new System.Drawing.Point(210, 8);
            label_iePorcentaje.Name = "label_iePorcentaje";
            label_iePorcentaje.Size = new System.Drawing.Size(79, 13);
            label_iePorcentaje.TabIndex = 11;
            label_iePorcentaje.Text = "Impuesto 0%: $";
            // 
            // label_ie
            // 
            label_ie.Anchor = AnchorStyles.Left;
            label_ie.AutoSize = true;
            label_ie.ImeMode = ImeMode.NoControl;
            label_ie.Location = new System.Drawing.Point(303, 8);
            label_ie.Name = "label_ie";
            label_ie.Size = new System.Drawing.Size(35, 13);
            label_ie.TabIndex = 12;
            label_ie.Text = "label8";
            // 
            // tableLayoutPanel14
            // 
            tableLayoutPanel14.ColumnCount = 6;
            tableLayoutPanel14.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel14.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));
            tableLayoutPanel14.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel14.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel14.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));
            tableLayoutPanel14.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel14.Controls.Add(richTextBox_observacion2, 4, 0);
            tableLayoutPanel14.Controls.Add(label6, 3, 0);
            tableLayoutPanel14.Controls.Add(label10, 0, 0);
            tableLayoutPanel14.Controls.Add(richTextBox_observacion, 1, 0);
            tableLayoutPanel14.Dock = DockStyle.Fill;
            tableLayoutPanel14.Location = new System.Drawing.Point(0, 30);
            tableLayoutPanel14.Margin = new Padding(0);
            tableLayoutPanel14.Name = "tableLayoutPanel14";
            tableLayoutPanel14.RowCount = 1;
            tableLayoutPanel14.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel14.Size = new System.Drawing.Size(828, 45);
            tableLayoutPanel14.TabIndex = 1;
            // 
            // richTextBox_observacion2
            // 
            richTextBox_observacion2.Location = new System.Drawing.Point(517, 3);
            richTextBox_observacion2.MaxLength = 200;
            richTextBox_observacion2.Name = "richTextBox_observacion2";
            richTextBox_observacion2.Size = new System.Drawing.Size(254, 35);
            richTextBox_observacion2.TabIndex = 8;
            richTextBox_observacion2.Text = "";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Left;
            label6.AutoSize = true;
            label6.ImeMode = ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(417, 9);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(67, 26);
            label6.TabIndex = 16;
            label6.Text = "Observación\r\nInterna:";
            // 
            // label10
            // 
            label10.Anchor = AnchorStyles.Left;
            label10.AutoSize = true;
            label10.ImeMode = ImeMode.NoControl;
            label10.Location = new System.Drawing.Point(3, 16);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(70, 13);
            label10.TabIndex = 14;
            label10.Text = "Observación:";
            // 
            // richTextBox_observacion
            // 
            richTextBox_observacion.Location = new System.Drawing.Point(103, 3);
            richTextBox_observacion.MaxLength = 200;
            richTextBox_observacion.Name = "richTextBox_observacion";
            richTextBox_observacion.Size = new System.Drawing.Size(254, 36);
            richTextBox_observacion.TabIndex = 7;
            richTextBox_observacion.Text = "";
            // 
            // tabPage_resumen
            // 
            tabPage_resumen.Controls.Add(tableLayoutPanel20);
            tabPage_resumen.ForeColor = System.Drawing.SystemColors.ControlText;
            tabPage_resumen.Location = new System.Drawing.Point(4, 22);
            tabPage_resumen.Name = "tabPage_resumen";
            tabPage_resumen.Padding = new Padding(3);
            tabPage_resumen.Size = new System.Drawing.Size(850, 653);
            tabPage_resumen.TabIndex = 3;
            tabPage_resumen.Text = "Paso 3 - Vista Previa y Guardado";
            tabPage_resumen.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel20
            // 
            tableLayoutPanel20.ColumnCount = 1;
            tableLayoutPanel20.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel20.Controls.Add(tableLayoutPanel29, 0, 5);
            tableLayoutPanel20.Controls.Add(tableLayoutPanel28, 0, 3);
            tableLayoutPanel20.Controls.Add(groupBox6, 0, 0);
            tableLayoutPanel20.Controls.Add(groupBox7, 0, 1);
            tableLayoutPanel20.Controls.Add(groupBox8, 0, 2);
            tableLayoutPanel20.Dock = DockStyle.Fill;
            tableLayoutPanel20.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel20.Margin = new Padding(0);
            tableLayoutPanel20.Name = "tableLayoutPanel20";
            tableLayoutPanel20.RowCount = 6;
            tableLayoutPanel20.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
            tableLayoutPanel20.RowStyles.Add(new RowStyle(SizeType.Absolute, 130F));
            tableLayoutPanel20.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel20.RowStyles.Add(new RowStyle(SizeType.Absolute, 85F));
            tableLayoutPanel20.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel20.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel20.Size = new System.Drawing.Size(844, 647);
            tableLayoutPanel20.TabIndex = 13;
            // 
            // tableLayoutPanel29
            // 
            tableLayoutPanel29.ColumnCount = 5;
            tableLayoutPanel29.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 133F));
            tableLayoutPanel29.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 173F));
            tableLayoutPanel29.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel29.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 88F));
            tableLayoutPanel29.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
            tableLayoutPanel29.Controls.Add(button_guardar_autorizar_imprimir, 1, 0);
            tableLayoutPanel29.Controls.Add(button_atras2, 3, 0);
            tableLayoutPanel29.Controls.Add(button_guardar_autorizar, 0, 0);
            tableLayoutPanel29.Controls.Add(button_guardar, 4, 0);
            tableLayoutPanel29.Dock = DockStyle.Fill;
            tableLayoutPanel29.Location = new System.Drawing.Point(0, 617);
            tableLayoutPanel29.Margin = new Padding(0);
            tableLayoutPanel29.Name = "tableLayoutPanel29";
            tableLayoutPanel29.RowCount = 1;
            tableLayoutPanel29.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel29.Size = new System.Drawing.Size(844, 30);
            tableLayoutPanel29.TabIndex = 14;
            // 
            // tableLayoutPanel28
            // 
            tableLayoutPanel28.ColumnCount = 2;
            tableLayoutPanel28.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel28.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tableLayoutPanel28.Controls.Add(tableLayoutPanel27, 1, 0);
            tableLayoutPanel28.Controls.Add(richTextBox_RObservacion, 0, 0);
            tableLayoutPanel28.Dock = DockStyle.Fill;
            tableLayoutPanel28.Location = new System.Drawing.Point(0, 512);
            tableLayoutPanel28.Margin = new Padding(0);
            tableLayoutPanel28.Name = "tableLayoutPanel28";
            tableLayoutPanel28.RowCount = 1;
            tableLayoutPanel28.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel28.Size = new System.Drawing.Size(844, 85);
            tableLayoutPanel28.TabIndex = 15;
            // 
            // tableLayoutPanel27
            // 
            tableLayoutPanel27.ColumnCount = 2;
            tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel27.Controls.Add(label_RTotal, 1, 3);
            tableLayoutPanel27.Controls.Add(label20, 0, 0);
            tableLayoutPanel27.Controls.Add(label_RIVA, 1, 2);
            tableLayoutPanel27.Controls.Add(label21, 0, 1);
            tableLayoutPanel27.Controls.Add(label_RIE, 1, 1);
            tableLayoutPanel27.Controls.Add(label22, 0, 2);
            tableLayoutPanel27.Controls.Add(label_RNeto, 1, 0);
            tableLayoutPanel27.Controls.Add(label29, 0, 3);
            tableLayoutPanel27.Dock = DockStyle.Fill;
            tableLayoutPanel27.Location = new System.Drawing.Point(644, 0);
            tableLayoutPanel27.Margin = new Padding(0);
            tableLayoutPanel27.Name = "tableLayoutPanel27";
            tableLayoutPanel27.RowCount = 4;
            tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel27.Size = new System.Drawing.Size(200, 85);
            tableLayoutPanel27.TabIndex = 14;
            // 
            // label_RTotal
            // 
            label_RTotal.Anchor = AnchorStyles.Left;
            label_RTotal.AutoSize = true;
            label_RTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label_RTotal.Location = new System.Drawing.Point(88, 67);
            label_RTotal.Name = "label_RTotal";
            label_RTotal.Size = new System.Drawing.Size(48, 13);
            label_RTotal.TabIndex = 7;
            label_RTotal.Text = "label28";
            // 
            // label20
            // 
            label20.Anchor = AnchorStyles.Left;
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(3, 4);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(76, 13);
            label20.TabIndex = 0;
            label20.Text = "VALOR NETO";
            // 
            // label_RIVA
            // 
            label_RIVA.Anchor = AnchorStyles.Left;
            label_RIVA.AutoSize = true;
            label_RIVA.Location = new System.Drawing.Point(88, 46);
            label_RIVA.Name = "label_RIVA";
            label_RIVA.Size = new System.Drawing.Size(41, 13);
            label_RIVA.TabIndex = 6;
            label_RIVA.Text = "label22";
            // 
            // label21
            // 
            label21.Anchor = AnchorStyles.Left;
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(3, 25);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(63, 13);
            label21.TabIndex = 1;
            label21.Text = "IMPUESTO";
            // 
            // label_RIE
            // 
            label_RIE.Anchor = AnchorStyles.Left;
            label_RIE.AutoSize = true;
            label_RIE.Location = new System.Drawing.Point(88, 25);
            label_RIE.Name = "label_RIE";
            label_RIE.Size = new System.Drawing.Size(41, 13);
            label_RIE.TabIndex = 5;
            label_RIE.Text = "label21";
            // 
            // label22
            // 
            label22.Anchor = AnchorStyles.Left;
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(3, 46);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(33, 13);
            label22.TabIndex = 2;
            label22.Text = "I.V.A.";
            // 
            // label_RNeto
            // 
            label_RNeto.Anchor = AnchorStyles.Left;
            label_RNeto.AutoSize = true;
            label_RNeto.Location = new System.Drawing.Point(88, 4);
            label_RNeto.Name = "label_RNeto";
            label_RNeto.Size = new System.Drawing.Size(41, 13);
            label_RNeto.TabIndex = 4;
            label_RNeto.Text = "label20";
            // 
            // label29
            // 
            label29.Anchor = AnchorStyles.Left;
            label29.AutoSize = true;
            label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label29.Location = new System.Drawing.Point(3, 67);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(47, 13);
            label29.TabIndex = 3;
            label29.Text = "TOTAL";
            // 
            // richTextBox_RObservacion
            // 
            richTextBox_RObservacion.Dock = DockStyle.Fill;
            richTextBox_RObservacion.Location = new System.Drawing.Point(3, 3);
            richTextBox_RObservacion.Name = "richTextBox_RObservacion";
            richTextBox_RObservacion.ReadOnly = true;
            richTextBox_RObservacion.Size = new System.Drawing.Size(638, 79);
            richTextBox_RObservacion.TabIndex = 12;
            richTextBox_RObservacion.TabStop = false;
            richTextBox_RObservacion.Text = "";
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(tableLayoutPanel21);
            groupBox6.Dock = DockStyle.Fill;
            groupBox6.Location = new System.Drawing.Point(3, 3);
            groupBox6.Name = "groupBox6";
            groupBox6.Padding = new Padding(3, 0, 3, 3);
            groupBox6.Size = new System.Drawing.Size(838, 144);
            groupBox6.TabIndex = 0;
            groupBox6.TabStop = false;
            // 
            // tableLayoutPanel21
            // 
            tableLayoutPanel21.ColumnCount = 2;
            tableLayoutPanel21.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel21.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel21.Controls.Add(tableLayoutPanel23, 1, 1);
            tableLayoutPanel21.Controls.Add(tableLayoutPanel22, 0, 1);
            tableLayoutPanel21.Controls.Add(label_razonSocial, 0, 0);
            tableLayoutPanel21.Controls.Add(label30, 1, 0);
            tableLayoutPanel21.Dock = DockStyle.Fill;
            tableLayoutPanel21.Location = new System.Drawing.Point(3, 13);
            tableLayoutPanel21.Margin = new Padding(0);
            tableLayoutPanel21.Name = "tableLayoutPanel21";
            tableLayoutPanel21.RowCount = 2;
            tableLayoutPanel21.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel21.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel21.Size = new System.Drawing.Size(832, 128);
            tableLayoutPanel21.TabIndex = 0;
            // 
            // tableLayoutPanel23
            // 
            tableLayoutPanel23.ColumnCount = 2;
            tableLayoutPanel23.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 66F));
            tableLayoutPanel23.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel23.Controls.Add(label31, 0, 0);
            tableLayoutPanel23.Controls.Add(label_RHorarioDespacho, 1, 5);
            tableLayoutPanel23.Controls.Add(label32, 0, 1);
            tableLayoutPanel23.Controls.Add(label_RFaxDespacho, 1, 4);
            tableLayoutPanel23.Controls.Add(label33, 0, 2);
            tableLayoutPanel23.Controls.Add(label_RTelefonoDespacho, 1, 3);
            tableLayoutPanel23.Controls.Add(label34, 0, 3);
            tableLayoutPanel23.Controls.Add(label_RCiudadDespacho, 1, 2);
            tableLayoutPanel23.Controls.Add(label35, 0, 4);
            tableLayoutPanel23.Controls.Add(label_RComunaDespacho, 1, 1);
            tableLayoutPanel23.Controls.Add(label36, 0, 5);
            tableLayoutPanel23.Controls.Add(label_RDireccionDespacho, 1, 0);
            tableLayoutPanel23.Dock = DockStyle.Fill;
            tableLayoutPanel23.Location = new System.Drawing.Point(416, 25);
            tableLayoutPanel23.Margin = new Padding(0);
            tableLayoutPanel23.Name = "tableLayoutPanel23";
            tableLayoutPanel23.RowCount = 6;
            tableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel23.Size = new System.Drawing.Size(416, 103);
            tableLayoutPanel23.TabIndex = 28;
            // 
            // label31
            // 
            label31.Anchor = AnchorStyles.Left;
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(3, 2);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(52, 13);
            label31.TabIndex = 9;
            label31.Text = "Dirección";
            // 
            // label_RHorarioDespacho
            // 
            label_RHorarioDespacho.Anchor = AnchorStyles.Left;
            label_RHorarioDespacho.AutoSize = true;
            label_RHorarioDespacho.Location = new System.Drawing.Point(69, 87);
            label_RHorarioDespacho.Name = "label_RHorarioDespacho";
            label_RHorarioDespacho.Size = new System.Drawing.Size(41, 13);
            label_RHorarioDespacho.TabIndex = 27;
            label_RHorarioDespacho.Text = "label49";
            // 
            // label32
            // 
            label32.Anchor = AnchorStyles.Left;
            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(3, 19);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(46, 13);
            label32.TabIndex = 10;
            label32.Text = "Comuna";
            // 
            // label_RFaxDespacho
            // 
            label_RFaxDespacho.Anchor = AnchorStyles.Left;
            label_RFaxDespacho.AutoSize = true;
            label_RFaxDespacho.Location = new System.Drawing.Point(69, 70);
            label_RFaxDespacho.Name = "label_RFaxDespacho";
            label_RFaxDespacho.Size = new System.Drawing.Size(41, 13);
            label_RFaxDespacho.TabIndex = 26;
            label_RFaxDespacho.Text = "label48";
            // 
            // label33
            // 
            label33.Anchor = AnchorStyles.Left;
            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(3, 36);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(40, 13);
            label33.TabIndex = 11;
            label33.Text = "Ciudad";
            // 
            // label_RTelefonoDespacho
            // 
            label_RTelefonoDespacho.Anchor = AnchorStyles.Left;
            label_RTelefonoDespacho.AutoSize = true;
            label_RTelefonoDespacho.Location = new System.Drawing.Point(69, 53);
            label_RTelefonoDespacho.Name = "label_RTelefonoDespacho";
            label_RTelefonoDespacho.Size = new System.Drawing.Size(41, 13);
            label_RTelefonoDespacho.TabIndex = 25;
            label_RTelefonoDespacho.Text = "label47";
            // 
            // label34
            // 
            label34.Anchor = AnchorStyles.Left;
            label34.AutoSize = true;
            label34.Location = new System.Drawing.Point(3, 53);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(49, 13);
            label34.TabIndex = 12;
            label34.Text = "Teléfono";
            // 
            // label_RCiudadDespacho
            // 
            label_RCiudadDespacho.Anchor = AnchorStyles.Left;
            label_RCiudadDespacho.AutoSize = true;
            label_RCiudadDespacho.Location = new System.Drawing.Point(69, 36);
            label_RCiudadDespacho.Name = "label_RCiudadDespacho";
            label_RCiudadDespacho.Size = new System.Drawing.Size(41, 13);
            label_RCiudadDespacho.TabIndex = 24;
            label_RCiudadDespacho.Text = "label46";
            // 
            // label35
            // 
            label35.Anchor = AnchorStyles.Left;
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(3, 70);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(24, 13);
            label35.TabIndex = 13;
            label35.Text = "Fax";
            // 
            // label_RComunaDespacho
            // 
            label_RComunaDespacho.Anchor = AnchorStyles.Left;
            label_RComunaDespacho.AutoSize = true;
            label_RComunaDespacho.Location = new System.Drawing.Point(69, 19);
            label_RComunaDespacho.Name = "label_RComunaDespacho";
            label_RComunaDespacho.Size = new System.Drawing.Size(41, 13);
            label_RComunaDespacho.TabIndex = 23;
            label_RComunaDespacho.Text = "label45";
            // 
            // label36
            // 
            label36.Anchor = AnchorStyles.Left;
            label36.AutoSize = true;
            label36.Location = new System.Drawing.Point(3, 87);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(41, 13);
            label36.TabIndex = 14;
            label36.Text = "Horario";
            // 
            // label_RDireccionDespacho
            // 
            label_RDireccionDespacho.Anchor = AnchorStyles.Left;
            label_RDireccionDespacho.AutoSize = true;
            label_RDireccionDespacho.Location = new System.Drawing.Point(69, 2);
            label_RDireccionDespacho.Name = "label_RDireccionDespacho";
            label_RDireccionDespacho.Size = new System.Drawing.Size(41, 13);
            label_RDireccionDespacho.TabIndex = 22;
            label_RDireccionDespacho.Text = "label44";
            // 
            // tableLayoutPanel22
            // 
            tableLayoutPanel22.ColumnCount = 2;
            tableLayoutPanel22.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tableLayoutPanel22.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel22.Controls.Add(label14, 0, 0);
            tableLayoutPanel22.Controls.Add(label15, 0, 1);
            tableLayoutPanel22.Controls.Add(label16, 0, 2);
            tableLayoutPanel22.Controls.Add(label17, 0, 3);
            tableLayoutPanel22.Controls.Add(label18, 0, 4);
            tableLayoutPanel22.Controls.Add(label19, 0, 5);
            tableLayoutPanel22.Controls.Add(label_RRutEmpresa, 1, 0);
            tableLayoutPanel22.Controls.Add(label_RTelefonoComprador, 1, 5);
            tableLayoutPanel22.Controls.Add(label_RGiro, 1, 1);
            tableLayoutPanel22.Controls.Add(label_RComprador, 1, 4);
            tableLayoutPanel22.Controls.Add(label_RDireccionEmpresa, 1, 2);
            tableLayoutPanel22.Controls.Add(label_RTelefonoEmpresa, 1, 3);
            tableLayoutPanel22.Dock = DockStyle.Fill;
            tableLayoutPanel22.Location = new System.Drawing.Point(0, 25);
            tableLayoutPanel22.Margin = new Padding(0);
            tableLayoutPanel22.Name = "tableLayoutPanel22";
            tableLayoutPanel22.RowCount = 6;
            tableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            tableLayoutPanel22.Size = new System.Drawing.Size(416, 103);
            tableLayoutPanel22.TabIndex = 28;
            // 
            // label14
            // 
            label14.Anchor = AnchorStyles.Left;
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(3, 2);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(24, 13);
            label14.TabIndex = 2;
            label14.Text = "Rut";
            // 
            // label15
            // 
            label15.Anchor = AnchorStyles.Left;
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(3, 19);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(26, 13);
            label15.TabIndex = 3;
            label15.Text = "Giro";
            // 
            // label16
            // 
            label16.Anchor = AnchorStyles.Left;
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(3, 36);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(52, 13);
            label16.TabIndex = 4;
            label16.Text = "Dirección";
            // 
            // label17
            // 
            label17.Anchor = AnchorStyles.Left;
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(3, 53);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(49, 13);
            label17.TabIndex = 5;
            label17.Text = "Teléfono";
            // 
            // label18
            // 
            label18.Anchor = AnchorStyles.Left;
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(3, 70);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(58, 13);
            label18.TabIndex = 6;
            label18.Text = "Comprador";
            // 
            // label19
            // 
            label19.Anchor = AnchorStyles.Left;
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(3, 87);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(49, 13);
            label19.TabIndex = 7;
            label19.Text = "Teléfono";
            // 
            // label_RRutEmpresa
            // 
            label_RRutEmpresa.Anchor = AnchorStyles.Left;
            label_RRutEmpresa.AutoSize = true;
            label_RRutEmpresa.Location = new System.Drawing.Point(89, 2);
            label_RRutEmpresa.Name = "label_RRutEmpresa";
            label_RRutEmpresa.Size = new System.Drawing.Size(41, 13);
            label_RRutEmpresa.TabIndex = 15;
            label_RRutEmpresa.Text = "label37";
            // 
            // label_RTelefonoComprador
            // 
            label_RTelefonoComprador.Anchor = AnchorStyles.Left;
            label_RTelefonoComprador.AutoSize = true;
            label_RTelefonoComprador.Location = new System.Drawing.Point(89, 87);
            label_RTelefonoComprador.Name = "label_RTelefonoComprador";
            label_RTelefonoComprador.Size = new System.Drawing.Size(41, 13);
            label_RTelefonoComprador.TabIndex = 20;
            label_RTelefonoComprador.Text = "label42";
            // 
            // label_RGiro
            // 
            label_RGiro.Anchor = AnchorStyles.Left;
            label_RGiro.AutoSize = true;
            label_RGiro.Location = new System.Drawing.Point(89, 19);
            label_RGiro.Name = "label_RGiro";
            label_RGiro.Size = new System.Drawing.Size(41, 13);
            label_RGiro.TabIndex = 16;
            label_RGiro.Text = "label38";
            // 
            // label_RComprador
            // 
            label_RComprador.Anchor = AnchorStyles.Left;
            label_RComprador.AutoSize = true;
            label_RComprador.Location = new System.Drawing.Point(89, 70);
            label_RComprador.Name = "label_RComprador";
            label_RComprador.Size = new System.Drawing.Size(41, 13);
            label_RComprador.TabIndex = 19;
            label_RComprador.Text = "label41";
            // 
            // label_RDireccionEmpresa
            // 
            label_RDireccionEmpresa.Anchor = AnchorStyles.Left;
            label_RDireccionEmpresa.AutoSize = true;
            label_RDireccionEmpresa.Location = new System.Drawing.Point(89, 36);
            label_RDireccionEmpresa.Name = "label_RDireccionEmpresa";
            label_RDireccionEmpresa.Size = new System.Drawing.Size(41, 13);
            label_RDireccionEmpresa.TabIndex = 17;
            label_RDireccionEmpresa.Text = "label39";
            // 
            // label_RTelefonoEmpresa
            // 
            label_RTelefonoEmpresa.Anchor = AnchorStyles.Left;
            label_RTelefonoEmpresa.AutoSize = true;
            label_RTelefonoEmpresa.Location = new System.Drawing.Point(89, 53);
            label_RTelefonoEmpresa.Name = "label_RTelefonoEmpresa";
            label_RTelefonoEmpresa.Size = new System.Drawing.Size(41, 13);
            label_RTelefonoEmpresa.TabIndex = 18;
            label_RTelefonoEmpresa.Text = "label40";
            // 
            // label_razonSocial
            // 
            label_razonSocial.Anchor = AnchorStyles.Left;
            label_razonSocial.AutoSize = true;
            label_razonSocial.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label_razonSocial.Location = new System.Drawing.Point(3, 2);
            label_razonSocial.Name = "label_razonSocial";
            label_razonSocial.Size = new System.Drawing.Size(67, 20);
            label_razonSocial.TabIndex = 0;
            label_razonSocial.Text = "label14";
            // 
            // label30
            // 
            label30.Anchor = AnchorStyles.Left;
            label30.AutoSize = true;
            label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label30.Location = new System.Drawing.Point(419, 2);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(195, 20);
            label30.TabIndex = 1;
            label30.Text = "Dirección de Despacho";
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(tableLayoutPanel24);
            groupBox7.Dock = DockStyle.Fill;
            groupBox7.Location = new System.Drawing.Point(3, 153);
            groupBox7.Name = "groupBox7";
            groupBox7.Padding = new Padding(3, 0, 3, 3);
            groupBox7.Size = new System.Drawing.Size(838, 124);
            groupBox7.TabIndex = 1;
            groupBox7.TabStop = false;
            // 
            // tableLayoutPanel24
            // 
            tableLayoutPanel24.ColumnCount = 2;
            tableLayoutPanel24.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel24.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel24.Controls.Add(tableLayoutPanel25, 0, 1);
            tableLayoutPanel24.Controls.Add(label_proveedor, 0, 0);
            tableLayoutPanel24.Controls.Add(tableLayoutPanel26, 1, 1);
            tableLayoutPanel24.Dock = DockStyle.Fill;
            tableLayoutPanel24.Location = new System.Drawing.Point(3, 13);
            tableLayoutPanel24.Name = "tableLayoutPanel24";
            tableLayoutPanel24.RowCount = 2;
            tableLayoutPanel24.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel24.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel24.Size = new System.Drawing.Size(832, 108);
            tableLayoutPanel24.TabIndex = 14;
            // 
            // tableLayoutPanel25
            // 
            tableLayoutPanel25.ColumnCount = 2;
            tableLayoutPanel25.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 83F));
            tableLayoutPanel25.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel25.Controls.Add(label27, 0, 0);
            tableLayoutPanel25.Controls.Add(label26, 0, 1);
            tableLayoutPanel25.Controls.Add(label25, 0, 2);
            tableLayoutPanel25.Controls.Add(label24, 0, 3);
            tableLayoutPanel25.Controls.Add(label23, 0, 4);
            tableLayoutPanel25.Controls.Add(label_RDireccionProveedor, 1, 0);
            tableLayoutPanel25.Controls.Add(label_RTelefonoProveedor, 1, 4);
            tableLayoutPanel25.Controls.Add(label_RRutProveedor, 1, 1);
            tableLayoutPanel25.Controls.Add(label_REmail, 1, 3);
            tableLayoutPanel25.Controls.Add(label_RContacto, 1, 2);
            tableLayoutPanel25.Dock = DockStyle.Fill;
            tableLayoutPanel25.Location = new System.Drawing.Point(0, 30);
            tableLayoutPanel25.Margin = new Padding(0);
            tableLayoutPanel25.Name = "tableLayoutPanel25";
            tableLayoutPanel25.RowCount = 5;
            tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel25.Size = new System.Drawing.Size(416, 78);
            tableLayoutPanel25.TabIndex = 0;
            // 
            // label27
            // 
            label27.Anchor = AnchorStyles.Left;
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(3, 1);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(52, 13);
            label27.TabIndex = 2;
            label27.Text = "Dirección";
            // 
            // label26
            // 
            label26.Anchor = AnchorStyles.Left;
            label26.AutoSize = true;
            label26.Location = new System.Drawing.Point(3, 16);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(24, 13);
            label26.TabIndex = 3;
            label26.Text = "Rut";
            // 
            // label25
            // 
            label25.Anchor = AnchorStyles.Left;
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(3, 31);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(50, 13);
            label25.TabIndex = 4;
            label25.Text = "Contacto";
            // 
            // label24
            // 
            label24.Anchor = AnchorStyles.Left;
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(3, 46);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(32, 13);
            label24.TabIndex = 5;
            label24.Text = "Email";
            // 
            // label23
            // 
            label23.Anchor = AnchorStyles.Left;
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(3, 62);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(49, 13);
            label23.TabIndex = 6;
            label23.Text = "Teléfono";
            // 
            // label_RDireccionProveedor
            // 
            label_RDireccionProveedor.Anchor = AnchorStyles.Left;
            label_RDireccionProveedor.AutoSize = true;
            label_RDireccionProveedor.Location = new System.Drawing.Point(86, 1);
            label_RDireccionProveedor.Name = "label_RDireccionProveedor";
            label_RDireccionProveedor.Size = new System.Drawing.Size(41, 13);
            label_RDireccionProveedor.TabIndex = 7;
            label_RDireccionProveedor.Text = "label50";
            // 
            // label_RTelefonoProveedor
            // 
            label_RTelefonoProveedor.Anchor = AnchorStyles.Left;
            label_RTelefonoProveedor.AutoSize = true;
            label_RTelefonoProveedor.Location = new System.Drawing.Point(86, 62);
            label_RTelefonoProveedor.Name = "label_RTelefonoProveedor";
            label_RTelefonoProveedor.Size = new System.Drawing.Size(41, 13);
            label_RTelefonoProveedor.TabIndex = 11;
            label_RTelefonoProveedor.Text = "label54";
            // 
            // label_RRutProveedor
            // 
            label_RRutProveedor.Anchor = AnchorStyles.Left;
            label_RRutProveedor.AutoSize = true;
            label_RRutProveedor.Location = new System.Drawing.Point(86, 16);
            label_RRutProveedor.Name = "label_RRutProveedor";
            label_RRutProveedor.Size = new System.Drawing.Size(41, 13);
            label_RRutProveedor.TabIndex = 8;
            label_RRutProveedor.Text = "label51";
            // 
            // label_REmail
            // 
            label_REmail.Anchor = AnchorStyles.Left;
            label_REmail.AutoSize = true;
            label_REmail.Location = new System.Drawing.Point(86, 46);
            label_REmail.Name = "label_REmail";
            label_REmail.Size = new System.Drawing.Size(41, 13);
            label_REmail.TabIndex = 10;
            label_REmail.Text = "label53";
            // 
            // label_RContacto
            // 
            label_RContacto.Anchor = AnchorStyles.Left;
            label_RContacto.AutoSize = true;
            label_RContacto.Location = new System.Drawing.Point(86, 31);
            label_RContacto.Name = "label_RContacto";
            label_RContacto.Size = new System.Drawing.Size(41, 13);
            label_RContacto.TabIndex = 9;
            label_RContacto.Text = "label52";
            // 
            // label_proveedor
            // 
            label_proveedor.Anchor = AnchorStyles.Left;
            label_proveedor.AutoSize = true;
            label_proveedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label_proveedor.Location = new System.Drawing.Point(3, 5);
            label_proveedor.Name = "label_proveedor";
            label_proveedor.Size = new System.Drawing.Size(67, 20);
            label_proveedor.TabIndex = 0;
            label_proveedor.Text = "label14";
            // 
            // tableLayoutPanel26
            // 
            tableLayoutPanel26.ColumnCount = 2;
            tableLayoutPanel26.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableLayoutPanel26.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel26.Controls.Add(dateTimePicker_fecha_entrega, 1, 2);
            tableLayoutPanel26.Controls.Add(dateTimePicker_fecha_pago, 1, 1);
            tableLayoutPanel26.Controls.Add(dateTimePicker_fecha_compra, 1, 0);
            tableLayoutPanel26.Controls.Add(label28, 0, 0);
            tableLayoutPanel26.Controls.Add(comboBox_fechaEntregaRetiro, 0, 2);
            tableLayoutPanel26.Controls.Add(label37, 0, 1);
            tableLayoutPanel26.Dock = DockStyle.Fill;
            tableLayoutPanel26.Location = new System.Drawing.Point(416, 30);
            tableLayoutPanel26.Margin = new Padding(0);
            tableLayoutPanel26.Name = "tableLayoutPanel26";
            tableLayoutPanel26.RowCount = 3;
            tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel26.Size = new System.Drawing.Size(416, 78);
            tableLayoutPanel26.TabIndex = 1;
            // 
            // dateTimePicker_fecha_entrega
            // 
            dateTimePicker_fecha_entrega.Anchor = AnchorStyles.Left;
            dateTimePicker_fecha_entrega.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dateTimePicker_fecha_entrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            dateTimePicker_fecha_entrega.Location = new System.Drawing.Point(123, 55);
            dateTimePicker_fecha_entrega.Name = "dateTimePicker_fecha_entrega";
            dateTimePicker_fecha_entrega.Size = new System.Drawing.Size(202, 19);
            dateTimePicker_fecha_entrega.TabIndex = 21;
            // 
            // dateTimePicker_fecha_pago
            // 
            dateTimePicker_fecha_pago.Anchor = AnchorStyles.Left;
            dateTimePicker_fecha_pago.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dateTimePicker_fecha_pago.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            dateTimePicker_fecha_pago.Location = new System.Drawing.Point(123, 29);
            dateTimePicker_fecha_pago.Name = "dateTimePicker_fecha_pago";
            dateTimePicker_fecha_pago.Size = new System.Drawing.Size(202, 19);
            dateTimePicker_fecha_pago.TabIndex = 19;
            // 
            // dateTimePicker_fecha_compra
            // 
            dateTimePicker_fecha_compra.Anchor = AnchorStyles.Left;
            dateTimePicker_fecha_compra.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dateTimePicker_fecha_compra.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            dateTimePicker_fecha_compra.Location = new System.Drawing.Point(123, 3);
            dateTimePicker_fecha_compra.Name = "dateTimePicker_fecha_compra";
            dateTimePicker_fecha_compra.Size = new System.Drawing.Size(202, 19);
            dateTimePicker_fecha_compra.TabIndex = 18;
            // 
            // label28
            // 
            label28.Anchor = AnchorStyles.Left;
            label28.AutoSize = true;
            label28.Location = new System.Drawing.Point(3, 6);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(91, 13);
            label28.TabIndex = 12;
            label28.Text = "Fecha de Compra";
            // 
            // comboBox_fechaEntregaRetiro
            // 
            comboBox_fechaEntregaRetiro.Anchor = AnchorStyles.Left;
            comboBox_fechaEntregaRetiro.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_fechaEntregaRetiro.FormattingEnabled = true;
            comboBox_fechaEntregaRetiro.Items.AddRange(new object[] { "Fecha de Entrega", "Fecha de Retiro" });
            comboBox_fechaEntregaRetiro.Location = new System.Drawing.Point(3, 55);
            comboBox_fechaEntregaRetiro.Name = "comboBox_fechaEntregaRetiro";
            comboBox_fechaEntregaRetiro.Size = new System.Drawing.Size(107, 21);
            comboBox_fechaEntregaRetiro.TabIndex = 20;
            // 
            // label37
            // 
            label37.Anchor = AnchorStyles.Left;
            label37.AutoSize = true;
            label37.Location = new System.Drawing.Point(3, 32);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(80, 13);
            label37.TabIndex = 13;
            label37.Text = "Fecha de Pago";
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(dataGridView_productosResumen);
            groupBox8.Dock = DockStyle.Fill;
            groupBox8.Location = new System.Drawing.Point(3, 283);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(838, 226);
            groupBox8.TabIndex = 2;
            groupBox8.TabStop = false;
            // 
            // dataGridView_productosResumen
            // 
            dataGridView_productosResumen.AllowUserToAddRows = false;
            dataGridView_productosResumen.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView_productosResumen.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_productosResumen.Columns.AddRange(new DataGridViewColumn[] { dgvR_codProducto, dgvR_descripcionProducto, dgvR_tamano, dgvR_medida, DGVRCantidadGranel, DGVrUnidadesEmbalajes, dgvR_Embalajes, dgvR_cantidadProducto, dgvR_precioUnitario, dgvR_totalNeto });
            dataGridView_productosResumen.Dock = DockStyle.Fill;
            dataGridView_productosResumen.Location = new System.Drawing.Point(3, 16);
            dataGridView_productosResumen.MultiSelect = false;
            dataGridView_productosResumen.Name = "dataGridView_productosResumen";
            dataGridView_productosResumen.ReadOnly = true;
            dataGridView_productosResumen.RowHeadersWidth = 15;
            dataGridView_productosResumen.Size = new System.Drawing.Size(832, 207);
            dataGridView_productosResumen.StandardTab = true;
            dataGridView_productosResumen.TabIndex = 0;
            // 
            // dgvR_codProducto
            // 
            dgvR_codProducto.HeaderText = "Código Producto";
            dgvR_codProducto.Name = "dgvR_codProducto";
            dgvR_codProducto.ReadOnly = true;
            dgvR_codProducto.Visible = false;
            dgvR_codProducto.Width = 92;
            // 
            // dgvR_descripcionProducto
            // 
            dgvR_descripcionProducto.HeaderText = "Descripción del Producto";
            dgvR_descripcionProducto.Name = "dgvR_descripcionProducto";
            dgvR_descripcionProducto.ReadOnly = true;
            dgvR_descripcionProducto.Width = 99;
            // 
            // dgvR_tamano
            // 
            dgvR_tamano.HeaderText = "Tamaño";
            dgvR_tamano.Name = "dgvR_tamano";
            dgvR_tamano.ReadOnly = true;
            dgvR_tamano.Width = 71;
            // 
            // dgvR_medida
            // 
            dgvR_medida.HeaderText = "Medida";
            dgvR_medida.Name = "dgvR_medida";
            dgvR_medida.ReadOnly = true;
            dgvR_medida.Width = 67;
            // 
            // DGVRCantidadGranel
            // 
            DGVRCantidadGranel.HeaderText = "Total Kg, Lt, Un";
            DGVRCantidadGranel.Name = "DGVRCantidadGranel";
            DGVRCantidadGranel.ReadOnly = true;
            DGVRCantidadGranel.Width = 86;
            // 
            // DGVrUnidadesEmbalajes
            // 
            DGVrUnidadesEmbalajes.HeaderText = "Unidades Embalaje";
            DGVrUnidadesEmbalajes.Name = "DGVrUnidadesEmbalajes";
            DGVrUnidadesEmbalajes.ReadOnly = true;
            DGVrUnidadesEmbalajes.Visible = false;
            DGVrUnidadesEmbalajes.Width = 113;
            // 
            // dgvR_Embalajes
            // 
            dgvR_Embalajes.HeaderText = "Total Embalajes";
            dgvR_Embalajes.Name = "dgvR_Embalajes";
            dgvR_Embalajes.ReadOnly = true;
            dgvR_Embalajes.Width = 98;
            // 
            // dgvR_cantidadProducto
            // 
            dgvR_cantidadProducto.HeaderText = "Cantidad Producto";
            dgvR_cantidadProducto.Name = "dgvR_cantidadProducto";
            dgvR_cantidadProducto.ReadOnly = true;
            dgvR_cantidadProducto.Width = 110;
            // 
            // dgvR_precioUnitario
            // 
            dgvR_precioUnitario.HeaderText = "Precio Producto";
            dgvR_precioUnitario.Name = "dgvR_precioUnitario";
            dgvR_precioUnitario.ReadOnly = true;
            dgvR_precioUnitario.Width = 99;
            // 
            // dgvR_totalNeto
            // 
            dgvR_totalNeto.HeaderText = "Total Neto";
            dgvR_totalNeto.Name = "dgvR_totalNeto";
            dgvR_totalNeto.ReadOnly = true;
            dgvR_totalNeto.Width = 76;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tabControl1, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 685F));
            tableLayoutPanel1.Size = new System.Drawing.Size(864, 685);
            tableLayoutPanel1.TabIndex = 5;
            // 
            // button_siguiente1
            // 
            button_siguiente1.Anchor = AnchorStyles.Right;
            button_siguiente1.Image = Properties.Resources.arrow_right;
            button_siguiente1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_siguiente1.Location = new System.Drawing.Point(766, 620);
            button_siguiente1.Name = "button_siguiente1";
            button_siguiente1.Size = new System.Drawing.Size(75, 23);
            button_siguiente1.TabIndex = 3;
            button_siguiente1.Text = "Siguiente";
            button_siguiente1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_siguiente1.UseVisualStyleBackColor = true;
            button_siguiente1.Click += button_siguiente1_Click;
            // 
            // button_buscarEmpresa
            // 
            button_buscarEmpresa.Anchor = AnchorStyles.Left;
            button_buscarEmpresa.Image = Properties.Resources.find;
            button_buscarEmpresa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_buscarEmpresa.Location = new System.Drawing.Point(433, 3);
            button_buscarEmpresa.Name = "button_buscarEmpresa";
            button_buscarEmpresa.Size = new System.Drawing.Size(75, 23);
            button_buscarEmpresa.TabIndex = 1;
            button_buscarEmpresa.Text = "Buscar  ";
            button_buscarEmpresa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_buscarEmpresa.UseVisualStyleBackColor = true;
            button_buscarEmpresa.Click += button_buscar_Click;
            // 
            // button_buscarProveedor
            // 
            button_buscarProveedor.Anchor = AnchorStyles.Left;
            button_buscarProveedor.Image = Properties.Resources.find;
            button_buscarProveedor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_buscarProveedor.Location = new System.Drawing.Point(373, 3);
            button_buscarProveedor.Name = "button_buscarProveedor";
            button_buscarProveedor.Size = new System.Drawing.Size(75, 23);
            button_buscarProveedor.TabIndex = 1;
            button_buscarProveedor.Text = "Buscar  ";
            button_buscarProveedor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_buscarProveedor.UseVisualStyleBackColor = true;
            button_buscarProveedor.Click += button_buscarProveedor_Click;
            // 
            // button_buscarProductos
            // 
            button_buscarProductos.Anchor = AnchorStyles.Left;
            button_buscarProductos.Image = Properties.Resources.find;
            button_buscarProductos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_buscarProductos.Location = new System.Drawing.Point(353, 3);
            button_buscarProductos.Name = "button_buscarProductos";
            button_buscarProductos.Size = new System.Drawing.Size(74, 23);
            button_buscarProductos.TabIndex = 1;
            button_buscarProductos.Text = "Buscar  ";
            button_buscarProductos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_buscarProductos.UseVisualStyleBackColor = true;
            button_buscarProductos.Click += button_buscarProductos_Click;
            // 
            // button_agregar
            // 
            button_agregar.Anchor = AnchorStyles.Left;
            button_agregar.Image = Properties.Resources.add;
            button_agregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_agregar.ImeMode = ImeMode.NoControl;
            button_agregar.Location = new System.Drawing.Point(449, 3);
            button_agregar.Name = "button_agregar";
            button_agregar.Size = new System.Drawing.Size(75, 23);
            button_agregar.TabIndex = 7;
            button_agregar.Text = "Agregar";
            button_agregar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_agregar.UseVisualStyleBackColor = true;
            button_agregar.Click += button_agregar_Click;
            // 
            // button_siguiente2
            // 
            button_siguiente2.Anchor = AnchorStyles.Left;
            button_siguiente2.Image = Properties.Resources.arrow_right;
            button_siguiente2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_siguiente2.Location = new System.Drawing.Point(756, 3);
            button_siguiente2.Name = "button_siguiente2";
            button_siguiente2.Size = new System.Drawing.Size(75, 23);
            button_siguiente2.TabIndex = 3;
            button_siguiente2.Text = "Siguiente";
            button_siguiente2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_siguiente2.UseVisualStyleBackColor = true;
            button_siguiente2.Click += button_siguiente2_Click;
            // 
            // button_atras1
            // 
            button_atras1.Anchor = AnchorStyles.Left;
            button_atras1.Image = Properties.Resources.arrow_left;
            button_atras1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_atras1.Location = new System.Drawing.Point(671, 3);
            button_atras1.Name = "button_atras1";
            button_atras1.Size = new System.Drawing.Size(75, 23);
            button_atras1.TabIndex = 2;
            button_atras1.Text = "Atrás    ";
            button_atras1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_atras1.UseVisualStyleBackColor = true;
            button_atras1.Click += button_atras1_Click;
            // 
            // button_quitar
            // 
            button_quitar.Anchor = AnchorStyles.None;
            button_quitar.Image = Properties.Resources.minus;
            button_quitar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_quitar.ImeMode = ImeMode.NoControl;
            button_quitar.Location = new System.Drawing.Point(5, 3);
            button_quitar.Name = "button_quitar";
            button_quitar.Size = new System.Drawing.Size(75, 23);
            button_quitar.TabIndex = 1;
            button_quitar.Text = "Quitar  ";
            button_quitar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_quitar.UseVisualStyleBackColor = true;
            button_quitar.Click += button_quitar_Click;
            // 
            // button_plantilla
            // 
            button_plantilla.Anchor = AnchorStyles.None;
            button_plantilla.Image = Properties.Resources.doc_table;
            button_plantilla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_plantilla.ImeMode = ImeMode.NoControl;
            button_plantilla.Location = new System.Drawing.Point(5, 33);
            button_plantilla.Name = "button_plantilla";
            button_plantilla.Size = new System.Drawing.Size(75, 23);
            button_plantilla.TabIndex = 2;
            button_plantilla.Text = "Plantilla";
            button_plantilla.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_plantilla.UseVisualStyleBackColor = true;
            button_plantilla.Click += button_plantilla_Click;
            // 
            // button_valorizar
            // 
            button_valorizar.Anchor = AnchorStyles.None;
            button_valorizar.Image = Properties.Resources.money_dollar;
            button_valorizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_valorizar.ImeMode = ImeMode.NoControl;
            button_valorizar.Location = new System.Drawing.Point(5, 185);
            button_valorizar.Name = "button_valorizar";
            button_valorizar.Size = new System.Drawing.Size(75, 23);
            button_valorizar.TabIndex = 6;
            button_valorizar.Text = "Valorizar";
            button_valorizar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_valorizar.UseVisualStyleBackColor = true;
            button_valorizar.Click += button_valorizar_Click;
            // 
            // button_calculadora
            // 
            button_calculadora.Anchor = AnchorStyles.None;
            button_calculadora.Image = Properties.Resources.calculator;
            button_calculadora.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_calculadora.ImeMode = ImeMode.NoControl;
            button_calculadora.Location = new System.Drawing.Point(5, 153);
            button_calculadora.Name = "button_calculadora";
            button_calculadora.Size = new System.Drawing.Size(75, 23);
            button_calculadora.TabIndex = 5;
            button_calculadora.Text = "Calculad.";
            button_calculadora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_calculadora.UseVisualStyleBackColor = true;
            button_calculadora.Click += button_calculadora_Click;
            // 
            // button_verProducto
            // 
            button_verProducto.Anchor = AnchorStyles.None;
            button_verProducto.Image = Properties.Resources.clipboard_text;
            button_verProducto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_verProducto.ImeMode = ImeMode.NoControl;
            button_verProducto.Location = new System.Drawing.Point(5, 63);
            button_verProducto.Name = "button_verProducto";
            button_verProducto.Size = new System.Drawing.Size(75, 23);
            button_verProducto.TabIndex = 3;
            button_verProducto.Text = "Ver Prod.";
            button_verProducto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_verProducto.UseVisualStyleBackColor = true;
            button_verProducto.Click += button_verProducto_Click;
            // 
            // button_importar
            // 
            button_importar.Anchor = AnchorStyles.None;
            button_importar.Image = Properties.Resources.import;
            button_importar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_importar.ImeMode = ImeMode.NoControl;
            button_importar.Location = new System.Drawing.Point(5, 93);
            button_importar.Name = "button_importar";
            button_importar.Size = new System.Drawing.Size(75, 23);
            button_importar.TabIndex = 4;
            button_importar.Text = "Importar";
            button_importar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_importar.UseVisualStyleBackColor = true;
            button_importar.Click += button_importar_Click;
            // 
            // button_guardar_autorizar_imprimir
            // 
            button_guardar_autorizar_imprimir.Image = Properties.Resources.printerDiskKey;
            button_guardar_autorizar_imprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_guardar_autorizar_imprimir.ImeMode = ImeMode.NoControl;
            button_guardar_autorizar_imprimir.Location = new System.Drawing.Point(136, 3);
            button_guardar_autorizar_imprimir.Name = "button_guardar_autorizar_imprimir";
            button_guardar_autorizar_imprimir.Size = new System.Drawing.Size(162, 23);
            button_guardar_autorizar_imprimir.TabIndex = 1;
            button_guardar_autorizar_imprimir.Text = "Guardar, Aprobar e Imprimir";
            button_guardar_autorizar_imprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_guardar_autorizar_imprimir.UseVisualStyleBackColor = true;
            button_guardar_autorizar_imprimir.Click += button_guardar_autorizar_imprimir_Click;
            // 
            // button_atras2
            // 
            button_atras2.Image = Properties.Resources.arrow_left;
            button_atras2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_atras2.Location = new System.Drawing.Point(677, 3);
            button_atras2.Name = "button_atras2";
            button_atras2.Size = new System.Drawing.Size(75, 23);
            button_atras2.TabIndex = 2;
            button_atras2.Text = "Atrás    ";
            button_atras2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_atras2.UseVisualStyleBackColor = true;
            button_atras2.Click += button_atras2_Click;
            // 
            // button_guardar_autorizar
            // 
            button_guardar_autorizar.Image = Properties.Resources.diskKey;
            button_guardar_autorizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_guardar_autorizar.ImeMode = ImeMode.NoControl;
            button_guardar_autorizar.Location = new System.Drawing.Point(3, 3);
            button_guardar_autorizar.Name = "button_guardar_autorizar";
            button_guardar_autorizar.Size = new System.Drawing.Size(123, 23);
            button_guardar_autorizar.TabIndex = 0;
            button_guardar_autorizar.Text = "Guardar y Aprobar";
            button_guardar_autorizar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_guardar_autorizar.UseVisualStyleBackColor = true;
            button_guardar_autorizar.Click += button_guardar_autorizar_Click;
            // 
            // button_guardar
            // 
            button_guardar.Image = Properties.Resources.disk;
            button_guardar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button_guardar.ImeMode = ImeMode.NoControl;
            button_guardar.Location = new System.Drawing.Point(765, 3);
            button_guardar.Name = "button_guardar";
            button_guardar.Size = new System.Drawing.Size(75, 23);
            button_guardar.TabIndex = 3;
            button_guardar.Text = "Guardar";
            button_guardar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_guardar.UseVisualStyleBackColor = true;
            button_guardar.Click += button_guardar_Click;
            // 
            // G_AsistenteOrden
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(884, 705);
            Controls.Add(tableLayoutPanel1);
            Name = "G_AsistenteOrden";
            Padding = new Padding(10);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Asistente para Ordenes de Compra";
            FormClosing += G_AsistenteOrden_FormClosing;
            ResizeEnd += G_AsistenteOrden_ResizeEnd;
            Resize += G_AsistenteOrden_Resize;
            groupBox1.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_empresaDireccion).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage_empresa.ResumeLayout(false);

            tableLayoutPanel2.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            tabControl2.ResumeLayout(false);
            tabPage_registrado.ResumeLayout(false);
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_proveedor).EndInit();
            tabPage_NOregistrado.ResumeLayout(false);
            tabPage_NOregistrado.PerformLayout();
            tabPage_productos.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel16.ResumeLayout(false);
            tableLayoutPanel16.PerformLayout();
            tableLayoutPanel30.ResumeLayout(false);
            tableLayoutPanel30.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_productos).EndInit();
            tableLayoutPanel17.ResumeLayout(false);
            tableLayoutPanel18.ResumeLayout(false);
            tableLayoutPanel18.PerformLayout();
            tableLayoutPanel19.ResumeLayout(false);
            tableLayoutPanel19.PerformLayout();
            tableLayoutPanel15.ResumeLayout(false);
            tableLayoutPanel8.ResumeLayout(false);
            tableLayoutPanel8.PerformLayout();
            groupBox5.ResumeLayout(false);
            tableLayoutPanel9.ResumeLayout(false);
            tableLayoutPanel9.PerformLayout();
            tableLayoutPanel10.ResumeLayout(false);
            tableLayoutPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView_detalle_productos).EndInit();
            tableLayoutPanel12.ResumeLayout(false);
            tableLayoutPanel13.ResumeLayout(false);
            tableLayoutPanel13.PerformLayout();
            tableLayoutPanel14.ResumeLayout(false);
            tableLayoutPanel14.PerformLayout();
            tabPage_resumen.ResumeLayout(false);
            tableLayoutPanel20.ResumeLayout(false);
            tableLayoutPanel29.ResumeLayout(false);
            tableLayoutPanel28.ResumeLayout(false);
            tableLayoutPanel27.ResumeLayout(false);
            tableLayoutPanel27.PerformLayout();
            groupBox6.ResumeLayout(false);
            tableLayoutPanel21.ResumeLayout(false);
            tableLayoutPanel21.PerformLayout();
            tableLayoutPanel23.ResumeLayout(false);
            tableLayoutPanel23.PerformLayout();
            tableLayoutPanel22.ResumeLayout(false);
            tableLayoutPanel22.PerformLayout();
            groupBox7.ResumeLayout(false);
            tableLayoutPanel24.ResumeLayout(false);
            tableLayoutPanel24.PerformLayout();
            tableLayoutPanel25.ResumeLayout(false);
            tableLayoutPanel25.PerformLayout();
            tableLayoutPanel26.ResumeLayout(false);
            tableLayoutPanel26.PerformLayout();
            groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView_productosResumen).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
