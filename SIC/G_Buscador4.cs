using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SIC
{
    /// <summary>
    /// Buscador compartido: lista los registros del tipo pedido (una columna o "Cualquiera",
    /// los 200 primeros o todos, más el filtro adicional del llamador) y devuelve el código de la
    /// fila elegida a la ventana que lo abrió, por el método público de esa ventana.
    /// </summary>
    public class G_Buscador4 : Form
    {
        private readonly Form padre;
        private readonly S_BusquedaEnum.Tipo tipo;
        private readonly string filtroAdicional;

        private ComboBox comboBox_columna = new ComboBox();
        private TextBox textBox_valor = new TextBox();
        private CheckBox checkBox_200 = new CheckBox();
        private Button button_buscar = new Button();
        private DataGridView dataGridView = new DataGridView();
        private Button button_aceptar = new Button();
        private Button button_cerrar = new Button();

        /// <param name="nombreFormPadre">Nombre de la ventana que abre el buscador (padre.Name).</param>
        /// <param name="soloVigentes">Los llamadores pasan true; la búsqueda de órdenes no distingue
        /// vigencia: la orden elegida se revisa al imprimirla.</param>
        /// <param name="multiSeleccion">Los llamadores pasan false: se elige una sola fila.</param>
        public G_Buscador4(string nombreFormPadre, Form padre, S_BusquedaEnum.Tipo tipo, bool soloVigentes, string filtroAdicional, bool multiSeleccion)
        {
            this.padre = padre;
            this.tipo = tipo;
            this.filtroAdicional = filtroAdicional ?? "";

            Name = "G_Buscador4";
            Text = tipo == S_BusquedaEnum.Tipo.Orden_Compra ? "Buscar Órdenes de Compra" : "Buscar Egresos";
            ClientSize = new Size(760, 420);
            MinimumSize = new Size(500, 300);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            Controls.Add(new Label { Text = "Buscar en:", Location = new Point(12, 15), AutoSize = true });
            comboBox_columna.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_columna.SetBounds(80, 12, 170, 21);
            comboBox_columna.Items.Add("Cualquiera");
            comboBox_columna.SelectedIndex = 0;
            textBox_valor.SetBounds(260, 12, 220, 20);
            checkBox_200.Text = "200 primeros";
            checkBox_200.Checked = true;
            checkBox_200.SetBounds(490, 12, 110, 22);
            button_buscar.Text = "Buscar";
            button_buscar.SetBounds(610, 10, 80, 25);
            button_buscar.Click += (s, e) => Buscar();

            dataGridView.SetBounds(12, 45, 736, 330);
            dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView.ReadOnly = true;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.MultiSelect = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.RowHeadersVisible = false;
            dataGridView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Elegir(); };

            button_aceptar.Text = "Aceptar";
            button_aceptar.SetBounds(580, 385, 80, 25);
            button_aceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_aceptar.Click += (s, e) => Elegir();
            button_cerrar.Text = "Cerrar";
            button_cerrar.SetBounds(668, 385, 80, 25);
            button_cerrar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_cerrar.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { comboBox_columna, textBox_valor, checkBox_200, button_buscar, dataGridView, button_aceptar, button_cerrar });
            AcceptButton = button_buscar;
            CancelButton = button_cerrar;
            Load += (s, e) => Buscar();
        }

        /// <summary>
        /// Consulta según el tipo, con la columna, el valor y la opción de 200 primeros elegidos,
        /// y llena la grilla; la primera vez también la lista de columnas.
        /// </summary>
        private void Buscar()
        {
            string columna = comboBox_columna.Text;
            DataTable dt;
            switch (tipo)
            {
                case S_BusquedaEnum.Tipo.Orden_Compra:
                    dt = new BD_Orden().getOrdenesCompra(textBox_valor.Text, columna, filtroAdicional, checkBox_200.Checked);
                    break;
                case S_BusquedaEnum.Tipo.Despacho:
                    dt = new BD_Despacho().getDespachos(columna, textBox_valor.Text, filtroAdicional, checkBox_200.Checked);
                    break;
                default:
                    dt = new DataTable();
                    break;
            }
            dataGridView.DataSource = dt;
            if (comboBox_columna.Items.Count == 1)
                foreach (DataColumn c in dt.Columns)
                    comboBox_columna.Items.Add(c.ColumnName);
        }

        /// <summary>
        /// Devuelve el código de la fila elegida (la primera columna) a la ventana que abrió el
        /// buscador y lo cierra.
        /// </summary>
        private void Elegir()
        {
            if (dataGridView.CurrentRow == null)
                return;
            string codigo = dataGridView.CurrentRow.Cells[0].Value + "";
            switch (tipo)
            {
                case S_BusquedaEnum.Tipo.Orden_Compra:
                    ((G_ImprimirOrden)padre).setCodOrden(codigo);
                    break;
                case S_BusquedaEnum.Tipo.Despacho:
                    ((G_ImprimeTotalizado)padre).setCodDespacho(codigo);
                    break;
            }
            Close();
        }
    }
}
