/*
 * A small dialog that picks a packaging type and its units per package for one row of a calling
 * form. The constructor fills the combo with a blank entry followed by the description of each
 * SICHelper.TiposEmbalaje value. Choosing NINGUNO or GRANEL forces the units to 1 and locks the
 * box. On accept, the choice is sent to the caller's setEmbalaje with the stored index, but only
 * when the caller is named "G_Egreso".
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obj_Compras;

#endregion

namespace SIC
{
    public class G_Embalaje : Form
    {
        /// <summary>
        /// Calling form; its Name decides whether the result is delivered.
        /// </summary>
        private Form ing;
        /// <summary>
        /// Row position, passed back unchanged to setEmbalaje.
        /// </summary>
        private readonly int index;
        private GroupBox groupBox1;
        private Label label2;
        private Label label1;
        private TextBox textBox_unidadesEmbalaje;
        private Panel panel1;
        private Button button_cerrar;
        private Button button_aceptar;
        private ComboBox comboBox_embalaje;

        private IContainer components = null;

        public G_Embalaje(Form ing, int index)
        {
            InitializeComponent();

            this.ing = ing;
            this.index = index;

            ArrayList embalajes = new ArrayList();

            // The blank item sits at index 0, so the list opens with no packaging named.
            embalajes.Add("");

            foreach (Enum item in Enum.GetValues(typeof(SICHelper.TiposEmbalaje)))
            {
                embalajes.Add(SICHelper.GetDescription(item));
            }

            comboBox_embalaje.DataSource = embalajes;
        }

        private void comboBox_embalaje_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares displayed description text, so these literals must match the descriptions
            // exactly.
            if (comboBox_embalaje.Text.Equals("NINGUNO") || comboBox_embalaje.Text.Equals("GRANEL"))
            {
                textBox_unidadesEmbalaje.Text = "1";
                textBox_unidadesEmbalaje.Enabled = false;
            }
            else
            {
                textBox_unidadesEmbalaje.Enabled = true;
            }
        }

        private void button_aceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // Both values go through Obj_Producto's setters. An S_ComprasExcepcion from them
                // is caught silently before Dispose, so the dialog stays open.
                Obj_Producto producto = new Obj_Producto(false);

                producto.Embalaje = comboBox_embalaje.Text;
                producto.UnidadesEmbalaje = textBox_unidadesEmbalaje.Text;
                // For any other caller the choice is discarded, though the dialog still closes.
                if (ing.Name.Equals("G_Egreso"))
                {
                    G_Egreso MyForm = (G_Egreso)ing;
                    MyForm.setEmbalaje(index, producto.Embalaje.ToString(), producto.UnidadesEmbalaje.ToString());
                }

                Dispose();
            }
            catch (S_ComprasExcepcion) { }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
        }

        private void button_cerrar_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            comboBox_embalaje = new ComboBox();
            label2 = new Label();
            label1 = new Label();
            textBox_unidadesEmbalaje = new TextBox();
            panel1 = new Panel();
            button_cerrar = new Button();
            button_aceptar = new Button();
            groupBox1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(comboBox_embalaje);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(textBox_unidadesEmbalaje);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(344, 89);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Seleccione un embalaje y su cantidad";
            // 
            // comboBox_embalaje
            // 
            comboBox_embalaje.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_embalaje.FormattingEnabled = true;
            comboBox_embalaje.Location = new Point(138, 19);
            comboBox_embalaje.Name = "comboBox_embalaje";
            comboBox_embalaje.Size = new Size(121, 21);
            comboBox_embalaje.TabIndex = 0;
            comboBox_embalaje.SelectedIndexChanged += comboBox_embalaje_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(6, 49);
            label2.Name = "label2";
            label2.Size = new Size(109, 13);
            label2.TabIndex = 3;
            label2.Text = "Unidades x Embalaje:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 22);
            label1.Name = "label1";
            label1.Size = new Size(53, 13);
            label1.TabIndex = 2;
            label1.Text = "Embalaje:";
            // 
            // textBox_unidadesEmbalaje
            // 
            textBox_unidadesEmbalaje.Location = new Point(138, 46);
            textBox_unidadesEmbalaje.Name = "textBox_unidadesEmbalaje";
            textBox_unidadesEmbalaje.Size = new Size(100, 20);
            textBox_unidadesEmbalaje.TabIndex = 1;
            // 
            // panel1
            // 
            panel1.Controls.Add(button_cerrar);
            panel1.Controls.Add(button_aceptar);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 107);
            panel1.Name = "panel1";
            panel1.Size = new Size(368, 29);
            panel1.TabIndex = 6;
            // 
            // button_cerrar
            // 
            button_cerrar.DialogResult = DialogResult.Cancel;
            button_cerrar.Image = Properties.Resources.cross;
            button_cerrar.ImageAlign = ContentAlignment.MiddleLeft;
            button_cerrar.Location = new Point(281, 3);
            button_cerrar.Name = "button_cerrar";
            button_cerrar.Size = new Size(75, 23);
            button_cerrar.TabIndex = 1;
            button_cerrar.Text = "Cerrar   ";
            button_cerrar.TextAlign = ContentAlignment.MiddleRight;
            button_cerrar.UseVisualStyleBackColor = true;
            button_cerrar.Click += button_cerrar_Click;
            // 
            // button_aceptar
            // 
            button_aceptar.Image = Properties.Resources.accept;
            button_aceptar.ImageAlign = ContentAlignment.MiddleLeft;
            button_aceptar.Location = new Point(200, 3);
            button_aceptar.Name = "button_aceptar";
            button_aceptar.Size = new Size(75, 23);
            button_aceptar.TabIndex = 0;
            button_aceptar.Text = "Aceptar ";
            button_aceptar.TextAlign = ContentAlignment.MiddleRight;
            button_aceptar.UseVisualStyleBackColor = true;
            button_aceptar.Click += button_aceptar_Click;
            // 
            // G_Embalaje
            // 
            AcceptButton = button_aceptar;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            CancelButton = button_cerrar;
            ClientSize = new Size(368, 136);
            Controls.Add(panel1);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "G_Embalaje";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Cambiar embalaje";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
