/*
 * Loads everything recorded for one invoice code into the window: the invoice's columns as text,
 * its DTE submission and the reply to it, its item lines, and the payments, warehouse entries and
 * notes linked to it. Every lookup goes through Buscar with the same code against a different
 * view, and Llenar turns each result into a list of codes. Each click of the view button rebuilds
 * all of this, so nothing from a previous code survives.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SIC
{
    /// <summary>
    /// Detalle de una factura registrada: el código escrito en textBox_codFactura carga la
    /// factura, su envío DTE y la respuesta a ese envío, sus ítems, pagos, ingresos a bodega y
    /// notas asociadas.
    /// </summary>
    public partial class G_DetalleFactura : Form
    {
        /// <summary>
        /// Results of the last search, replaced on every click of the view button.
        /// </summary>
        private DataTable facturaData = new DataTable(), envioDTE = new DataTable(), respuestaEnvios = new DataTable(),
            pagos = new DataTable(), ingresoInventario = new DataTable();

        public G_DetalleFactura()
        {
            InitializeComponent();
        }

        private void button_ver_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                string cod = textBox_codFactura.Text.Trim();
                facturaData = Buscar("getFacturas", cod);
                // Both names point to one shared empty table until the loop finds a submission, so
                // an invoice without one leaves them empty instead of holding the previous
                // invoice's data.
                envioDTE = respuestaEnvios = new DataTable();
                label_factura.Text = "";
                foreach (DataRow f in facturaData.Rows)
                {
                    foreach (DataColumn c in facturaData.Columns)
                        if (c.ColumnName != "DTE" && c.ColumnName != "Recibo XML")
                            label_factura.Text += c.ColumnName + ": " + (f[c] is bool ? ((bool)f[c] ? "Sí" : "No") : f[c].ToString()) + "\n";
                    // With more than one invoice row, the submission and reply kept are those of
                    // the last row.
                    envioDTE = new BD_EnvioDTE().getEnvioDTE(f["Código EnvioDTE"].ToString(), "Código EnvioDTE", string.Empty);
                    if (envioDTE.Rows.Count > 0)
                        respuestaEnvios = new BD_Respuesta().GetRespuestaDTEEnviada(envioDTE.Rows[0]["Código Respuesta"].ToString(), "Código Respuesta", "");
                }
                dataGridView_items.DataSource = Buscar("getDetalleFactura", cod);
                Util.Utilidades.FillAllCells(dataGridView_items, false);
                pagos = Buscar("getPagosFactura", cod);
                ingresoInventario = Buscar("getIngresosFactura", cod);
                Llenar(listBox_pagos, pagos, "Código Pago");
                Llenar(listBox_ingresos, ingresoInventario, "Código Ingreso");
                Llenar(listBox_documentosAsociados, Buscar("getNotasFactura", cod), "Código Nota");
                // Ningún pago, ingreso ni nota queda elegido: su detalle no es de esta factura.
                foreach (Label campo in campos) campo.Text = "";
                dataGridView_ingresoInventarios.DataSource = null;
                // Reported only after every list and grid has been refilled, so an unknown code
                // leaves the window showing empty results.
                if (facturaData.Rows.Count == 0)
                    new Util.S_Excepcion("A", "No existe la factura " + cod);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        // Filas de la vista para la factura del código dado.
        private static DataTable Buscar(string vista, string codFactura)
        {
            // Matches the given code against the Código Factura column of the named view.
            return new S_ConsultasGenericas().BuscarCualquierColumna("Código Factura", codFactura, "", "", "", vista, "Código Factura", false, S_ConexionBD.getConexion());
        }

        /// <summary>
        /// Replaces the list's items with the given column of each row; an empty table leaves the
        /// list empty.
        /// </summary>
        private static void Llenar(ListBox lista, DataTable tabla, string columna)
        {
            lista.Items.Clear();
            foreach (DataRow r in tabla.Rows)
                lista.Items.Add(r[columna].ToString());
        }
    }
}
