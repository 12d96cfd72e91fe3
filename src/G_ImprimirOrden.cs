/*
 * Previews or prints a purchase order chosen by its code. The code comes from the text box, typed
 * or set through setCodOrden. Each action loads the order header with BD_Orden and stops when it
 * has no rows. Only then does it load the detail and hand both tables to P_OrdenCompra2. Any
 * exception in either action is caught and dropped with no further handling here, so a failed
 * lookup leaves the form as it was.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Obj_Compras;
using Util;

namespace SIC
{
    public class G_ImprimirOrden : Form
    {
        #region Atributos
        private HelpProvider ayuda;
        private Panel panel1;
        private Button button_cerrar;
        private Button button_imprimir_codigo;
        private Button button_buscar;
        private TextBox textBox_cod_orden;
        private Label label2;
        private GroupBox groupBox1;
        private Button button_vistaPreliminar;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public G_ImprimirOrden()
        {
            InitializeComponent();
            ayuda = new HelpProvider();
            ayuda.HelpNamespace = new BD_Util().getRutaAyuda();

            ayuda.SetShowHelp(this, true);
            ayuda.SetHelpNavigator(this, HelpNavigator.Topic);
            // F1 opens this topic page in the help file whose path BD_Util supplies.
            ayuda.SetHelpKeyword(this, "Imprimirordendecompra.htm");
        }

        /// <summary>
        /// Muestra el buscador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_buscar_Click(object sender, EventArgs e)
        {
            // Opens the order search with an empty extra condition, so no filter is added; it is
            // modeless and owned by this form.
            new G_Buscador4(Name, this, S_BusquedaEnum.Tipo.Orden_Compra, true, "", false).Show(this);
        }

        /// <summary>
        /// Llena el código de la orden recibida
        /// </summary>
        /// <param name="cod_orden"></param>
        public void setCodOrden(string cod_orden)
        {
            // Public so code outside the form can place a code here; no lookup happens until a
            // button is pressed.
            textBox_cod_orden.Text = cod_orden;
        }

        /// <summary>
        /// Genera la vista preliminar de la orden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_vistaPreliminar_Click(object sender, EventArgs e)
        {
            try
            {
                Obj_Orden o_orden = new Obj_Orden();
                o_orden.Cod_Orden = textBox_cod_orden.Text;

                // Appending an empty string always hands the query a string. The header is loaded
                // before the detail, so an order whose header query returns nothing never reaches
                // the report.
                DataTable informe_orden = new BD_Orden().getOrdenCompra(o_orden.Cod_Orden + "", true, true, true, false);
                if (informe_orden.Rows.Count < 1)
                    throw new S_Excepcion("E", "La orden no esta aprobada, no tiene datos o esta anulada.");

                // The detail table is queried inline as an argument, and the preview gets this
                // form as its owner.
                new P_OrdenCompra2().Preliminar(informe_orden, new BD_Orden().getDetalleOrden(o_orden.Cod_Orden + ""), this);
            }
            catch { }
        }

        /// <summary>
        /// Utiliza el método Imprimir de la clase P_OrdenCompra2 para imprimir la orden según su código
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_imprimir_codigo_Click(object sender, EventArgs e)
        {
            // Same steps as the preview, but with Imprimir and no owner form; the S_Excepcion
            // thrown below ends in the bare catch like any other error.
            try
            {
                Obj_Orden o_orden = new Obj_Orden();
                o_orden.Cod_Orden = textBox_cod_orden.Text;

                DataTable informe_orden = new BD_Orden().getOrdenCompra(o_orden.Cod_Orden + "", true, true, true, false);
                if (informe_orden.Rows.Count < 1)
                    throw new S_Excepcion("E", "La orden no esta aprobada, no tiene datos o esta anulada.");

                new P_OrdenCompra2().Imprimir(informe_orden, new BD_Orden().getDetalleOrden(o_orden.Cod_Orden + ""));
            }
            catch { }
        }

        /// <summary>
        /// Cierra el formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_cerrar_Click(object sender, EventArgs e)
        {
            // This button is also the CancelButton, so Escape closes and releases the form too.
            Dispose();
        }

        #region Codigo generado por el Diseñador de Windows Forms
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_cod_orden = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_vistaPreliminar = new System.Windows.Forms.Button();
            this.button_cerrar = new System.Windows.Forms.Button();
            this.button_imprimir_codigo = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_buscar = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Código de Orden:";
            // 
            // textBox_cod_orden
            // 
            this.textBox_cod_orden.Location = new System.Drawing.Point(102, 19);
            this.textBox_cod_orden.Name = "textBox_cod_orden";
            this.textBox_cod_orden.Size = new System.Drawing.Size(100, 20);
            this.textBox_cod_orden.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_vistaPreliminar);
            this.panel1.Controls.Add(this.button_cerrar);
            this.panel1.Controls.Add(this.button_imprimir_codigo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 86);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(289, 29);
            this.panel1.TabIndex = 2;
            // 
            // button_vistaPreliminar
            // 
            this.button_vistaPreliminar.Image = global::SIC.Properties.Resources.print_preview;
            this.button_vistaPreliminar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_vistaPreliminar.Location = new System.Drawing.Point(12, 3);
            this.button_vistaPreliminar.Name = "button_vistaPreliminar";
            this.button_vistaPreliminar.Size = new System.Drawing.Size(75, 23);
            this.button_vistaPreliminar.TabIndex = 3;
            this.button_vistaPreliminar.Text = "Preliminar";
            this.button_vistaPreliminar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_vistaPreliminar.UseVisualStyleBackColor = true;
            this.button_vistaPreliminar.Click += new System.EventHandler(this.button_vistaPreliminar_Click);
            // 
            // button_cerrar
            // 
            this.button_cerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cerrar.Image = global::SIC.Properties.Resources.cross;
            this.button_cerrar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_cerrar.Location = new System.Drawing.Point(200, 3);
            this.button_cerrar.Name = "button_cerrar";
            this.button_cerrar.Size = new System.Drawing.Size(75, 23);
            this.button_cerrar.TabIndex = 1;
            this.button_cerrar.Text = "Cerrar  ";
            this.button_cerrar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_cerrar.UseVisualStyleBackColor = true;
            this.button_cerrar.Click += new System.EventHandler(this.button_cerrar_Click);
            // 
            // button_imprimir_codigo
            // 
            this.button_imprimir_codigo.Image = global::SIC.Properties.Resources.printer;
            this.button_imprimir_codigo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_imprimir_codigo.Location = new System.Drawing.Point(119, 3);
            this.button_imprimir_codigo.Name = "button_imprimir_codigo";
            this.button_imprimir_codigo.Size = new System.Drawing.Size(75, 23);
            this.button_imprimir_codigo.TabIndex = 2;
            this.button_imprimir_codigo.Text = "Imprimir ";
            this.button_imprimir_codigo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_imprimir_codigo.UseVisualStyleBackColor = true;
            this.button_imprimir_codigo.Click += new System.EventHandler(this.button_imprimir_codigo_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.button_buscar);
            this.groupBox1.Controls.Add(this.textBox_cod_orden);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(263, 62);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // button_buscar
            // 
            this.button_buscar.Image = global::SIC.Properties.Resources.find;
            this.button_buscar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_buscar.Location = new System.Drawing.Point(208, 17);
            this.button_buscar.Name = "button_buscarFormatos";
            this.button_buscar.Size = new System.Drawing.Size(28, 23);
            this.button_buscar.TabIndex = 1;
            this.button_buscar.UseVisualStyleBackColor = true;
            this.button_buscar.Click += new System.EventHandler(this.button_buscar_Click);
            // 
            // G_ImprimirOrden
            // 
            this.AcceptButton = this.button_imprimir_codigo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.button_cerrar;
            this.ClientSize = new System.Drawing.Size(289, 115);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "G_ImprimirOrden";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Imprimir Órdenes de Compra";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
