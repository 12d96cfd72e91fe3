/*
 * Builds a load summary from an egreso header array and a detail table as a P_Documento, then
 * previews or prints it. Armar fills the title, header pairs, rows and per-unit totals, and
 * Preliminar and Imprimir differ only in how the result is output. Only the first row of datos is
 * read, by column index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SIC
{
    /// <summary>
    /// Totalizado de carga de un egreso: "Borrador" (no aprobado, con marca de agua) o
    /// "Totalizado" (aprobado). Cada línea es un producto con su cantidad y su total a granel, y
    /// al pie la carga total por unidad a granel (KG, LT, UNIDAD).
    /// </summary>
    public class P_Totalizado
    {
        public void Preliminar(string[,] datos, DataTable detalle, Form owner, string tipoDocumento, byte[] logo)
        {
            Armar(datos, detalle, tipoDocumento, logo).Preliminar(Nombre(datos, tipoDocumento), owner);
        }

        public void Imprimir(string[,] datos, DataTable detalle, string tipoDocumento, byte[] logo)
        {
            Armar(datos, detalle, tipoDocumento, logo).Imprimir(Nombre(datos, tipoDocumento));
        }

        private static string Nombre(string[,] datos, string tipoDocumento)
        {
            return tipoDocumento + " de carga egreso " + Celda(datos, 0);
        }

        private static string Celda(string[,] datos, int columna)
        {
            // An empty array or an out-of-range column gives "", which Dato then skips.
            return datos.GetLength(0) > 0 && columna < datos.GetLength(1) ? datos[0, columna] : "";
        }

        private P_Documento Armar(string[,] datos, DataTable detalle, string tipoDocumento, byte[] logo)
        {
            P_Documento doc = new P_Documento();
            // Any tipoDocumento other than exactly "Borrador" is treated as the approved version.
            bool borrador = tipoDocumento == "Borrador";
            doc.Titulo = (borrador ? "BORRADOR DE CARGA" : "TOTALIZADO DE CARGA") + "\nEGRESO N° " + Celda(datos, 0);
            doc.MarcaAgua = borrador ? "BORRADOR" : null;
            doc.Logo = logo;

            DateTime fecha;
            string[] nombres = { "Código Egreso", "Fecha", "Bodega", "Dirección", "Empresa", "Código Empresa", "Proceso", "Ruta",
                "Destino", "Chofer", "Patente", "Solicitado por", "Aprobado por", "Observación" };
            // Header fields appear in this order by index into datos; index 0 goes only into the
            // title, and index 5 is never shown.
            foreach (int c in new int[] { 4, 3, 2, 1, 6, 7, 8, 9, 10, 11, 12, 13 })
                doc.Dato(nombres[c], c == 1 && DateTime.TryParse(Celda(datos, 1), out fecha) ? fecha.ToString("dd-MM-yyyy HH:mm") : Celda(datos, c));

            doc.Columnas("Código", 0.10f, false, "Producto", 0.40f, false, "Formato", 0.16f, false,
                "Cantidad", 0.14f, true, "Total Granel", 0.20f, true);
            // Carga total por unidad a granel, en el orden en que aparecen.
            Dictionary<string, decimal> totales = new Dictionary<string, decimal>();
            List<string> unidades = new List<string>();
            foreach (DataRow r in detalle.Rows)
            {
                string unidad = r["Unidad Granel"].ToString();
                decimal total = 0;
                // A total that does not parse counts as zero. Totals add up per bulk unit in
                // first-seen order, so rows of 10 KG, 5 LT and 2.5 KG give KG 12.5 and then LT 5.
                decimal.TryParse(r["Total Granel"].ToString(), out total);
                if (!totales.ContainsKey(unidad)) { totales[unidad] = 0; unidades.Add(unidad); }
                totales[unidad] += total;
                doc.Filas.Add(new string[] { r["Código Producto"].ToString(), r["Producto"].ToString(),
                    P_Documento.Numero(r["Tamaño"]) + " " + r["Unidad Medida"], P_Documento.Numero(r["Cantidad"]),
                    P_Documento.Numero(r["Total Granel"]) + " " + unidad });
            }
            foreach (string u in unidades)
                doc.Totales.Add("Total carga " + u + ": " + P_Documento.Numero(totales[u]));
            // Drafts carry no signatures, so no foot space is reserved for them.
            doc.Firmas = borrador ? null : new string[] { "Despachado por", "Transportado por", "Recibido por" };
            return doc;
        }
    }
}
