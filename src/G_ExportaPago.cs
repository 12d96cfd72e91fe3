/*
 * Lets the user find payments by code, choose one, pick a payment method and date, and then load
 * that payment's lines into two staging grids, one exported as TXT and one as CSV. Search must run
 * first, because adding reads the selected row of the results grid that the search fills. Each add
 * appends to both staging grids and never checks for duplicates, so adding the same payment twice
 * gives two copies. Rows stay in the grids until they are removed, cleared or the form is closed.
 */
using System;
using System.Windows.Forms;
using Obj_Produccion;
using Obj_Compras;
using System.Data;
using Util;

namespace SIC {
    public partial class G_ExportaPago : Form {
        public G_ExportaPago() {
            InitializeComponent();
        }

        /// <summary>
        /// The filter text is passed unchanged, and each search replaces the grid's DataSource,
        /// which discards the earlier result set.
        /// </summary>
        private void button_buscar_Click(object sender, EventArgs e) {
            dataGridView_pagos.DataSource = new BD_Pago().getListaPagosNomina(textBox_filtroValor.Text);
        }

        private void button_agregar_Click(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                Obj_Pago p = new Obj_Pago();
                
                // Reads the code from whichever row holds the first selected cell, which is the
                // only cell because MultiSelect is off. The query result must have a column named
                // "Código Pago". With nothing selected, the index throws and the catch below shows
                // the error without adding anything.
                p.Cod_Pago = dataGridView_pagos.SelectedCells[0].OwningRow.Cells["Código Pago"].Value.ToString();                
                string codigo = p.Cod_Pago.ToString();

                // The first combo item is the empty string and the combo is a DropDownList, so
                // choosing that item counts as no choice. This exception is caught by the empty
                // handler below, so the method ends with both grids unchanged.
                if (comboBox_formaPago.Text == "")
                    throw new S_ComprasExcepcion("E", "Debe seleccionar una forma de pago");

                // The date goes as ToShortDateString, which follows the current culture's format.
                // Both tables are read before either loop starts, so a result with fewer than two
                // tables fails before any row is added.
                DataSet ds = new BD_Pago().getPagosNomina(codigo, comboBox_formaPago.Text, dateTimePicker_fechaPago.Value.ToShortDateString());
                DataTable pagosDt = ds.Tables[0], pagosProveedorDt = ds.Tables[1];
                                
                // Cells are matched to the grid's ten columns by position, not by name. That is
                // why the "Fecha Pago" field can fill the column headed "Fecha a Pago", and why
                // this order must follow the column order set in the designer. A field missing
                // from a DataRow throws partway through, and rows already added stay in the grid.
                foreach (DataRow dr in pagosDt.Rows) {
                    // Agregar Datos en el TXT
                    DataGridViewRow row = new DataGridViewRow();

                    DataGridViewCell cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Rut"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["DV"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Razón Social"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Tipo Documento"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Identificador Documento"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Monto a Pago"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Fecha Pago"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Forma Pago"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Código Banco"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Cuenta Abono"].ToString();
                    row.Cells.Add(cell);
                    
                    dataGridView_txt.Rows.Add(row);
                }

                // The second table fills the CSV grid with the same ten-cell positional layout.
                foreach (DataRow dr in pagosProveedorDt.Rows) {
                    // Agregar Datos en el CSV
                    DataGridViewRow row = new DataGridViewRow();

                    DataGridViewCell cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Rut"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["DV"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Razón Social"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Tipo Documento"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Identificador Documento"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Monto a Pago"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Fecha Pago"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Forma Pago"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Código Banco"].ToString();
                    row.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = dr["Cuenta Abono"].ToString();
                    row.Cells.Add(cell);

                    dataGridView_csv.Rows.Add(row);
                }
            } catch (S_ComprasExcepcion) {
            } catch (Exception ex) {
                // Errors other than the validation exception reach the user here.
                new Mensaje(TipoMensaje.Error, "Error al agregar el pago", ex, this);
            } finally {
                // Runs on every exit path, including the silent validation return, so the wait
                // cursor is never left on.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// With no current row, CurrentRow is null. Selecting the grid's blank new-row line also
        /// makes RemoveAt throw. Both cases are swallowed, and nothing changes.
        /// </summary>
        private void button_quitarTXT_Click(object sender, EventArgs e) {
            try {
                dataGridView_txt.Rows.RemoveAt(dataGridView_txt.CurrentRow.Index);
            } catch { }
        }

        private void button_exportarTXT_Click(object sender, EventArgs e) {
            try {
                // The TXT grid is first turned into a DataTable. The CSV export below takes the
                // grid itself, with ";" as the separator and a double quote as the text qualifier.
                new S_Import_Export_CSV().ExportarTXT(new S_Convertir().DataGridView_a_DataTable(dataGridView_txt));
            } catch (Exception ex) {
                new Mensaje(TipoMensaje.Error, "Error al exportar el TXT", ex, this);
            }
        }

        private void button_quitarCSV_Click(object sender, EventArgs e) {
            try {
                dataGridView_csv.Rows.RemoveAt(dataGridView_csv.CurrentRow.Index);
            } catch { }
        }

        private void button_exportarCSV_Click(object sender, EventArgs e) {
            try {
                new S_Import_Export_CSV().ExportarCSV(dataGridView_csv, ";", "\"");
            } catch (Exception ex) {
                new Mensaje(TipoMensaje.Error, "Error al exportar el CSV", ex, this);
            }
        }
        
        /// <summary>
        /// Only the two staging grids are emptied. The search results and the chosen method and
        /// date stay as they are.
        /// </summary>
        private void button_limpiar_Click(object sender, EventArgs e) {
            try {
                dataGridView_csv.Rows.Clear();
                dataGridView_txt.Rows.Clear();
            } catch { }
        }

        private void button_cerrar_Click(object sender, EventArgs e) {
            // This button is also the form's CancelButton, so pressing Esc runs this handler too.
            Dispose();
        }
    }
}
