using System.Drawing;
using System.Windows.Forms;

namespace SIC
{
    /// <summary>
    /// Muestra un DTE recibido para revisarlo: emisor, receptor, folio, fecha, líneas, referencias y
    /// totales. Base de las ventanas de factura, nota y otros documentos que abre la carga de un envío.
    /// </summary>
    public class G_DocumentoDTE : Form
    {
        protected readonly dte.DTE documento;
        protected readonly string codEnvioDTE;
        protected DataGridView dataGridView_detalle = Grilla("Cantidad", "Descripción", "Precio Unitario", "Descuento", "Recargo", "Total");
        protected DataGridView dataGridView_referencias = Grilla("Tipo Documento", "Folio", "Fecha", "Razón");

        public G_DocumentoDTE(dte.DTE documento, string codEnvioDTE, string titulo)
        {
            this.documento = documento;
            this.codEnvioDTE = codEnvioDTE;
            dte.DTE_EncabezadoDocumento e = documento.EncabezadoDocumento;
            Text = titulo + " N° " + e.Folio + " de " + e.RazonSocialEmisor;
            ClientSize = new Size(820, 560);
            StartPosition = FormStartPosition.CenterParent;
            foreach (dte.DTE_DetalleDocumento d in documento.DetalleDocumento)
                dataGridView_detalle.Rows.Add(d.CantidadItem, d.NombreItem, d.PrecioUnitarioItem, d.MontoDescuento, d.MontoRecargo, d.MontoItem);
            foreach (dte.DTE_ReferenciaDocumento r in documento.ReferenciaDocumento)
                dataGridView_referencias.Rows.Add(r.TipoDocumentoReferencia, r.FolioReferencia, r.FechaReferencia, r.RazonReferencia);
            dataGridView_referencias.Dock = DockStyle.Bottom;
            dataGridView_referencias.Height = 90;
            // Los controles agregados después se acomodan primero (arriba y abajo), la grilla de líneas llena el resto.
            Controls.Add(dataGridView_detalle);
            Controls.Add(Etiqueta("Referencias", DockStyle.Bottom));
            Controls.Add(dataGridView_referencias);
            Controls.Add(Etiqueta("Neto: " + e.MontoNeto + "    Exento: " + e.MontoExento + "    IVA: " + e.IVA + "    Total: " + e.MontoTotal, DockStyle.Bottom));
            Controls.Add(Etiqueta("Tipo DTE " + e.TipoDTE + "    Folio: " + e.Folio + "    Fecha: " + e.Fecha + "    Forma de pago: " + e.FormaPago + "\n\n" +
                "Emisor: " + e.RazonSocialEmisor + "    RUT: " + e.RutEmisor + "\nGiro: " + e.GiroEmisor + "\nDirección: " + e.DireccionEmisor + ", " + e.ComunaEmisor + ", " + e.CiudadEmisor + "\n\n" +
                "Receptor: " + e.RazonSocialReceptor + "    RUT: " + e.RutReceptor + "\nGiro: " + e.GiroReceptor + "\nDirección: " + e.DireccionReceptor + ", " + e.ComunaReceptor + "\n\nDetalle", DockStyle.Top));
        }

        private static Label Etiqueta(string texto, DockStyle dock)
        {
            return new Label { Text = texto, Dock = dock, AutoSize = true, Padding = new Padding(6) };
        }

        private static DataGridView Grilla(params string[] columnas)
        {
            DataGridView g = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (string c in columnas) g.Columns.Add(c, c);
            return g;
        }
    }
}
