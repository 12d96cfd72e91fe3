/*
 * Turns rows of the printing tables into a P_Documento page, then prints or previews it. Armar
 * reads the header from the first new line row and the issuer data from the last address row. It
 * adds every reference and line row not yet consumed, keeps only the totals that have a value and
 * encodes the TED text as a PDF417 image. The instance remembers how many line and reference rows
 * it has used, so one object must be given the same, growing tables for successive documents.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZXing;
using ZXing.PDF417;

namespace SIC
{
    /// <summary>
    /// Representación impresa de un documento tributario electrónico: emisor, tipo y folio,
    /// receptor, líneas, referencias, totales y el timbre electrónico (TED) como código PDF417 con
    /// la resolución del SII. Quien imprime llena las tablas de getDTDocumento (una fila por línea),
    /// getDTReferenciasAdicionales y getDirecciones (una fila por documento); cada Imprimir toma
    /// las filas agregadas desde el anterior, es decir, un documento.
    /// </summary>
    public class P_DocumentoElectronico
    {
        /// <summary>
        /// Counts of line and reference rows already printed; each Armar starts reading at these
        /// positions and leaves them at the tables' current row counts.
        /// </summary>
        private int lineas, refs;

        public DataTable getDTDocumento()
        {
            return Tabla("Tipo Documento", "Tipo Guia", "Unidad SII", "Número Documento", "Fecha Documento", "Razón Social Emisor",
                "Giro Emisor", "Dirección Emisor", "Rut Emisor", "Total Neto", "Total Iva", "Total Otros Impuestos",
                "Total Otros Impuestos Recuperables", "Total", "Total Exento", "¿Exento?", "Observación", "Condiciones Venta",
                "Orden Compra", "DTE", "TED", "Vigente", "Nombre Receptor", "Razón Social Receptor", "Giro Receptor", "Rut Receptor",
                "Dirección Receptor", "Comuna Receptor", "Teléfono Receptor", "Email Receptor", "Cantidad", "Descripción",
                "Precio Neto", "Total Unitario", "Código Documento Referencia", "Número Documento Referencia", "Fecha Documento Referencia");
        }

        public DataTable getDTReferenciasAdicionales()
        {
            return Tabla("Número Documento", "Tipo Documento", "Fecha Documento", "Razón Referencia");
        }

        public DataTable getDirecciones()
        {
            return Tabla("Casa Matriz", "Dirección", "Comuna", "Teléfono", "Sitio Web", "Fecha Resolución SII", "Número Resolución SII");
        }

        /// <summary>
        /// Columns typed as object so any value, dates included, can be stored and is only
        /// formatted later by Texto.
        /// </summary>
        private static DataTable Tabla(params string[] columnas)
        {
            DataTable dt = new DataTable();
            foreach (string c in columnas)
                dt.Columns.Add(c, typeof(object));
            return dt;
        }

        /// <param name="vistaPrevia">true: vista preliminar, dueña de ella parent; false: a la impresora predeterminada.</param>
        public void Imprimir(DataTable documento, DataTable direcciones, DataTable referencias, bool vistaPrevia, Form parent)
        {
            P_Documento doc = Armar(documento, direcciones, referencias);
            // The two-line title is joined into one line for the job or preview name, so "FACTURA
            // ELECTRÓNICA\nN° 120" becomes "FACTURA ELECTRÓNICA N° 120".
            string nombre = doc.Titulo.Replace("\n", " ");
            if (vistaPrevia)
                doc.Preliminar(nombre, parent);
            else
                doc.Imprimir(nombre);
        }

        internal P_Documento Armar(DataTable documento, DataTable direcciones, DataTable referencias)
        {
            // Header fields come from the first line row of this document and issuer fields from
            // the last address row; with no new line rows, or an empty address table, indexing
            // throws.
            DataRow d = documento.Rows[lineas], dir = direcciones.Rows[direcciones.Rows.Count - 1];
            P_Documento doc = new P_Documento();
            doc.Titulo = Nombre(Texto(d["Tipo Documento"])) + "\nN° " + Texto(d["Número Documento"]);
            doc.Dato("Emisor", Texto(d["Razón Social Emisor"]));
            doc.Dato("RUT Emisor", Texto(d["Rut Emisor"]));
            doc.Dato("Giro", Texto(d["Giro Emisor"]));
            doc.Dato("Casa Matriz", Texto(dir["Casa Matriz"]));
            doc.Dato("Dirección", Unir(Texto(dir["Dirección"]), Texto(dir["Comuna"])));
            doc.Dato("Teléfono", Texto(dir["Teléfono"]));
            doc.Dato("Sitio Web", Texto(dir["Sitio Web"]));
            doc.Dato("S.I.I.", Texto(d["Unidad SII"]));
            doc.Dato("Fecha", Texto(d["Fecha Documento"]));
            doc.Dato("Señor(es)", Texto(d["Razón Social Receptor"]));
            doc.Dato("RUT", Texto(d["Rut Receptor"]));
            doc.Dato("Giro Receptor", Texto(d["Giro Receptor"]));
            doc.Dato("Dirección Rec.", Unir(Texto(d["Dirección Receptor"]), Texto(d["Comuna Receptor"])));
            doc.Dato("Cond. Venta", Texto(d["Condiciones Venta"]));
            // Every reference row added since the previous document becomes one line of type name,
            // number, date and, when a reason is present, ": " and the reason.
            for (; refs < referencias.Rows.Count; refs++)
            {
                DataRow r = referencias.Rows[refs];
                doc.Dato("Referencia", Nombre(Texto(r["Tipo Documento"])) + " N° " + Texto(r["Número Documento"]) + " del " +
                    Texto(r["Fecha Documento"]) + (Texto(r["Razón Referencia"]) == "" ? "" : ": " + Texto(r["Razón Referencia"])));
            }
            // Column widths are fractions of the page width that add up to 1 (0.13 + 0.47 + 0.22 +
            // 0.18).
            doc.Columnas("Cantidad", 0.13f, true, "Descripción", 0.47f, false, "Precio Unitario", 0.22f, true, "Total", 0.18f, true);
            // Each line row of the document becomes one printed row, and lineas ends at the row
            // count so the next call starts after this document.
            for (; lineas < documento.Rows.Count; lineas++)
            {
                DataRow l = documento.Rows[lineas];
                doc.Filas.Add(new[] { P_Documento.Numero(Texto(l["Cantidad"])), Texto(l["Descripción"]), Monto(l["Precio Neto"]), Monto(l["Total Unitario"]) });
            }
            // Pairs of printed caption and source column; a total whose column is blank is left
            // out, so an exempt-only document shows no net or VAT line.
            string[,] totales = { { "Monto Neto", "Total Neto" }, { "Monto Exento", "Total Exento" }, { "I.V.A. 19%", "Total Iva" }, { "Total", "Total" } };
            for (int i = 0; i < 4; i++)
                if (Texto(d[totales[i, 1]]) != "")
                    doc.Totales.Add(totales[i, 0] + ": " + Monto(d[totales[i, 1]]));
            BarcodeWriter pdf417 = new BarcodeWriter { Format = BarcodeFormat.PDF_417 };
            // Encodes the TED text in ISO-8859-1 at error-correction level 5, with no margin
            // around the symbol.
            pdf417.Options = new PDF417EncodingOptions { ErrorCorrection = ZXing.PDF417.Internal.PDF417ErrorCorrectionLevel.L5, CharacterSet = "ISO-8859-1", Margin = 0 };
            doc.Timbre = pdf417.Write(Texto(d["TED"]));
            doc.PieTimbre = "Timbre Electrónico SII\nRes. " + Texto(dir["Número Resolución SII"]) + " de " + Texto(dir["Fecha Resolución SII"]) + "\nVerifique documento: www.sii.cl";
            return doc;
        }

        // Nombre del tipo de documento del SII.
        private static string Nombre(string tipo)
        {
            // Any code not listed prints as "DOCUMENTO TIPO " and the code, so "39" gives
            // "DOCUMENTO TIPO 39".
            switch (tipo)
            {
                case "33": return "FACTURA ELECTRÓNICA";
                case "34": return "FACTURA NO AFECTA O EXENTA ELECTRÓNICA";
                case "46": return "FACTURA DE COMPRA ELECTRÓNICA";
                case "52": return "GUÍA DE DESPACHO ELECTRÓNICA";
                case "56": return "NOTA DE DÉBITO ELECTRÓNICA";
                case "61": return "NOTA DE CRÉDITO ELECTRÓNICA";
                case "801": return "ORDEN DE COMPRA";
                default: return "DOCUMENTO TIPO " + tipo;
            }
        }

        private static string Texto(object v)
        {
            // Dates print as dd-MM-yyyy; anything else is converted to text and trimmed, with null
            // and DBNull giving an empty string.
            return v is DateTime ? ((DateTime)v).ToString("dd-MM-yyyy") : Convert.ToString(v).Trim();
        }

        private static string Monto(object v)
        {
            // Prefixes "$ " to the number as formatted by P_Documento.Numero.
            return "$ " + P_Documento.Numero(Texto(v));
        }

        private static string Unir(string a, string b)
        {
            // Joins two parts with ", " and skips whichever is empty: ("A", "B") gives "A, B",
            // ("A", "") gives "A" and ("", "B") gives "B".
            return b == "" ? a : a == "" ? b : a + ", " + b;
        }
    }
}
