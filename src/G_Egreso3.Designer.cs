namespace SIC
{
    partial class G_Egreso3
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_empresa = new System.Windows.Forms.ComboBox();
            this.comboBox_direccion = new System.Windows.Forms.ComboBox();
            this.comboBox_bodega = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.richTextBox_observacion = new System.Windows.Forms.RichTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.button_guardarAprobar = new System.Windows.Forms.Button();
            this.button_guardar = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox_top200 = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.button_buscar = new System.Windows.Forms.Button();
            this.textBox_filtroValor = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_productosInventario = new System.Windows.Forms.TabPage();
            this.dataGridView_productosInventario = new System.Windows.Forms.DataGridView();
            this.tabPage_productosTodos = new System.Windows.Forms.TabPage();
            this.dataGridView_productos = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.button_agregar = new System.Windows.Forms.Button();
            this.button_recalcularInventario = new System.Windows.Forms.Button();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox3_productos = new System.Windows.Forms.GroupBox();
            this.dataGridView_detalleEgreso = new System.Windows.Forms.DataGridView();
            this.DGVCodProducto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVProducto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVMarca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTamano = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVUnidadMedida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVDisponible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTotalGranel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVProductoInventariado = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.button_verificarDisponibilidad = new System.Windows.Forms.Button();
            this.button_quitar = new System.Windows.Forms.Button();
            this.button_verProducto = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox_ayuda = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_productosInventario.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_productosInventario)).BeginInit();
            this.tabPage_productosTodos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_productos)).BeginInit();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBox3_productos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_detalleEgreso)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ayuda)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox_ayuda, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(852, 650);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(846, 44);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Seleccione bodega";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBox_empresa, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBox_direccion, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBox_bodega, 5, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 13);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(846, 31);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Empresa:";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(285, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Dirección:";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(567, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Bodega:";
            // 
            // comboBox_empresa
            // 
            this.comboBox_empresa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_empresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_empresa.FormattingEnabled = true;
            this.comboBox_empresa.Location = new System.Drawing.Point(73, 5);
            this.comboBox_empresa.Name = "comboBox_empresa";
            this.comboBox_empresa.Size = new System.Drawing.Size(206, 21);
            this.comboBox_empresa.TabIndex = 3;
            this.comboBox_empresa.SelectionChangeCommitted += new System.EventHandler(this.comboBox_empresa_SelectionChangeCommitted);
            this.comboBox_empresa.Leave += new System.EventHandler(this.comboBox_empresa_Leave);
            // 
            // comboBox_direccion
            // 
            this.comboBox_direccion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_direccion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_direccion.FormattingEnabled = true;
            this.comboBox_direccion.Location = new System.Drawing.Point(355, 5);
            this.comboBox_direccion.Name = "comboBox_direccion";
            this.comboBox_direccion.Size = new System.Drawing.Size(206, 21);
            this.comboBox_direccion.TabIndex = 4;
            this.comboBox_direccion.SelectionChangeCommitted += new System.EventHandler(this.comboBox_direccion_SelectionChangeCommitted);
            this.comboBox_direccion.Leave += new System.EventHandler(this.comboBox_direccion_Leave);
            // 
            // comboBox_bodega
            // 
            this.comboBox_bodega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_bodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_bodega.FormattingEnabled = true;
            this.comboBox_bodega.Location = new System.Drawing.Point(637, 5);
            this.comboBox_bodega.Name = "comboBox_bodega";
            this.comboBox_bodega.Size = new System.Drawing.Size(206, 21);
            this.comboBox_bodega.TabIndex = 5;
            this.comboBox_bodega.SelectionChangeCommitted += new System.EventHandler(this.comboBox_bodega_SelectionChangeCommitted);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 6;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 172F));
            this.tableLayoutPanel7.Controls.Add(this.richTextBox_observacion, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.button_guardarAprobar, 5, 0);
            this.tableLayoutPanel7.Controls.Add(this.button_guardar, 4, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 600);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(852, 50);
            this.tableLayoutPanel7.TabIndex = 3;
            // 
            // richTextBox_observacion
            // 
            this.richTextBox_observacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_observacion.Location = new System.Drawing.Point(81, 3);
            this.richTextBox_observacion.MaxLength = 200;
            this.richTextBox_observacion.Name = "richTextBox_observacion";
            this.richTextBox_observacion.Size = new System.Drawing.Size(306, 44);
            this.richTextBox_observacion.TabIndex = 8;
            this.richTextBox_observacion.Text = "";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(3, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Observación:";
            // 
            // button_guardarAprobar
            // 
            this.button_guardarAprobar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_guardarAprobar.Image = global::SIC.Properties.Resources.printerDiskKey;
            this.button_guardarAprobar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_guardarAprobar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_guardarAprobar.Location = new System.Drawing.Point(683, 24);
            this.button_guardarAprobar.Name = "button_guardarAprobar";
            this.button_guardarAprobar.Size = new System.Drawing.Size(166, 23);
            this.button_guardarAprobar.TabIndex = 18;
            this.button_guardarAprobar.Text = "Guardar, aprobar e imprimir";
            this.button_guardarAprobar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_guardarAprobar.UseVisualStyleBackColor = true;
            this.button_guardarAprobar.Click += new System.EventHandler(this.button_guardarAprobar_Click);
            // 
            // button_guardar
            // 
            this.button_guardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_guardar.Image = global::SIC.Properties.Resources.disk;
            this.button_guardar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_guardar.Location = new System.Drawing.Point(602, 24);
            this.button_guardar.Name = "button_guardar";
            this.button_guardar.Size = new System.Drawing.Size(75, 23);
            this.button_guardar.TabIndex = 17;
            this.button_guardar.Text = "Guardar ";
            this.button_guardar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_guardar.UseVisualStyleBackColor = true;
            this.button_guardar.Click += new System.EventHandler(this.button_guardar_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 73);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel5);
            this.splitContainer1.Size = new System.Drawing.Size(846, 524);
            this.splitContainer1.SplitterDistance = 271;
            this.splitContainer1.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel3);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(844, 269);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Busque y agregue productos";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel8, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(838, 250);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tabControl1, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(754, 250);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBox_top200);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.button_buscar);
            this.panel1.Controls.Add(this.textBox_filtroValor);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(754, 30);
            this.panel1.TabIndex = 1;
            // 
            // checkBox_top200
            // 
            this.checkBox_top200.AutoSize = true;
            this.checkBox_top200.Checked = true;
            this.checkBox_top200.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_top200.Location = new System.Drawing.Point(354, 7);
            this.checkBox_top200.Name = "checkBox_top200";
            this.checkBox_top200.Size = new System.Drawing.Size(213, 17);
            this.checkBox_top200.TabIndex = 2;
            this.checkBox_top200.Text = "Mostrar sólo los primeros 200 resultados";
            this.checkBox_top200.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(109, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Nombre del producto:";
            // 
            // button_buscar
            // 
            this.button_buscar.Image = global::SIC.Properties.Resources.find;
            this.button_buscar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_buscar.Location = new System.Drawing.Point(273, 3);
            this.button_buscar.Name = "button_buscar";
            this.button_buscar.Size = new System.Drawing.Size(75, 23);
            this.button_buscar.TabIndex = 1;
            this.button_buscar.Text = "Buscar  ";
            this.button_buscar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_buscar.UseVisualStyleBackColor = true;
            this.button_buscar.Click += new System.EventHandler(this.button_buscar_Click);
            // 
            // textBox_filtroValor
            // 
            this.textBox_filtroValor.Location = new System.Drawing.Point(118, 5);
            this.textBox_filtroValor.Name = "textBox_filtroValor";
            this.textBox_filtroValor.Size = new System.Drawing.Size(149, 20);
            this.textBox_filtroValor.TabIndex = 0;
            this.textBox_filtroValor.Enter += new System.EventHandler(this.textBox_filtroValor_Enter);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_productosInventario);
            this.tabControl1.Controls.Add(this.tabPage_productosTodos);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 33);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(748, 214);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage_productosInventario
            // 
            this.tabPage_productosInventario.Controls.Add(this.dataGridView_productosInventario);
            this.tabPage_productosInventario.Location = new System.Drawing.Point(4, 22);
            this.tabPage_productosInventario.Name = "tabPage_productosInventario";
            this.tabPage_productosInventario.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_productosInventario.Size = new System.Drawing.Size(740, 188);
            this.tabPage_productosInventario.TabIndex = 0;
            this.tabPage_productosInventario.Text = "Productos del inventario";
            this.tabPage_productosInventario.UseVisualStyleBackColor = true;
            // 
            // dataGridView_productosInventario
            // 
            this.dataGridView_productosInventario.AllowUserToAddRows = false;
            this.dataGridView_productosInventario.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_productosInventario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_productosInventario.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_productosInventario.Name = "dataGridView_productosInventario";
            this.dataGridView_productosInventario.ReadOnly = true;
            this.dataGridView_productosInventario.RowHeadersWidth = 15;
            this.dataGridView_productosInventario.Size = new System.Drawing.Size(734, 182);
            this.dataGridView_productosInventario.StandardTab = true;
            this.dataGridView_productosInventario.TabIndex = 0;
            this.dataGridView_productosInventario.DoubleClick += new System.EventHandler(this.dataGridView_productosInventario_DoubleClick);
            // 
            // tabPage_productosTodos
            // 
            this.tabPage_productosTodos.Controls.Add(this.dataGridView_productos);
            this.tabPage_productosTodos.Location = new System.Drawing.Point(4, 22);
            this.tabPage_productosTodos.Name = "tabPage_productosTodos";
            this.tabPage_productosTodos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_productosTodos.Size = new System.Drawing.Size(740, 188);
            this.tabPage_productosTodos.TabIndex = 1;
            this.tabPage_productosTodos.Text = "Todos los productos";
            this.tabPage_productosTodos.UseVisualStyleBackColor = true;
            // 
            // dataGridView_productos
            // 
            this.dataGridView_productos.AllowUserToAddRows = false;
            this.dataGridView_productos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_productos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_productos.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_productos.Name = "dataGridView_productos";
            this.dataGridView_productos.ReadOnly = true;
            this.dataGridView_productos.RowHeadersWidth = 15;
            this.dataGridView_productos.Size = new System.Drawing.Size(734, 182);
            this.dataGridView_productos.StandardTab = true;
            this.dataGridView_productos.TabIndex = 2;
            this.dataGridView_productos.DoubleClick += new System.EventHandler(this.dataGridView_productos_DoubleClick);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.button_agregar, 0, 6);
            this.tableLayoutPanel8.Controls.Add(this.button_recalcularInventario, 0, 3);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(754, 0);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 7;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(84, 250);
            this.tableLayoutPanel8.TabIndex = 1;
            // 
            // button_agregar
            // 
            this.button_agregar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_agregar.Image = global::SIC.Properties.Resources.arrow_down;
            this.button_agregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_agregar.Location = new System.Drawing.Point(4, 222);
            this.button_agregar.Name = "button_agregar";
            this.button_agregar.Size = new System.Drawing.Size(75, 23);
            this.button_agregar.TabIndex = 1;
            this.button_agregar.Text = "Agregar  ";
            this.button_agregar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_agregar.UseVisualStyleBackColor = true;
            this.button_agregar.Click += new System.EventHandler(this.button_agregar_Click);
            // 
            // button_recalcularInventario
            // 
            this.button_recalcularInventario.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_recalcularInventario.Image = global::SIC.Properties.Resources.cog;
            this.button_recalcularInventario.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_recalcularInventario.Location = new System.Drawing.Point(4, 101);
            this.button_recalcularInventario.Name = "button_recalcularInventario";
            this.button_recalcularInventario.Size = new System.Drawing.Size(75, 46);
            this.button_recalcularInventario.TabIndex = 2;
            this.button_recalcularInventario.Text = "Actualizar\r\nInventario";
            this.button_recalcularInventario.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_recalcularInventario.UseVisualStyleBackColor = true;
            this.button_recalcularInventario.Click += new System.EventHandler(this.button_recalcularInventario_Click);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel5.Controls.Add(this.groupBox3_productos, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(844, 247);
            this.tableLayoutPanel5.TabIndex = 2;
            // 
            // groupBox3_productos
            // 
            this.groupBox3_productos.Controls.Add(this.dataGridView_detalleEgreso);
            this.groupBox3_productos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3_productos.Location = new System.Drawing.Point(3, 3);
            this.groupBox3_productos.Name = "groupBox3_productos";
            this.groupBox3_productos.Size = new System.Drawing.Size(754, 221);
            this.groupBox3_productos.TabIndex = 4;
            this.groupBox3_productos.TabStop = false;
            this.groupBox3_productos.Text = "Revise productos";
            // 
            // dataGridView_detalleEgreso
            // 
            this.dataGridView_detalleEgreso.AllowUserToAddRows = false;
            this.dataGridView_detalleEgreso.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_detalleEgreso.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_detalleEgreso.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DGVCodProducto,
            this.DGVProducto,
            this.DGVMarca,
            this.DGVTamano,
            this.DGVUnidadMedida,
            this.DGVCantidad,
            this.DGVDisponible,
            this.DGVTotalGranel,
            this.DGVProductoInventariado});
            this.dataGridView_detalleEgreso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_detalleEgreso.Location = new System.Drawing.Point(3, 16);
            this.dataGridView_detalleEgreso.Name = "dataGridView_detalleEgreso";
            this.dataGridView_detalleEgreso.RowHeadersWidth = 15;
            this.dataGridView_detalleEgreso.Size = new System.Drawing.Size(748, 202);
            this.dataGridView_detalleEgreso.StandardTab = true;
            this.dataGridView_detalleEgreso.TabIndex = 5;
            this.dataGridView_detalleEgreso.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_detalleEgreso_CellEndEdit);
            // 
            // DGVCodProducto
            // 
            this.DGVCodProducto.FillWeight = 73.308F;
            this.DGVCodProducto.HeaderText = "Código Producto";
            this.DGVCodProducto.Name = "DGVCodProducto";
            this.DGVCodProducto.ReadOnly = true;
            // 
            // DGVProducto
            // 
            this.DGVProducto.FillWeight = 203.0457F;
            this.DGVProducto.HeaderText = "Producto";
            this.DGVProducto.Name = "DGVProducto";
            this.DGVProducto.ReadOnly = true;
            // 
            // DGVMarca
            // 
            this.DGVMarca.HeaderText = "Descripción";
            this.DGVMarca.Name = "DGVMarca";
            // 
            // DGVTamano
            // 
            this.DGVTamano.FillWeight = 73.52689F;
            this.DGVTamano.HeaderText = "Tamaño";
            this.DGVTamano.Name = "DGVTamano";
            this.DGVTamano.ReadOnly = true;
            // 
            // DGVUnidadMedida
            // 
            this.DGVUnidadMedida.FillWeight = 77.52964F;
            this.DGVUnidadMedida.HeaderText = "Unidad Medida";
            this.DGVUnidadMedida.Name = "DGVUnidadMedida";
            this.DGVUnidadMedida.ReadOnly = true;
            // 
            // DGVCantidad
            // 
            this.DGVCantidad.FillWeight = 72.58981F;
            this.DGVCantidad.HeaderText = "Cantidad";
            this.DGVCantidad.Name = "DGVCantidad";
            // 
            // DGVDisponible
            // 
            this.DGVDisponible.HeaderText = "Disponible";
            this.DGVDisponible.Name = "DGVDisponible";
            this.DGVDisponible.ReadOnly = true;
            // 
            // DGVTotalGranel
            // 
            this.DGVTotalGranel.HeaderText = "Total Kg, Lt o Un";
            this.DGVTotalGranel.Name = "DGVTotalGranel";
            this.DGVTotalGranel.ReadOnly = true;
            // 
            // DGVProductoInventariado
            // 
            this.DGVProductoInventariado.HeaderText = "Producto Inventariado";
            this.DGVProductoInventariado.Name = "DGVProductoInventariado";
            this.DGVProductoInventariado.ReadOnly = true;
            this.DGVProductoInventariado.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DGVProductoInventariado.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.button_verificarDisponibilidad, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.button_quitar, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.button_verProducto, 0, 2);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(760, 0);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 5;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(84, 227);
            this.tableLayoutPanel6.TabIndex = 5;
            // 
            // button_verificarDisponibilidad
            // 
            this.button_verificarDisponibilidad.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button_verificarDisponibilidad.Image = global::SIC.Properties.Resources.accept;
            this.button_verificarDisponibilidad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_verificarDisponibilidad.Location = new System.Drawing.Point(6, 192);
            this.button_verificarDisponibilidad.Name = "button_verificarDisponibilidad";
            this.button_verificarDisponibilidad.Size = new System.Drawing.Size(75, 23);
            this.button_verificarDisponibilidad.TabIndex = 22;
            this.button_verificarDisponibilidad.Text = "Validar  ";
            this.button_verificarDisponibilidad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_verificarDisponibilidad.UseVisualStyleBackColor = true;
            this.button_verificarDisponibilidad.Click += new System.EventHandler(this.button_verificarDisponibilidad_Click);
            // 
            // button_quitar
            // 
            this.button_quitar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button_quitar.Image = global::SIC.Properties.Resources.minus;
            this.button_quitar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_quitar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_quitar.Location = new System.Drawing.Point(6, 11);
            this.button_quitar.Name = "button_quitar";
            this.button_quitar.Size = new System.Drawing.Size(75, 23);
            this.button_quitar.TabIndex = 2;
            this.button_quitar.Text = "Quitar  ";
            this.button_quitar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_quitar.UseVisualStyleBackColor = true;
            this.button_quitar.Click += new System.EventHandler(this.button_quitar_Click);
            // 
            // button_verProducto
            // 
            this.button_verProducto.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button_verProducto.Image = global::SIC.Properties.Resources.clipboard_text;
            this.button_verProducto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_verProducto.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_verProducto.Location = new System.Drawing.Point(6, 101);
            this.button_verProducto.Name = "button_verProducto";
            this.button_verProducto.Size = new System.Drawing.Size(75, 23);
            this.button_verProducto.TabIndex = 3;
            this.button_verProducto.Text = "Ver Prod.";
            this.button_verProducto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_verProducto.UseVisualStyleBackColor = true;
            this.button_verProducto.Click += new System.EventHandler(this.button_verProducto_Click);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.IndianRed;
            this.label4.Location = new System.Drawing.Point(613, 230);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Hay productos sin stock";
            // 
            // pictureBox_ayuda
            // 
            this.pictureBox_ayuda.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox_ayuda.Image = global::SIC.Properties.Resources.help;
            this.pictureBox_ayuda.Location = new System.Drawing.Point(832, 0);
            this.pictureBox_ayuda.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_ayuda.Name = "pictureBox_ayuda";
            this.pictureBox_ayuda.Size = new System.Drawing.Size(20, 20);
            this.pictureBox_ayuda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox_ayuda.TabIndex = 5;
            this.pictureBox_ayuda.TabStop = false;
            this.pictureBox_ayuda.Click += new System.EventHandler(this.pictureBox_ayuda_Click);
            // 
            // G_Egreso3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(872, 660);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "G_Egreso3";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Egreso de productos sin guía";
            this.Shown += new System.EventHandler(this.G_Egreso3_Shown);
            this.ResizeEnd += new System.EventHandler(this.G_Egreso3_ResizeEnd);
            this.Resize += new System.EventHandler(this.G_Egreso3_Resize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_productosInventario.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_productosInventario)).EndInit();
            this.tabPage_productosTodos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_productos)).EndInit();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupBox3_productos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_detalleEgreso)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ayuda)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_empresa;
        private System.Windows.Forms.ComboBox comboBox_direccion;
        private System.Windows.Forms.ComboBox comboBox_bodega;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBox_top200;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button_buscar;
        private System.Windows.Forms.TextBox textBox_filtroValor;
        private System.Windows.Forms.DataGridView dataGridView_productos;
        private System.Windows.Forms.Button button_agregar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.GroupBox groupBox3_productos;
        private System.Windows.Forms.DataGridView dataGridView_detalleEgreso;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RichTextBox richTextBox_observacion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button button_verificarDisponibilidad;
        private System.Windows.Forms.Button button_quitar;
        private System.Windows.Forms.Button button_verProducto;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Button button_guardar;
        private System.Windows.Forms.Button button_guardarAprobar;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox pictureBox_ayuda;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_productosInventario;
        private System.Windows.Forms.TabPage tabPage_productosTodos;
        private System.Windows.Forms.DataGridView dataGridView_productosInventario;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Button button_recalcularInventario;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCodProducto;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVProducto;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVMarca;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTamano;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVUnidadMedida;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCantidad;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVDisponible;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTotalGranel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DGVProductoInventariado;
    }
}
