/*
 * Lets the user pick an egreso code and a document type, then previews or prints a load summary
 * for it. The combo box choice drives every step: the window title, the SQL condition given to the
 * search window, and which detail query runs before printing. Both output paths load the detail
 * rows first and stop with an error when there are none. They then load the header array and a
 * logo from BD_Empresa, and hand all three to P_Totalizado. The code box is filled by typing or
 * through the public setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Obj_Compras;

namespace SIC
{
    public class G_ImprimeTotalizado : Form
    {
        #region Atributos
        /// <summary>
        /// Help provider created in the constructor rather than in InitializeComponent, so it is
        /// not added to the components container released in Dispose.
        /// </summary>
        private HelpProvider ayuda;
        private GroupBox groupBox1;
        private TextBox textBox_codDespacho;
        private Panel panel1;
        private Button button_cancelar;
        private Button button_imprimir;
        private Label label1;
        private Button button_buscar;
        private Label label2;
        /// <summary>
        /// Holds exactly two items, Borrador and Totalizado, in drop-down-list style, so once an
        /// index is selected its Text is always one of those two.
        /// </summary>
        private ComboBox comboBox_tipoDocumento;
        private Button button_vistaPreliminar;
        private System.ComponentModel.IContainer components = null;
        #endregion Atributos

        /// <summary>
        /// Constructor
        /// </summary>
        public G_ImprimeTotalizado()
        {
            InitializeComponent();
            ayuda = new HelpProvider();
            // The help file path is read from BD_Util each time the form is built; F1 then opens
            // the topic page set below.
            ayuda.HelpNamespace = new BD_Util().getRutaAyuda();

            ayuda.SetShowHelp(this, true);
            ayuda.SetHelpNavigator(this, HelpNavigator.Topic);
            ayuda.SetHelpKeyword(this, "Imprimirborradortotalizadodecarg.htm");
            // Selecting index 0 picks Borrador and raises SelectedIndexChanged. The title shown at
            // startup is therefore Imprimir Borrador de Carga, not the designer's Imprimir
            // Totalizado de Carga.
            comboBox_tipoDocumento.SelectedIndex = 0;
        }

        /// <summary>
        /// Cuando cambia la selección de tipo de documento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_tipoDocumento_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the title changes here; every button handler reads the combo text again when
            // pressed, so nothing else needs updating.
            if (comboBox_tipoDocumento.Text.Equals("Totalizado"))// si está aprobado
                this.Text = "Imprimir Totalizado de Carga";
            else if (comboBox_tipoDocumento.Text.Equals("Borrador"))// si no está aprobado
                this.Text = "Imprimir Borrador de Carga";
        }

        /// <summary>
        /// Muestra el buscador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_buscar_Click(object sender, EventArgs e)
        {
            // Only one of these two tests can match, since the list holds only these two texts.
            // The fragment passed to G_Buscador4 limits [Código Egreso] to codes in
            // aprobado_despacho for Totalizado and to codes not in it for Borrador. The search
            // window opens modeless, owned by this form.
            if (comboBox_tipoDocumento.Text.Equals("Totalizado"))// si está aprobado
                new G_Buscador4(this.Name, this, S_BusquedaEnum.Tipo.Despacho, true, " and [Código Egreso] in (select cod_despacho from aprobado_despacho)", false).Show(this);
            if (comboBox_tipoDocumento.Text.Equals("Borrador"))// si no está aprobado
                new G_Buscador4(this.Name, this, S_BusquedaEnum.Tipo.Despacho, true, " and [Código Egreso] not in (select cod_despacho from aprobado_despacho)", false).Show(this);
        }

        /// <summary>
        /// Llena el código de despacho
        /// </summary>
        /// <param name="cod_despacho"></param>
        public void setCodDespacho(string cod_despacho)
        {
            // Public so code outside the form can put a code here; the search window opened above
            // receives this form as an argument. Nothing is checked until a button is pressed.
            textBox_codDespacho.Text = cod_despacho;
        }

        /// <summary>
        /// Muestra la vista preliminar del documento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_vistaPreliminar_Click(object sender, EventArgs e)
        {
            // Any exception, including the one thrown for an empty detail, ends the preview here.
            // One that has not shown its message yet is shown below, and the finally block
            // restores the cursor.
            try
            {
                // Set inside the try so the finally block restores it on every exit path.
                Cursor = Cursors.WaitCursor;
                Obj_Despacho o_despacho = new Obj_Despacho();
                // The code is taken from the text box without checks; the row count test below is
                // the only guard before the header query runs.
                o_despacho.Cod_Despacho = textBox_codDespacho.Text;

                if (comboBox_tipoDocumento.Text.Equals("Borrador"))// si no está aprobado
                {
                    // The extra condition keeps only egresos absent from aprobado_despacho. An
                    // approved egreso gets zero rows here and is turned away with a hint to choose
                    // Totalizado.
                    DataTable detalle_carga = new BD_Despacho().getDetalleTotalizadoCarga(o_despacho, "and dd.cod_despacho not in (select cod_despacho from aprobado_despacho)");
                    if (detalle_carga.Rows.Count < 1)
                        throw new S_ComprasExcepcion("E", "El egreso ya está aprobado o no tiene productos\nPara egresos aprobados seleccione la opción Totalizado");
                    // Runs only after the detail check passes. The logo lookup then reads row 0,
                    // column 5 of this array as a string, so the array needs at least one row and
                    // six columns.
                    string[,] despacho_datos = new BD_Despacho().getProcesoTotalizado(o_despacho);
                    byte[] logo = null;
                    logo = new BD_Empresa().getLogo(despacho_datos.GetValue(0, 5).ToString());

                    // The preview receives this form as its owner, unlike the Imprimir call in the
                    // print handler.
                    new P_Totalizado().Preliminar(despacho_datos, detalle_carga, this, comboBox_tipoDocumento.Text, logo);
                }
                else if (comboBox_tipoDocumento.Text.Equals("Totalizado"))// si está aprobado
                {
                    // Mirror of the Borrador branch with the condition inverted: only egresos
                    // listed in aprobado_despacho return rows.
                    DataTable detalle_carga = new BD_Despacho().getDetalleTotalizadoCarga(o_despacho, "and dd.cod_despacho in (select cod_despacho from aprobado_despacho)");
                    if (detalle_carga.Rows.Count < 1)
                        throw new S_ComprasExcepcion("E", "El egreso NO está aprobado o no tiene productos\nPara egresos no aprobados seleccione la opción Borrador");
                    string[,] despacho_datos = new BD_Despacho().getProcesoTotalizado(o_despacho);
                    byte[] logo = null;
                    logo = new BD_Empresa().getLogo(despacho_datos.GetValue(0, 5).ToString());

                    new P_Totalizado().Preliminar(despacho_datos, detalle_carga, this, comboBox_tipoDocumento.Text, logo);
                }           
            }
            catch (S_ComprasExcepcion) { }
            catch (Exception ex)
            {
                // Any other failure, from the queries, the logo lookup or the report, is shown as
                // an error message with the exception attached and this form as owner.
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Muestra el documento para imprimir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_imprimir_Click(object sender, EventArgs e)
        {
            // Same steps as the preview handler, differing only in calling Imprimir without an
            // owner form. A change to the queries or checks must be made in both handlers and in
            // both branches of each.
            try
            {
                Cursor = Cursors.WaitCursor;
                Obj_Despacho o_despacho = new Obj_Despacho();
                o_despacho.Cod_Despacho = textBox_codDespacho.Text;

                if (comboBox_tipoDocumento.Text.Equals("Borrador"))// si no está aprobado
                {
                    DataTable detalle_carga = new BD_Despacho().getDetalleTotalizadoCarga(o_despacho, "and dd.cod_despacho not in (select cod_despacho from aprobado_despacho)");
                    if (detalle_carga.Rows.Count < 1)
                        throw new S_ComprasExcepcion("E", "El egreso ya está aprobado o no tiene productos\nPara egresos aprobados seleccione la opción Totalizado");
                    string[,] despacho_datos = new BD_Despacho().getProcesoTotalizado(o_despacho);
                    byte[] logo = null;
                    logo = new BD_Empresa().getLogo(despacho_datos.GetValue(0, 5).ToString());

                    new P_Totalizado().Imprimir(despacho_datos, detalle_carga, comboBox_tipoDocumento.Text, logo);
                }
                else if (comboBox_tipoDocumento.Text.Equals("Totalizado"))// si está aprobado
                {
                    DataTable detalle_carga = new BD_Despacho().getDetalleTotalizadoCarga(o_despacho, "and dd.cod_despacho in (select cod_despacho from aprobado_despacho)");
                    if (detalle_carga.Rows.Count < 1)
                        throw new S_ComprasExcepcion("E", "El egreso NO está aprobado o no tiene productos\nPara egresos no aprobados seleccione la opción Borrador");
                    string[,] despacho_datos = new BD_Despacho().getProcesoTotalizado(o_despacho);
                    byte[] logo = null;
                    logo = new BD_Empresa().getLogo(despacho_datos.GetValue(0, 5).ToString());

                    new P_Totalizado().Imprimir(despacho_datos, detalle_carga, comboBox_tipoDocumento.Text, logo);
                }            
            }
            catch (S_ComprasExcepcion) { }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Cierra el formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_cancelar_Click(object sender, EventArgs e)
        {
            // This button is also the CancelButton, so Escape closes and releases the form the
            // same way.
            Dispose();
        }

        #region Codigo generado por el Diseñador de Windows Forms
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal, then lets Form release
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_tipoDocumento = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_buscar = new System.Windows.Forms.Button();
            this.textBox_codDespacho = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_vistaPreliminar = new System.Windows.Forms.Button();
            this.button_cancelar = new System.Windows.Forms.Button();
            this.button_imprimir = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBox_tipoDocumento);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.button_buscar);
            this.groupBox1.Controls.Add(this.textBox_codDespacho);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 81);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Tipo Documento:";
            // 
            // comboBox_tipoDocumento
            // 
            this.comboBox_tipoDocumento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_tipoDocumento.FormattingEnabled = true;
            this.comboBox_tipoDocumento.Items.AddRange(new object[] {
                "Borrador",
                "Totalizado"});
            this.comboBox_tipoDocumento.Location = new System.Drawing.Point(109, 19);
            this.comboBox_tipoDocumento.Name = "comboBox_tipoDocumento";
            this.comboBox_tipoDocumento.Size = new System.Drawing.Size(121, 21);
            this.comboBox_tipoDocumento.TabIndex = 0;
            this.comboBox_tipoDocumento.SelectedIndexChanged += new System.EventHandler(this.comboBox_tipoDocumento_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Código Egreso:";
            // 
            // button_buscar
            // 
            this.button_buscar.Image = global::SIC.Properties.Resources.find;
            this.button_buscar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_buscar.Location = new System.Drawing.Point(215, 44);
            this.button_buscar.Name = "button_buscarFormatos";
            this.button_buscar.Size = new System.Drawing.Size(28, 23);
            this.button_buscar.TabIndex = 2;
            this.button_buscar.UseVisualStyleBackColor = true;
            this.button_buscar.Click += new System.EventHandler(this.button_buscar_Click);
            // 
            // textBox_codDespacho
            // 
            this.textBox_codDespacho.Location = new System.Drawing.Point(109, 46);
            this.textBox_codDespacho.Name = "textBox_codDespacho";
            this.textBox_codDespacho.Size = new System.Drawing.Size(100, 20);
            this.textBox_codDespacho.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_vistaPreliminar);
            this.panel1.Controls.Add(this.button_cancelar);
            this.panel1.Controls.Add(this.button_imprimir);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 99);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(290, 29);
            this.panel1.TabIndex = 8;
            // 
            // button_vistaPreliminar
            // 
            this.button_vistaPreliminar.Image = global::SIC.Properties.Resources.print_preview;
            this.button_vistaPreliminar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_vistaPreliminar.Location = new System.Drawing.Point(12, 3);
            this.button_vistaPreliminar.Name = "button_vistaPreliminar";
            this.button_vistaPreliminar.Size = new System.Drawing.Size(75, 23);
            this.button_vistaPreliminar.TabIndex = 0;
            this.button_vistaPreliminar.Text = "Preliminar";
            this.button_vistaPreliminar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_vistaPreliminar.UseVisualStyleBackColor = true;
            this.button_vistaPreliminar.Click += new System.EventHandler(this.button_vistaPreliminar_Click);
            // 
            // button_cancelar
            // 
            this.button_cancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancelar.Image = global::SIC.Properties.Resources.cross;
            this.button_cancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_cancelar.Location = new System.Drawing.Point(202, 3);
            this.button_cancelar.Name = "button_cancelar";
            this.button_cancelar.Size = new System.Drawing.Size(75, 23);
            this.button_cancelar.TabIndex = 2;
            this.button_cancelar.Text = "Cerrar   ";
            this.button_cancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_cancelar.UseVisualStyleBackColor = true;
            this.button_cancelar.Click += new System.EventHandler(this.button_cancelar_Click);
            // 
            // button_imprimir
            // 
            this.button_imprimir.Image = global::SIC.Properties.Resources.printer;
            this.button_imprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_imprimir.Location = new System.Drawing.Point(93, 3);
            this.button_imprimir.Name = "button_imprimir";
            this.button_imprimir.Size = new System.Drawing.Size(75, 23);
            this.button_imprimir.TabIndex = 1;
            this.button_imprimir.Text = "Imprimir ";
            this.button_imprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_imprimir.UseVisualStyleBackColor = true;
            this.button_imprimir.Click += new System.EventHandler(this.button_imprimir_Click);
            // 
            // G_ImprimeTotalizado
            // 
            this.AcceptButton = this.button_imprimir;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.button_cancelar;
            this.ClientSize = new System.Drawing.Size(290, 128);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "G_ImprimeTotalizado";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Imprimir Totalizado de Carga";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
