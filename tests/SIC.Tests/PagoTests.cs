/*
 * Drives the payment export screen through its private controls, which reflection fetches by field
 * name, and clicks buttons the way a user would. Dialogos.Capturar collects the messages shown and
 * answers the save dialogs with a temp path. Each export therefore lands in a unique file that is
 * read back and compared line by line. The last test calls the CSV exporter directly on a bare
 * grid to pin down separators and quoting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Util;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Exportar Nómina de Pago: la nómina 1 de stubs/seed.sql (tres líneas, dos proveedores)
    /// exportada a TXT y CSV, y las reglas del CSV.
    /// </summary>
    public class PagoTests
    {
        private static string Archivo(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "sic-pago-" + Guid.NewGuid().ToString("N") + extension);
        }

        [Fact]
        public void ExportaLasLineasQueQuedanConLaFormaYFechaElegidas()
        {
            Sesion.Iniciar();
            G_ExportaPago pantalla = new G_ExportaPago();
            pantalla.Show();
            // The designer fields are private, so each control is read from the form instance by
            // name; a misspelled name makes GetField return null, and GetValue then throws.
            Func<string, object> control = n => typeof(G_ExportaPago).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pantalla);
            Action<string> clic = n => ((Button)control(n)).PerformClick();
            DataGridView pagos = (DataGridView)control("dataGridView_pagos"), txt = (DataGridView)control("dataGridView_txt"), csv = (DataGridView)control("dataGridView_csv");
            try
            {
                ((TextBox)control("textBox_filtroValor")).Text = "1";
                Assert.Empty(Dialogos.Capturar(() => clic("button_buscar")));
                // Picks payment 1 by its code, not by its position, after filtering on that value.
                pagos.CurrentCell = pagos.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Código Pago"].Value.ToString() == "1").Cells[0];

                // Sin forma de pago no agrega nada.
                Assert.Equal(new[] { "Error: Debe seleccionar una forma de pago" }, Dialogos.Capturar(() => clic("button_agregar")));
                // Both grids still hold a single row, the empty new-row line, so nothing was
                // added.
                Assert.Equal(new[] { 1, 1 }, new[] { txt.Rows.Count, csv.Rows.Count });

                DateTime fecha = new DateTime(2025, 3, 14);
                ((ComboBox)control("comboBox_formaPago")).Text = "Cuenta Corriente BCI";
                ((DateTimePicker)control("dateTimePicker_fechaPago")).Value = fecha;
                Assert.Empty(Dialogos.Capturar(() => clic("button_agregar")));
                Assert.Equal(new[] { 4, 4 }, new[] { txt.Rows.Count, csv.Rows.Count });   // con la fila nueva

                // En cada pestaña se quita la segunda línea y se exportan las que quedan, como lo hace el usuario.
                string archivoTxt = Archivo(".txt"), archivoCsv = Archivo(".csv");
                txt.CurrentCell = txt.Rows[1].Cells[0];
                // Removes the second of the three lines and exports in one capture, which hands
                // the TXT path to the save dialog.
                Assert.Empty(Dialogos.Capturar(() => { clic("button_quitarTXT"); clic("button_exportarTXT"); }, archivoTxt));
                ((TabControl)control("tabControl_exportar")).SelectedIndex = 1;
                csv.CurrentCell = csv.Rows[1].Cells[0];
                Assert.Empty(Dialogos.Capturar(() => { clic("button_quitarCSV"); clic("button_exportarCSV"); }, archivoCsv));

                // The expected date uses the current culture's short format, the same format the
                // export writes.
                string f = fecha.ToShortDateString();
                // The TXT has no header and splits the RUT from its check digit with tabs; the
                // surviving lines are the first and third of the nómina.
                Assert.Equal(new[] { "96555666\t4\tDistribuidora Central S.A.\tFactura\t1520\t150000\t" + f + "\tCuenta Corriente BCI\t016\t12345678",
                                     "77888999\t4\tComercial Los Andes Ltda.\tFactura\t20981\t42300\t" + f + "\tCuenta Corriente BCI\t012\t00987654321" },
                             File.ReadAllLines(archivoTxt));
                // The CSV adds a header row and separates fields with semicolons.
                Assert.Equal(new[] { "Rut;DV;Razón Social;Tipo Documento;Identificador Documento;Monto a Pago;Fecha a Pago;Forma Pago;Código Banco;Cuenta Abono",
                                     "96555666;4;Distribuidora Central S.A.;Factura;1520;150000;" + f + ";Cuenta Corriente BCI;016;12345678",
                                     "77888999;4;Comercial Los Andes Ltda.;Factura;20981;42300;" + f + ";Cuenta Corriente BCI;012;00987654321" },
                             File.ReadAllLines(archivoCsv));
            }
            finally
            {
                // Disposed in finally, so a failed assertion does not leave the shown form open.
                pantalla.Dispose();
            }
        }

        [Fact]
        public void AgregarSinPagoElegidoYExportarAUnaCarpetaSinEscrituraMuestranElError()
        {
            Sesion.Iniciar();
            using (G_ExportaPago pantalla = new G_ExportaPago())
            {
                pantalla.Show();
                Func<string, object> control = n => typeof(G_ExportaPago).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pantalla);
                Action<string> clic = n => ((Button)control(n)).PerformClick();
                // Agregar sin haber buscado ni elegido un pago.
                Assert.StartsWith("Error: Error al agregar el pago", Assert.Single(Dialogos.Capturar(() => clic("button_agregar"))));
                // /proc no admite archivos nuevos: no se escribe nada y se avisa.
                Assert.StartsWith("Error: Error al exportar el TXT", Assert.Single(Dialogos.Capturar(() => clic("button_exportarTXT"), "/proc/sic-nomina.txt")));
                ((TabControl)control("tabControl_exportar")).SelectedIndex = 1;
                // The CSV export is reached from its own tab and fails the same way.
                Assert.StartsWith("Error: Error al exportar el CSV", Assert.Single(Dialogos.Capturar(() => clic("button_exportarCSV"), "/proc/sic-nomina.csv")));
            }
        }

        [Fact]
        public void ElCsvSeparaYEntrecomillaSegunSeIndica()
        {
            DataGridView dgv = new DataGridView();
            dgv.Columns.Add("a", "Nombre, completo");
            dgv.Columns.Add("b", "Medida");
            dgv.Rows.Add("Pérez, Juan", "15\" pulgadas");
            dgv.Rows.Add("a;b", null);
            string archivo = Archivo(".csv");
            Assert.Empty(Dialogos.Capturar(() => new S_Import_Export_CSV().ExportarCSV(dgv, ",", "\""), archivo));
            // Fields holding the comma are quoted, and an embedded quote is doubled inside quotes.
            // A semicolon needs no quoting here, and a null cell becomes an empty field after a
            // trailing comma. The grid's new-row line is not written.
            Assert.Equal(new[] { "\"Nombre, completo\",Medida", "\"Pérez, Juan\",\"15\"\" pulgadas\"", "a;b," }, File.ReadAllLines(archivo));
        }
    }
}
