namespace SIC {
    partial class G_ExportaPago {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker_fechaPago = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_formaPago = new System.Windows.Forms.ComboBox();
            this.dataGridView_pagos = new System.Windows.Forms.DataGridView();
            this.button_buscar = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_filtroValor = new System.Windows.Forms.TextBox();
            this.tabControl_exportar = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridView_txt = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dataGridView_csv = new System.Windows.Forms.DataGridView();
            this.button_cerrar = new System.Windows.Forms.Button();
            this.DGVTXTRut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTXTDv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTXTRazon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTXTTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTXTIdentificador = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTXTMonto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTXTFechaPago = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTXTFormaPago = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTXTCodBanco = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVTXTCuentaAbono = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVRut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVDv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVRazon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVIdentificador = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVMonto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVFecha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVForma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVCodBanco = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGVCSVCuentaAbono = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_limpiar = new System.Windows.Forms.Button();
            this.button_quitarTXT = new System.Windows.Forms.Button();
            this.button_exportarTXT = new System.Windows.Forms.Button();
            this.button_quitarCSV = new System.Windows.Forms.Button();
            this.button_exportarCSV = new System.Windows.Forms.Button();
            this.button_agregar = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_pagos)).BeginInit();
            this.tabControl_exportar.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_txt)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_csv)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_agregar);
            this.groupBox1.Controls.Add(this.dateTimePicker_fechaPago);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBox_formaPago);
            this.groupBox1.Controls.Add(this.dataGridView_pagos);
            this.groupBox1.Controls.Add(this.button_buscar);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox_filtroValor);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(750, 195);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // dateTimePicker_fechaPago
            // 
            this.dateTimePicker_fechaPago.Location = new System.Drawing.Point(346, 162);
            this.dateTimePicker_fechaPago.Name = "dateTimePicker_fechaPago";
            this.dateTimePicker_fechaPago.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker_fechaPago.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(257, 165);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Fecha de Pago:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 165);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Forma de Pago:";
            // 
            // comboBox_formaPago
            // 
            this.comboBox_formaPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_formaPago.DropDownWidth = 200;
            this.comboBox_formaPago.FormattingEnabled = true;
            this.comboBox_formaPago.Items.AddRange(new object[] {
            "",
            "Cuenta Corriente BCI",
            "Cuenta Ahorro BCI",
            "V.Vista oficina BCI",
            "V.Vista correo certificado",
            "Cuenta Corriente otro banco",
            "Cuenta ahorro otro banco"});
            this.comboBox_formaPago.Location = new System.Drawing.Point(102, 162);
            this.comboBox_formaPago.Name = "comboBox_formaPago";
            this.comboBox_formaPago.Size = new System.Drawing.Size(121, 21);
            this.comboBox_formaPago.TabIndex = 4;
            // 
            // dataGridView_pagos
            // 
            this.dataGridView_pagos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_pagos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_pagos.Location = new System.Drawing.Point(6, 46);
            this.dataGridView_pagos.MultiSelect = false;
            this.dataGridView_pagos.Name = "dataGridView_pagos";
            this.dataGridView_pagos.ReadOnly = true;
            this.dataGridView_pagos.Size = new System.Drawing.Size(738, 110);
            this.dataGridView_pagos.TabIndex = 3;
            // 
            // button_buscar
            // 
            this.button_buscar.Location = new System.Drawing.Point(208, 17);
            this.button_buscar.Name = "button_buscarFormatos";
            this.button_buscar.Size = new System.Drawing.Size(75, 23);
            this.button_buscar.TabIndex = 2;
            this.button_buscar.Text = "Buscar";
            this.button_buscar.UseVisualStyleBackColor = true;
            this.button_buscar.Click += new System.EventHandler(this.button_buscar_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Código Pago:";
            // 
            // textBox_filtroValor
            // 
            this.textBox_filtroValor.Location = new System.Drawing.Point(102, 19);
            this.textBox_filtroValor.Name = "textBox_filtroValor";
            this.textBox_filtroValor.Size = new System.Drawing.Size(100, 20);
            this.textBox_filtroValor.TabIndex = 0;
            // 
            // tabControl_exportar
            // 
            this.tabControl_exportar.Controls.Add(this.tabPage1);
            this.tabControl_exportar.Controls.Add(this.tabPage2);
            this.tabControl_exportar.Location = new System.Drawing.Point(12, 213);
            this.tabControl_exportar.Name = "tabControl_exportar";
            this.tabControl_exportar.SelectedIndex = 0;
            this.tabControl_exportar.Size = new System.Drawing.Size(750, 252);
            this.tabControl_exportar.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button_quitarTXT);
            this.tabPage1.Controls.Add(this.button_exportarTXT);
            this.tabPage1.Controls.Add(this.dataGridView_txt);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(742, 226);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Txt";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridView_txt
            // 
            this.dataGridView_txt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_txt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DGVTXTRut,
            this.DGVTXTDv,
            this.DGVTXTRazon,
            this.DGVTXTTipo,
            this.DGVTXTIdentificador,
            this.DGVTXTMonto,
            this.DGVTXTFechaPago,
            this.DGVTXTFormaPago,
            this.DGVTXTCodBanco,
            this.DGVTXTCuentaAbono});
            this.dataGridView_txt.Location = new System.Drawing.Point(6, 6);
            this.dataGridView_txt.Name = "dataGridView_txt";
            this.dataGridView_txt.Size = new System.Drawing.Size(730, 185);
            this.dataGridView_txt.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button_quitarCSV);
            this.tabPage2.Controls.Add(this.button_exportarCSV);
            this.tabPage2.Controls.Add(this.dataGridView_csv);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(742, 226);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Csv";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dataGridView_csv
            // 
            this.dataGridView_csv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_csv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DGVCSVRut,
            this.DGVCSVDv,
            this.DGVCSVRazon,
            this.DGVCSVTipo,
            this.DGVCSVIdentificador,
            this.DGVCSVMonto,
            this.DGVCSVFecha,
            this.DGVCSVForma,
            this.DGVCSVCodBanco,
            this.DGVCSVCuentaAbono});
            this.dataGridView_csv.Location = new System.Drawing.Point(6, 6);
            this.dataGridView_csv.Name = "dataGridView_csv";
            this.dataGridView_csv.Size = new System.Drawing.Size(730, 185);
            this.dataGridView_csv.TabIndex = 0;
            // 
            // button_cerrar
            // 
            this.button_cerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cerrar.Image = global::SIC.Properties.Resources.cross;
            this.button_cerrar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_cerrar.Location = new System.Drawing.Point(687, 474);
            this.button_cerrar.Name = "button_cerrar";
            this.button_cerrar.Size = new System.Drawing.Size(75, 23);
            this.button_cerrar.TabIndex = 2;
            this.button_cerrar.Text = "Cerrar   ";
            this.button_cerrar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_cerrar.UseVisualStyleBackColor = true;
            this.button_cerrar.Click += new System.EventHandler(this.button_cerrar_Click);
            // 
            // DGVTXTRut
            // 
            this.DGVTXTRut.HeaderText = "Rut";
            this.DGVTXTRut.Name = "DGVTXTRut";
            this.DGVTXTRut.ReadOnly = true;
            // 
            // DGVTXTDv
            // 
            this.DGVTXTDv.HeaderText = "DV";
            this.DGVTXTDv.Name = "DGVTXTDv";
            this.DGVTXTDv.ReadOnly = true;
            // 
            // DGVTXTRazon
            // 
            this.DGVTXTRazon.HeaderText = "Razón Social";
            this.DGVTXTRazon.Name = "DGVTXTRazon";
            this.DGVTXTRazon.ReadOnly = true;
            // 
            // DGVTXTTipo
            // 
            this.DGVTXTTipo.HeaderText = "Tipo Documento";
            this.DGVTXTTipo.Name = "DGVTXTTipo";
            this.DGVTXTTipo.ReadOnly = true;
            // 
            // DGVTXTIdentificador
            // 
            this.DGVTXTIdentificador.HeaderText = "Identificador Documento";
            this.DGVTXTIdentificador.Name = "DGVTXTIdentificador";
            this.DGVTXTIdentificador.ReadOnly = true;
            // 
            // DGVTXTMonto
            // 
            this.DGVTXTMonto.HeaderText = "Monto a Pago";
            this.DGVTXTMonto.Name = "DGVTXTMonto";
            this.DGVTXTMonto.ReadOnly = true;
            // 
            // DGVTXTFechaPago
            // 
            this.DGVTXTFechaPago.HeaderText = "Fecha a Pago";
            this.DGVTXTFechaPago.Name = "DGVTXTFechaPago";
            this.DGVTXTFechaPago.ReadOnly = true;
            // 
            // DGVTXTFormaPago
            // 
            this.DGVTXTFormaPago.HeaderText = "Forma Pago";
            this.DGVTXTFormaPago.Name = "DGVTXTFormaPago";
            this.DGVTXTFormaPago.ReadOnly = true;
            // 
            // DGVTXTCodBanco
            // 
            this.DGVTXTCodBanco.HeaderText = "Código Banco";
            this.DGVTXTCodBanco.Name = "DGVTXTCodBanco";
            this.DGVTXTCodBanco.ReadOnly = true;
            // 
            // DGVTXTCuentaAbono
            // 
            this.DGVTXTCuentaAbono.HeaderText = "Cuenta Abono";
            this.DGVTXTCuentaAbono.Name = "DGVTXTCuentaAbono";
            this.DGVTXTCuentaAbono.ReadOnly = true;
            // 
            // DGVCSVRut
            // 
            this.DGVCSVRut.HeaderText = "Rut";
            this.DGVCSVRut.Name = "DGVCSVRut";
            this.DGVCSVRut.ReadOnly = true;
            // 
            // DGVCSVDv
            // 
            this.DGVCSVDv.HeaderText = "DV";
            this.DGVCSVDv.Name = "DGVCSVDv";
            this.DGVCSVDv.ReadOnly = true;
            // 
            // DGVCSVRazon
            // 
            this.DGVCSVRazon.HeaderText = "Razón Social";
            this.DGVCSVRazon.Name = "DGVCSVRazon";
            this.DGVCSVRazon.ReadOnly = true;
            // 
            // DGVCSVTipo
            // 
            this.DGVCSVTipo.HeaderText = "Tipo Documento";
            this.DGVCSVTipo.Name = "DGVCSVTipo";
            this.DGVCSVTipo.ReadOnly = true;
            // 
            // DGVCSVIdentificador
            // 
            this.DGVCSVIdentificador.HeaderText = "Identificador Documento";
            this.DGVCSVIdentificador.Name = "DGVCSVIdentificador";
            this.DGVCSVIdentificador.ReadOnly = true;
            // 
            // DGVCSVMonto
            // 
            this.DGVCSVMonto.HeaderText = "Monto a Pago";
            this.DGVCSVMonto.Name = "DGVCSVMonto";
            this.DGVCSVMonto.ReadOnly = true;
            // 
            // DGVCSVFecha
            // 
            this.DGVCSVFecha.HeaderText = "Fecha a Pago";
            this.DGVCSVFecha.Name = "DGVCSVFecha";
            this.DGVCSVFecha.ReadOnly = true;
            // 
            // DGVCSVForma
            // 
            this.DGVCSVForma.HeaderText = "Forma Pago";
            this.DGVCSVForma.Name = "DGVCSVForma";
            this.DGVCSVForma.ReadOnly = true;
            // 
            // DGVCSVCodBanco
            // 
            this.DGVCSVCodBanco.HeaderText = "Código Banco";
            this.DGVCSVCodBanco.Name = "DGVCSVCodBanco";
            this.DGVCSVCodBanco.ReadOnly = true;
            // 
            // DGVCSVCuentaAbono
            // 
            this.DGVCSVCuentaAbono.HeaderText = "Cuenta Abono";
            this.DGVCSVCuentaAbono.Name = "DGVCSVCuentaAbono";
            this.DGVCSVCuentaAbono.ReadOnly = true;
            // 
            // button_limpiar
            // 
            this.button_limpiar.Image = global::SIC.Properties.Resources.sport_shuttlecock;
            this.button_limpiar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_limpiar.Location = new System.Drawing.Point(12, 474);
            this.button_limpiar.Name = "button_limpiar";
            this.button_limpiar.Size = new System.Drawing.Size(75, 23);
            this.button_limpiar.TabIndex = 3;
            this.button_limpiar.Text = "Limpiar  ";
            this.button_limpiar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_limpiar.UseVisualStyleBackColor = true;
            this.button_limpiar.Click += new System.EventHandler(this.button_limpiar_Click);
            // 
            // button_quitarTXT
            // 
            this.button_quitarTXT.Image = global::SIC.Properties.Resources.minus;
            this.button_quitarTXT.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_quitarTXT.Location = new System.Drawing.Point(6, 197);
            this.button_quitarTXT.Name = "button_quitarTXT";
            this.button_quitarTXT.Size = new System.Drawing.Size(75, 23);
            this.button_quitarTXT.TabIndex = 2;
            this.button_quitarTXT.Text = "Quitar   ";
            this.button_quitarTXT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_quitarTXT.UseVisualStyleBackColor = true;
            this.button_quitarTXT.Click += new System.EventHandler(this.button_quitarTXT_Click);
            // 
            // button_exportarTXT
            // 
            this.button_exportarTXT.Image = global::SIC.Properties.Resources.doc_table;
            this.button_exportarTXT.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_exportarTXT.Location = new System.Drawing.Point(636, 197);
            this.button_exportarTXT.Name = "button_exportarTXT";
            this.button_exportarTXT.Size = new System.Drawing.Size(100, 23);
            this.button_exportarTXT.TabIndex = 1;
            this.button_exportarTXT.Text = "Exportar Txt  ";
            this.button_exportarTXT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_exportarTXT.UseVisualStyleBackColor = true;
            this.button_exportarTXT.Click += new System.EventHandler(this.button_exportarTXT_Click);
            // 
            // button_quitarCSV
            // 
            this.button_quitarCSV.Image = global::SIC.Properties.Resources.minus;
            this.button_quitarCSV.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_quitarCSV.Location = new System.Drawing.Point(6, 197);
            this.button_quitarCSV.Name = "button_quitarCSV";
            this.button_quitarCSV.Size = new System.Drawing.Size(75, 23);
            this.button_quitarCSV.TabIndex = 2;
            this.button_quitarCSV.Text = "Quitar   ";
            this.button_quitarCSV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_quitarCSV.UseVisualStyleBackColor = true;
            this.button_quitarCSV.Click += new System.EventHandler(this.button_quitarCSV_Click);
            // 
            // button_exportarCSV
            // 
            this.button_exportarCSV.Image = global::SIC.Properties.Resources.LO_16_icon;
            this.button_exportarCSV.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_exportarCSV.Location = new System.Drawing.Point(636, 197);
            this.button_exportarCSV.Name = "button_exportarCSV";
            this.button_exportarCSV.Size = new System.Drawing.Size(100, 23);
            this.button_exportarCSV.TabIndex = 1;
            this.button_exportarCSV.Text = "Exportar Csv  ";
            this.button_exportarCSV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_exportarCSV.UseVisualStyleBackColor = true;
            this.button_exportarCSV.Click += new System.EventHandler(this.button_exportarCSV_Click);
            // 
            // button_agregar
            // 
            this.button_agregar.Image = global::SIC.Properties.Resources.add;
            this.button_agregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_agregar.Location = new System.Drawing.Point(669, 160);
            this.button_agregar.Name = "button_agregar";
            this.button_agregar.Size = new System.Drawing.Size(75, 23);
            this.button_agregar.TabIndex = 9;
            this.button_agregar.Text = "Agregar  ";
            this.button_agregar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_agregar.UseVisualStyleBackColor = true;
            this.button_agregar.Click += new System.EventHandler(this.button_agregar_Click);
            // 
            // G_ExportaPago
            // 
            this.AcceptButton = this.button_buscar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.button_cerrar;
            this.ClientSize = new System.Drawing.Size(774, 509);
            this.Controls.Add(this.button_limpiar);
            this.Controls.Add(this.button_cerrar);
            this.Controls.Add(this.tabControl_exportar);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "G_ExportaPago";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exportar Nómina de Pago";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_pagos)).EndInit();
            this.tabControl_exportar.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_txt)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_csv)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_formaPago;
        private System.Windows.Forms.DataGridView dataGridView_pagos;
        private System.Windows.Forms.Button button_buscar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_filtroValor;
        private System.Windows.Forms.Button button_agregar;
        private System.Windows.Forms.DateTimePicker dateTimePicker_fechaPago;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl_exportar;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button button_exportarTXT;
        private System.Windows.Forms.DataGridView dataGridView_txt;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button button_exportarCSV;
        private System.Windows.Forms.DataGridView dataGridView_csv;
        private System.Windows.Forms.Button button_cerrar;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTRut;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTDv;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTRazon;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTIdentificador;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTMonto;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTFechaPago;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTFormaPago;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTCodBanco;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVTXTCuentaAbono;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVRut;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVDv;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVRazon;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVIdentificador;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVMonto;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVFecha;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVForma;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVCodBanco;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCSVCuentaAbono;
        private System.Windows.Forms.Button button_quitarTXT;
        private System.Windows.Forms.Button button_quitarCSV;
        private System.Windows.Forms.Button button_limpiar;
    }
}
