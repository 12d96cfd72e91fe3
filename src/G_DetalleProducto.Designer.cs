namespace SIC
{
    public partial class G_DetalleProducto
    {
        /// <summary>
        /// In the root layout, row 0 is fixed at 135 px for the format header and row 1 takes the
        /// rest for the tabs (462 - 135 = 327 px).
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label_producto;
        private System.Windows.Forms.Label label_descripcionAdicional;
        private System.Windows.Forms.Label label_tamano;
        private System.Windows.Forms.Label label_pesoBruto;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label_codProducto;
        private System.Windows.Forms.Label label_tipoProducto;
        private System.Windows.Forms.Label label_impuesto;
        private System.Windows.Forms.Label label_codCookchill;
        private System.Windows.Forms.Label label_vigente;
        /// <summary>
        /// Tabs appear in the order they are added: base/derived first, then suppliers, then
        /// purchases. SelectedIndex 0 opens on the first.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_ofrecido;
        private System.Windows.Forms.TabPage tabPage_ultimasCompras;
        /// <summary>
        /// Both grids are read-only and have no new-row line, so they only display the bound
        /// tables.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_ofrecido;
        private System.Windows.Forms.DataGridView dataGridView_ultimasCompras;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label_sinonimos1;
        private System.Windows.Forms.Label label_sinonimos2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label_esalimento;
        private System.Windows.Forms.TabPage tabPage_materialDerivado;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label_codMaterial;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label_nombreMaterial;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label_descripcionMaterial;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label_sinonimo1Material;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label_sinonimo2Material;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label_tipoProductoMaterial;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label_esAlimentoMaterial;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label_impuestoMaterial;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label_vigenteMaterial;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label_codDerivado;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label_nombreDerivado;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label_descripcionDerivado;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label_sinonimo1Derivado;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label_sinonimo2Derivado;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label_tipoProductoDerivado;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label_impuestoDerivado;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label_vigenteDerivado;
        /// <summary>
        /// This stays null unless components are added to it, and Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer.
            // base.Dispose runs in both cases and disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the header panel, two 120 px columns hold captions and two 50% columns share the
        /// remaining 700 - 240 = 460 px, 230 each. That puts values at x 123 and the second
        /// captions at 353. Its six rows of about 16.67% give roughly 21 px each out of 129. Layout
        /// stays suspended while controls are added and is resumed at the end, so it is computed
        /// once.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            label2 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label_producto = new System.Windows.Forms.Label();
            label_descripcionAdicional = new System.Windows.Forms.Label();
            label_tamano = new System.Windows.Forms.Label();
            label_pesoBruto = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label_codProducto = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label_tipoProducto = new System.Windows.Forms.Label();
            label_impuesto = new System.Windows.Forms.Label();
            label_codCookchill = new System.Windows.Forms.Label();
            label_vigente = new System.Windows.Forms.Label();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage_ofrecido = new System.Windows.Forms.TabPage();
            dataGridView_ofrecido = new System.Windows.Forms.DataGridView();
            tabPage_ultimasCompras = new System.Windows.Forms.TabPage();
            dataGridView_ultimasCompras = new System.Windows.Forms.DataGridView();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label_sinonimos1 = new System.Windows.Forms.Label();
            label_sinonimos2 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label_esalimento = new System.Windows.Forms.Label();
            tabPage_materialDerivado = new System.Windows.Forms.TabPage();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();

            label13 = new System.Windows.Forms.Label();
            label_codMaterial = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label_nombreMaterial = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label_descripcionMaterial = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label_sinonimo1Material = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label_sinonimo2Material = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label_tipoProductoMaterial = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            label_esAlimentoMaterial = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            label_impuestoMaterial = new System.Windows.Forms.Label();
            label29 = new System.Windows.Forms.Label();
            label_vigenteMaterial = new System.Windows.Forms.Label();

            label31 = new System.Windows.Forms.Label();
            label_codDerivado = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            label_nombreDerivado = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            label_descripcionDerivado = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            label_sinonimo1Derivado = new System.Windows.Forms.Label();
            label39 = new System.Windows.Forms.Label();
            label_sinonimo2Derivado = new System.Windows.Forms.Label();
            label41 = new System.Windows.Forms.Label();
            label_tipoProductoDerivado = new System.Windows.Forms.Label();
            label43 = new System.Windows.Forms.Label();
            label_impuestoDerivado = new System.Windows.Forms.Label();
            label45 = new System.Windows.Forms.Label();
            label_vigenteDerivado = new System.Windows.Forms.Label();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage_ofrecido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_ofrecido).BeginInit();
            tabPage_ultimasCompras.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_ultimasCompras).BeginInit();
            tabPage_materialDerivado.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel4, 0, 0);
            tableLayoutPanel1.Controls.Add(tabControl1, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(706, 462);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 4;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel4.Controls.Add(label2, 0, 1);
            tableLayoutPanel4.Controls.Add(label4, 0, 2);
            tableLayoutPanel4.Controls.Add(label3, 0, 3);
            tableLayoutPanel4.Controls.Add(label_producto, 1, 1);
            tableLayoutPanel4.Controls.Add(label_descripcionAdicional, 1, 2);
            tableLayoutPanel4.Controls.Add(label_tamano, 1, 3);
            tableLayoutPanel4.Controls.Add(label7, 0, 0);
            tableLayoutPanel4.Controls.Add(label_codProducto, 1, 0);
            tableLayoutPanel4.Controls.Add(label12, 2, 2);
            tableLayoutPanel4.Controls.Add(label1, 2, 3);
            tableLayoutPanel4.Controls.Add(label_tipoProducto, 3, 0);
            tableLayoutPanel4.Controls.Add(label_impuesto, 3, 2);
            tableLayoutPanel4.Controls.Add(label_codCookchill, 3, 3);
            tableLayoutPanel4.Controls.Add(label5, 2, 0);
            tableLayoutPanel4.Controls.Add(label_pesoBruto, 3, 1);
            tableLayoutPanel4.Controls.Add(label6, 2, 1);
            tableLayoutPanel4.Controls.Add(label8, 0, 4);
            tableLayoutPanel4.Controls.Add(label9, 0, 5);
            tableLayoutPanel4.Controls.Add(label_sinonimos1, 1, 4);
            tableLayoutPanel4.Controls.Add(label_sinonimos2, 1, 5);
            tableLayoutPanel4.Controls.Add(label_vigente, 3, 5);
            tableLayoutPanel4.Controls.Add(label11, 2, 5);
            tableLayoutPanel4.Controls.Add(label10, 2, 4);
            tableLayoutPanel4.Controls.Add(label_esalimento, 3, 4);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 6;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67083F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66583F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66583F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66583F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66583F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66583F));
            tableLayoutPanel4.Size = new System.Drawing.Size(700, 129);
            tableLayoutPanel4.TabIndex = 5;
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 25);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 13);
            label2.TabIndex = 3;
            label2.Text = "Producto:";
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(3, 46);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(111, 13);
            label4.TabIndex = 8;
            label4.Text = "Descripción adicional:";
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(3, 67);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(49, 13);
            label3.TabIndex = 5;
            label3.Text = "Tamaño:";
            // 
            // label6
            // 
            label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(353, 25);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(62, 13);
            label6.TabIndex = 33;
            label6.Text = "Peso Bruto:";
            // 
            // label_producto
            // 
            label_producto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_producto.AutoSize = true;
            label_producto.Location = new System.Drawing.Point(123, 25);
            label_producto.Name = "label_producto";
            label_producto.Size = new System.Drawing.Size(35, 13);
            label_producto.TabIndex = 40;
            label_producto.Text = "label7";
            // 
            // label_descripcionAdicional
            // 
            label_descripcionAdicional.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_descripcionAdicional.AutoSize = true;
            label_descripcionAdicional.Location = new System.Drawing.Point(123, 46);
            label_descripcionAdicional.Name = "label_descripcionAdicional";
            label_descripcionAdicional.Size = new System.Drawing.Size(35, 13);
            label_descripcionAdicional.TabIndex = 41;
            label_descripcionAdicional.Text = "label9";
            // 
            // label_tamano
            // 
            label_tamano.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_tamano.AutoSize = true;
            label_tamano.Location = new System.Drawing.Point(123, 67);
            label_tamano.Name = "label_tamano";
            label_tamano.Size = new System.Drawing.Size(41, 13);
            label_tamano.TabIndex = 42;
            label_tamano.Text = "label10";
            // 
            // label_pesoBruto
            // 
            label_pesoBruto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_pesoBruto.AutoSize = true;
            label_pesoBruto.Location = new System.Drawing.Point(473, 25);
            label_pesoBruto.Name = "label_pesoBruto";
            label_pesoBruto.Size = new System.Drawing.Size(41, 13);
            label_pesoBruto.TabIndex = 44;
            label_pesoBruto.Text = "label15";
            // 
            // label7
            // 
            label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(3, 4);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(84, 13);
            label7.TabIndex = 50;
            label7.Text = "Código Formato:";
            // 
            // label_codProducto
            // 
            label_codProducto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_codProducto.AutoSize = true;
            label_codProducto.Location = new System.Drawing.Point(123, 4);
            label_codProducto.Name = "label_codProducto";
            label_codProducto.Size = new System.Drawing.Size(41, 13);
            label_codProducto.TabIndex = 51;
            label_codProducto.Text = "label21";
            // 
            // label5
            // 
            label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(353, 4);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(77, 13);
            label5.TabIndex = 10;
            label5.Text = "Tipo Producto:";
            // 
            // label12
            // 
            label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(353, 46);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(53, 13);
            label12.TabIndex = 28;
            label12.Text = "Impuesto:";
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(353, 67);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(90, 13);
            label1.TabIndex = 39;
            label1.Text = "Código CookChill:";
            // 
            // label11
            // 
            label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(353, 110);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(46, 13);
            label11.TabIndex = 26;
            label11.Text = "Vigente:";
            // 
            // label_tipoProducto
            // 
            label_tipoProducto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_tipoProducto.AutoSize = true;
            label_tipoProducto.Location = new System.Drawing.Point(473, 4);
            label_tipoProducto.Name = "label_tipoProducto";
            label_tipoProducto.Size = new System.Drawing.Size(41, 13);
            label_tipoProducto.TabIndex = 45;
            label_tipoProducto.Text = "label16";
            // 
            // label_impuesto
            // 
            label_impuesto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_impuesto.AutoSize = true;
            label_impuesto.Location = new System.Drawing.Point(473, 46);
            label_impuesto.Name = "label_impuesto";
            label_impuesto.Size = new System.Drawing.Size(41, 13);
            label_impuesto.TabIndex = 47;
            label_impuesto.Text = "label18";
            // 
            // label_codCookchill
            // 
            label_codCookchill.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_codCookchill.AutoSize = true;
            label_codCookchill.Location = new System.Drawing.Point(473, 67);
            label_codCookchill.Name = "label_codCookchill";
            label_codCookchill.Size = new System.Drawing.Size(41, 13);
            label_codCookchill.TabIndex = 48;
            label_codCookchill.Text = "label19";
            // 
            // label_vigente
            // 
            label_vigente.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_vigente.AutoSize = true;
            label_vigente.Location = new System.Drawing.Point(473, 110);
            label_vigente.Name = "label_vigente";
            label_vigente.Size = new System.Drawing.Size(41, 13);
            label_vigente.TabIndex = 49;
            label_vigente.Text = "label20";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage_materialDerivado);
            tabControl1.Controls.Add(tabPage_ofrecido);
            tabControl1.Controls.Add(tabPage_ultimasCompras);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(3, 138);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(700, 321);
            tabControl1.TabIndex = 6;
            // 
            // tabPage_ofrecido
            // 
            tabPage_ofrecido.Controls.Add(dataGridView_ofrecido);
            tabPage_ofrecido.Location = new System.Drawing.Point(4, 22);
            tabPage_ofrecido.Name = "tabPage_ofrecido";
            tabPage_ofrecido.Padding = new System.Windows.Forms.Padding(3);
            tabPage_ofrecido.Size = new System.Drawing.Size(692, 295);
            tabPage_ofrecido.TabIndex = 0;
            tabPage_ofrecido.Text = "Ofrecido por";
            tabPage_ofrecido.UseVisualStyleBackColor = true;
            // 
            // dataGridView_ofrecido
            // 
            dataGridView_ofrecido.AllowUserToAddRows = false;
            dataGridView_ofrecido.AllowUserToDeleteRows = false;
            dataGridView_ofrecido.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_ofrecido.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView_ofrecido.Location = new System.Drawing.Point(3, 3);
            dataGridView_ofrecido.Name = "dataGridView_ofrecido";
            dataGridView_ofrecido.ReadOnly = true;
            dataGridView_ofrecido.RowHeadersWidth = 15;
            dataGridView_ofrecido.Size = new System.Drawing.Size(686, 289);
            dataGridView_ofrecido.StandardTab = true;
            dataGridView_ofrecido.TabIndex = 0;
            // 
            // tabPage_ultimasCompras
            // 
            tabPage_ultimasCompras.Controls.Add(dataGridView_ultimasCompras);
            tabPage_ultimasCompras.Location = new System.Drawing.Point(4, 22);
            tabPage_ultimasCompras.Name = "tabPage_ultimasCompras";
            tabPage_ultimasCompras.Padding = new System.Windows.Forms.Padding(3);
            tabPage_ultimasCompras.Size = new System.Drawing.Size(692, 295);
            tabPage_ultimasCompras.TabIndex = 1;
            tabPage_ultimasCompras.Text = "Últimas compras";
            tabPage_ultimasCompras.UseVisualStyleBackColor = true;
            // 
            // dataGridView_ultimasCompras
            // 
            dataGridView_ultimasCompras.AllowUserToAddRows = false;
            dataGridView_ultimasCompras.AllowUserToDeleteRows = false;
            dataGridView_ultimasCompras.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_ultimasCompras.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView_ultimasCompras.Location = new System.Drawing.Point(3, 3);
            dataGridView_ultimasCompras.Name = "dataGridView_ultimasCompras";
            dataGridView_ultimasCompras.ReadOnly = true;
            dataGridView_ultimasCompras.RowHeadersWidth = 15;
            dataGridView_ultimasCompras.Size = new System.Drawing.Size(686, 289);
            dataGridView_ultimasCompras.StandardTab = true;
            dataGridView_ultimasCompras.TabIndex = 0;
            // 
            // label8
            // 
            label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(3, 88);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(67, 13);
            label8.TabIndex = 52;
            label8.Text = "Sinónimos 1:";
            // 
            // label9
            // 
            label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(3, 110);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(67, 13);
            label9.TabIndex = 53;
            label9.Text = "Sinónimos 2:";
            // 
            // label_sinonimos1
            // 
            label_sinonimos1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_sinonimos1.AutoSize = true;
            label_sinonimos1.Location = new System.Drawing.Point(123, 88);
            label_sinonimos1.Name = "label_sinonimos1";
            label_sinonimos1.Size = new System.Drawing.Size(41, 13);
            label_sinonimos1.TabIndex = 54;
            label_sinonimos1.Text = "label10";
            // 
            // label_sinonimos2
            // 
            label_sinonimos2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_sinonimos2.AutoSize = true;
            label_sinonimos2.Location = new System.Drawing.Point(123, 110);
            label_sinonimos2.Name = "label_sinonimos2";
            label_sinonimos2.Size = new System.Drawing.Size(41, 13);
            label_sinonimos2.TabIndex = 55;
            label_sinonimos2.Text = "label13";
            // 
            // label10
            // 
            label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(353, 88);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(76, 13);
            label10.TabIndex = 56;
            label10.Text = "¿Es alimento?:";
            // 
            // label_esalimento
            // 
            label_esalimento.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_esalimento.AutoSize = true;
            label_esalimento.Location = new System.Drawing.Point(473, 88);
            label_esalimento.Name = "label_esalimento";
            label_esalimento.Size = new System.Drawing.Size(41, 13);
            label_esalimento.TabIndex = 57;
            label_esalimento.Text = "label13";
            // 
            // tabPage_materialDerivado
            // 
            tabPage_materialDerivado.Controls.Add(tableLayoutPanel2);
            tabPage_materialDerivado.Location = new System.Drawing.Point(4, 22);
            tabPage_materialDerivado.Name = "tabPage_materialDerivado";
            tabPage_materialDerivado.Padding = new System.Windows.Forms.Padding(3);
            tabPage_materialDerivado.Size = new System.Drawing.Size(692, 295);
            tabPage_materialDerivado.TabIndex = 2;
            tabPage_materialDerivado.Text = "Producto Base";
            tabPage_materialDerivado.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel2.Controls.Add(groupBox2, 1, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.Size = new System.Drawing.Size(686, 289);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanel3);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(337, 283);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Producto Base";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tableLayoutPanel5);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(346, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(337, 283);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Producto derivado";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel3.Controls.Add(label13, 0, 0);
            tableLayoutPanel3.Controls.Add(label_codMaterial, 1, 0);
            tableLayoutPanel3.Controls.Add(label15, 0, 1);
            tableLayoutPanel3.Controls.Add(label_nombreMaterial, 1, 1);
            tableLayoutPanel3.Controls.Add(label17, 0, 2);
            tableLayoutPanel3.Controls.Add(label_descripcionMaterial, 1, 2);
            tableLayoutPanel3.Controls.Add(label19, 0, 3);
            tableLayoutPanel3.Controls.Add(label_sinonimo1Material, 1, 3);
            tableLayoutPanel3.Controls.Add(label21, 0, 4);
            tableLayoutPanel3.Controls.Add(label_sinonimo2Material, 1, 4);
            tableLayoutPanel3.Controls.Add(label23, 0, 5);
            tableLayoutPanel3.Controls.Add(label_tipoProductoMaterial, 1, 5);
            tableLayoutPanel3.Controls.Add(label25, 0, 6);
            tableLayoutPanel3.Controls.Add(label_esAlimentoMaterial, 1, 6);
            tableLayoutPanel3.Controls.Add(label27, 0, 7);
            tableLayoutPanel3.Controls.Add(label_impuestoMaterial, 1, 7);
            tableLayoutPanel3.Controls.Add(label29, 0, 8);
            tableLayoutPanel3.Controls.Add(label_vigenteMaterial, 1, 8);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 9;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel3.Size = new System.Drawing.Size(331, 264);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel5.Controls.Add(label31, 0, 0);
            tableLayoutPanel5.Controls.Add(label_codDerivado, 1, 0);
            tableLayoutPanel5.Controls.Add(label33, 0, 1);
            tableLayoutPanel5.Controls.Add(label_nombreDerivado, 1, 1);
            tableLayoutPanel5.Controls.Add(label35, 0, 2);
            tableLayoutPanel5.Controls.Add(label_descripcionDerivado, 1, 2);
            tableLayoutPanel5.Controls.Add(label37, 0, 3);
            tableLayoutPanel5.Controls.Add(label_sinonimo1Derivado, 1, 3);
            tableLayoutPanel5.Controls.Add(label39, 0, 4);
            tableLayoutPanel5.Controls.Add(label_sinonimo2Derivado, 1, 4);
            tableLayoutPanel5.Controls.Add(label41, 0, 5);
            tableLayoutPanel5.Controls.Add(label_tipoProductoDerivado, 1, 5);
            tableLayoutPanel5.Controls.Add(label43, 0, 6);
            tableLayoutPanel5.Controls.Add(label_impuestoDerivado, 1, 6);
            tableLayoutPanel5.Controls.Add(label45, 0, 7);
            tableLayoutPanel5.Controls.Add(label_vigenteDerivado, 1, 7);
            tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 8;
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel5.Size = new System.Drawing.Size(331, 264);
            tableLayoutPanel5.TabIndex = 0;
            // 
            // label13
            // 
            label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(3, 8);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(83, 13);
            label13.TabIndex = 0;
            label13.Text = "Código Material:";
            // 
            // label_codMaterial
            // 
            label_codMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_codMaterial.AutoSize = true;
            label_codMaterial.Location = new System.Drawing.Point(168, 8);
            label_codMaterial.Name = "label_codMaterial";
            label_codMaterial.Size = new System.Drawing.Size(41, 13);
            label_codMaterial.TabIndex = 1;
            label_codMaterial.Text = "label14";
            // 
            // label15
            // 
            label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(3, 37);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(53, 13);
            label15.TabIndex = 2;
            label15.Text = "Producto:";
            // 
            // label_nombreMaterial
            // 
            label_nombreMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_nombreMaterial.AutoSize = true;
            label_nombreMaterial.Location = new System.Drawing.Point(168, 37);
            label_nombreMaterial.Name = "label_nombreMaterial";
            label_nombreMaterial.Size = new System.Drawing.Size(41, 13);
            label_nombreMaterial.TabIndex = 3;
            label_nombreMaterial.Text = "label16";
            // 
            // label17
            // 
            label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(3, 66);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(111, 13);
            label17.TabIndex = 4;
            label17.Text = "Descripción adicional:";
            // 
            // label_descripcionMaterial
            // 
            label_descripcionMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_descripcionMaterial.AutoSize = true;
            label_descripcionMaterial.Location = new System.Drawing.Point(168, 66);
            label_descripcionMaterial.Name = "label_descripcionMaterial";
            label_descripcionMaterial.Size = new System.Drawing.Size(41, 13);
            label_descripcionMaterial.TabIndex = 5;
            label_descripcionMaterial.Text = "label18";
            // 
            // label19
            // 
            label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(3, 95);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(67, 13);
            label19.TabIndex = 6;
            label19.Text = "Sinonimos 1:";
            // 
            // label_sinonimo1Material
            // 
            label_sinonimo1Material.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_sinonimo1Material.AutoSize = true;
            label_sinonimo1Material.Location = new System.Drawing.Point(168, 95);
            label_sinonimo1Material.Name = "label_sinonimo1Material";
            label_sinonimo1Material.Size = new System.Drawing.Size(41, 13);
            label_sinonimo1Material.TabIndex = 7;
            label_sinonimo1Material.Text = "label20";
            // 
            // label21
            // 
            label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(3, 124);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(67, 13);
            label21.TabIndex = 8;
            label21.Text = "Sinonimos 2:";
            // 
            // label_sinonimo2Material
            // 
            label_sinonimo2Material.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_sinonimo2Material.AutoSize = true;
            label_sinonimo2Material.Location = new System.Drawing.Point(168, 124);
            label_sinonimo2Material.Name = "label_sinonimo2Material";
            label_sinonimo2Material.Size = new System.Drawing.Size(41, 13);
            label_sinonimo2Material.TabIndex = 9;
            label_sinonimo2Material.Text = "label22";
            // 
            // label23
            // 
            label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(3, 153);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(77, 13);
            label23.TabIndex = 10;
            label23.Text = "Tipo Producto:";
            // 
            // label_tipoProductoMaterial
            // 
            label_tipoProductoMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_tipoProductoMaterial.AutoSize = true;
            label_tipoProductoMaterial.Location = new System.Drawing.Point(168, 153);
            label_tipoProductoMaterial.Name = "label_tipoProductoMaterial";
            label_tipoProductoMaterial.Size = new System.Drawing.Size(41, 13);
            label_tipoProductoMaterial.TabIndex = 11;
            label_tipoProductoMaterial.Text = "label24";
            // 
            // label25
            // 
            label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(3, 182);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(76, 13);
            label25.TabIndex = 12;
            label25.Text = "¿Es alimento?:";
            // 
            // label_esAlimentoMaterial
            // 
            label_esAlimentoMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_esAlimentoMaterial.AutoSize = true;
            label_esAlimentoMaterial.Location = new System.Drawing.Point(168, 182);
            label_esAlimentoMaterial.Name = "label_esAlimentoMaterial";
            label_esAlimentoMaterial.Size = new System.Drawing.Size(41, 13);
            label_esAlimentoMaterial.TabIndex = 13;
            label_esAlimentoMaterial.Text = "label26";
            // 
            // label27
            // 
            label27.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(3, 211);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(53, 13);
            label27.TabIndex = 14;
            label27.Text = "Impuesto:";
            // 
            // label_impuestoMaterial
            // 
            label_impuestoMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_impuestoMaterial.AutoSize = true;
            label_impuestoMaterial.Location = new System.Drawing.Point(168, 211);
            label_impuestoMaterial.Name = "label_impuestoMaterial";
            label_impuestoMaterial.Size = new System.Drawing.Size(41, 13);
            label_impuestoMaterial.TabIndex = 15;
            label_impuestoMaterial.Text = "label28";
            // 
            // label29
            // 
            label29.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label29.AutoSize = true;
            label29.Location = new System.Drawing.Point(3, 241);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(58, 13);
            label29.TabIndex = 16;
            label29.Text = "¿Vigente?:";
            // 
            // label_vigenteMaterial
            // 
            label_vigenteMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_vigenteMaterial.AutoSize = true;
            label_vigenteMaterial.Location = new System.Drawing.Point(168, 241);
            label_vigenteMaterial.Name = "label_vigenteMaterial";
            label_vigenteMaterial.Size = new System.Drawing.Size(41, 13);
            label_vigenteMaterial.TabIndex = 17;
            label_vigenteMaterial.Text = "label30";
            // 
            // label31
            // 
            label31.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(3, 10);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(89, 13);
            label31.TabIndex = 0;
            label31.Text = "Código Derivado:";
            // 
            // label_codDerivado
            // 
            label_codDerivado.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_codDerivado.AutoSize = true;
            label_codDerivado.Location = new System.Drawing.Point(168, 10);
            label_codDerivado.Name = "label_codDerivado";
            label_codDerivado.Size = new System.Drawing.Size(41, 13);
            label_codDerivado.TabIndex = 1;
            label_codDerivado.Text = "label32";
            // 
            // label33
            // 
            label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(3, 43);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(53, 13);
            label33.TabIndex = 2;
            label33.Text = "Producto:";
            // 
            // label_nombreDerivado
            // 
            label_nombreDerivado.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_nombreDerivado.AutoSize = true;
            label_nombreDerivado.Location = new System.Drawing.Point(168, 43);
            label_nombreDerivado.Name = "label_nombreDerivado";
            label_nombreDerivado.Size = new System.Drawing.Size(41, 13);
            label_nombreDerivado.TabIndex = 3;
            label_nombreDerivado.Text = "label34";
            // 
            // label35
            // 
            label35.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(3, 76);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(111, 13);
            label35.TabIndex = 4;
            label35.Text = "Descripción adicional:";
            // 
            // label_descripcionDerivado
            // 
            label_descripcionDerivado.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_descripcionDerivado.AutoSize = true;
            label_descripcionDerivado.Location = new System.Drawing.Point(168, 76);
            label_descripcionDerivado.Name = "label_descripcionDerivado";
            label_descripcionDerivado.Size = new System.Drawing.Size(41, 13);
            label_descripcionDerivado.TabIndex = 5;
            label_descripcionDerivado.Text = "label36";
            // 
            // label37
            // 
            label37.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label37.AutoSize = true;
            label37.Location = new System.Drawing.Point(3, 109);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(67, 13);
            label37.TabIndex = 6;
            label37.Text = "Sinónimos 1:";
            // 
            // label_sinonimo1Derivado
            // 
            label_sinonimo1Derivado.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_sinonimo1Derivado.AutoSize = true;
            label_sinonimo1Derivado.Location = new System.Drawing.Point(168, 109);
            label_sinonimo1Derivado.Name = "label_sinonimo1Derivado";
            label_sinonimo1Derivado.Size = new System.Drawing.Size(41, 13);
            label_sinonimo1Derivado.TabIndex = 7;
            label_sinonimo1Derivado.Text = "label38";
            // 
            // label39
            // 
            label39.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label39.AutoSize = true;
            label39.Location = new System.Drawing.Point(3, 142);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(67, 13);
            label39.TabIndex = 8;
            label39.Text = "Sinónimos 2:";
            // 
            // label_sinonimo2Derivado
            // 
            label_sinonimo2Derivado.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_sinonimo2Derivado.AutoSize = true;
            label_sinonimo2Derivado.Location = new System.Drawing.Point(168, 142);
            label_sinonimo2Derivado.Name = "label_sinonimo2Derivado";
            label_sinonimo2Derivado.Size = new System.Drawing.Size(41, 13);
            label_sinonimo2Derivado.TabIndex = 9;
            label_sinonimo2Derivado.Text = "label40";
            // 
            // label41
            // 
            label41.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label41.AutoSize = true;
            label41.Location = new System.Drawing.Point(3, 175);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(77, 13);
            label41.TabIndex = 10;
            label41.Text = "Tipo Producto:";
            // 
            // label_tipoProductoDerivado
            // 
            label_tipoProductoDerivado.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_tipoProductoDerivado.AutoSize = true;
            label_tipoProductoDerivado.Location = new System.Drawing.Point(168, 175);
            label_tipoProductoDerivado.Name = "label_tipoProductoDerivado";
            label_tipoProductoDerivado.Size = new System.Drawing.Size(41, 13);
            label_tipoProductoDerivado.TabIndex = 11;
            label_tipoProductoDerivado.Text = "label42";
            // 
            // label43
            // 
            label43.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label43.AutoSize = true;
            label43.Location = new System.Drawing.Point(3, 208);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(53, 13);
            label43.TabIndex = 12;
            label43.Text = "Impuesto:";
            // 
            // label_impuestoDerivado
            // 
            label_impuestoDerivado.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_impuestoDerivado.AutoSize = true;
            label_impuestoDerivado.Location = new System.Drawing.Point(168, 208);
            label_impuestoDerivado.Name = "label_impuestoDerivado";
            label_impuestoDerivado.Size = new System.Drawing.Size(41, 13);
            label_impuestoDerivado.TabIndex = 13;
            label_impuestoDerivado.Text = "label44";
            // 
            // label45
            // 
            label45.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label45.AutoSize = true;
            label45.Location = new System.Drawing.Point(3, 241);
            label45.Name = "label45";
            label45.Size = new System.Drawing.Size(58, 13);
            label45.TabIndex = 14;
            label45.Text = "¿Vigente?:";
            // 
            // label_vigenteDerivado
            // 
            label_vigenteDerivado.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_vigenteDerivado.AutoSize = true;
            label_vigenteDerivado.Location = new System.Drawing.Point(168, 241);
            label_vigenteDerivado.Name = "label_vigenteDerivado";
            label_vigenteDerivado.Size = new System.Drawing.Size(41, 13);
            label_vigenteDerivado.TabIndex = 15;
            label_vigenteDerivado.Text = "label46";
            // 
            // G_DetalleProducto
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(726, 482);
            Controls.Add(tableLayoutPanel1);
            Name = "G_DetalleProducto";
            Padding = new System.Windows.Forms.Padding(10);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Detalle Producto";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPage_ofrecido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView_ofrecido).EndInit();
            tabPage_ultimasCompras.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView_ultimasCompras).EndInit();
            tabPage_materialDerivado.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            ResumeLayout(false);
        }
    }
}
