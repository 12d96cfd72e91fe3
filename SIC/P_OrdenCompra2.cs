/*
 * Prints or previews a purchase order from two DataTables. The first row of orden supplies the
 * header, totals and footer values, and each detalle row becomes one table line. Layout is kept
 * apart from drawing: Componer turns the data into a list of pages, each a list of Elemento boxes
 * measured in hundredths of an inch, and Dibujar renders one Elemento at a time. Documento
 * composes the pages on the first PrintPage, using that page's margins, and then hands out one
 * page per call. Missing columns read as empty text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("SIC.Tests")]

namespace SIC
{
    /// <summary>
    /// La orden de compra impresa (System.Drawing.Printing): empresa, proveedor, lugar de entrega,
    /// fechas, una fila por producto con cantidad, precio unitario y total, y subtotal, impuesto,
    /// IVA, total y observación. Lee las columnas de dbo.getOrdenesCompraPrint (orden) y
    /// dbo.getDetallesOrdenesPrint (detalle).
    /// </summary>
    public class P_OrdenCompra2
    {
        /// <summary>
        /// Chooses one of the three static fonts through Fuente, and so also the height Agregar
        /// gives each text box.
        /// </summary>
        internal enum Estilo { Normal, Negrita, Titulo }

        /// <summary>
        /// Lo que se dibuja en la página: un texto en su caja, una imagen, un marco (Marco) o una
        /// línea horizontal (sin texto ni marco) en el borde superior de la caja.
        /// </summary>
        internal class Elemento
        {
            public string Texto;
            /// <summary>
            /// In hundredths of an inch; for a line element only X, Y and Width are used.
            /// </summary>
            public RectangleF Caja;
            public Estilo Estilo;
            public StringAlignment Alineacion;
            public bool VariasLineas;
            /// <summary>
            /// When true the outline of Caja is drawn, and any Texto is still drawn inside it.
            /// </summary>
            public bool Marco;
            /// <summary>
            /// When set, the element is only an image and Dibujar ignores every other field.
            /// </summary>
            public byte[] Imagen;
        }

        /// <summary>
        /// Numbers use es-CL grouping and decimal separators whatever the machine's culture is.
        /// </summary>
        private static readonly CultureInfo chile = new CultureInfo("es-CL");
        /// <summary>
        /// Line heights are taken from these fonts at 100 dpi, matching the hundredths-of-an-inch
        /// layout.
        /// </summary>
        private static readonly Font normal = new Font(FontFamily.GenericSansSerif, 8.5f);
        private static readonly Font negrita = new Font(FontFamily.GenericSansSerif, 8.5f, FontStyle.Bold);
        private static readonly Font titulo = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold);

        /// <summary>
        /// Muestra la orden en una vista preliminar, dueña de ella la ventana parent.
        /// </summary>
        public void Preliminar(DataTable orden, DataTable detalle, Form parent)
        {
            // The document and the dialog are both disposed once the dialog closes.
            using (PrintDocument documento = Documento(orden, detalle))
            using (PrintPreviewDialog vista = new PrintPreviewDialog())
            {
                vista.Document = documento;
                vista.Text = documento.DocumentName;
                vista.ClientSize = new Size(850, 700);
                vista.StartPosition = FormStartPosition.CenterParent;
                vista.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Envía la orden a la impresora predeterminada.
        /// </summary>
        public void Imprimir(DataTable orden, DataTable detalle)
        {
            using (PrintDocument documento = Documento(orden, detalle))
                documento.Print();
        }

        /// <summary>
        /// El documento a imprimir: las páginas se componen al empezar a imprimir, con los
        /// márgenes de la página, y cada PrintPage dibuja una.
        /// </summary>
        internal PrintDocument Documento(DataTable orden, DataTable detalle)
        {
            PrintDocument documento = new PrintDocument();
            // Requires at least one row in orden; the document name uses its Código Orden.
            documento.DocumentName = "Orden de Compra N° " + Texto(orden.Rows[0], "Código Orden");
            // Margins are in hundredths of an inch, so 50 is half an inch on every side;
            // MarginBounds, and with it Componer's area, follows from them.
            documento.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
            // Both handlers capture paginas and actual, which carry the composed pages and the
            // next page index across PrintPage calls; BeginPrint clears them so each pass
            // recomposes.
            List<List<Elemento>> paginas = null;
            int actual = 0;
            documento.BeginPrint += (s, e) => { paginas = null; actual = 0; };
            documento.PrintPage += (s, e) =>
            {
                // Composing on the first page rather than earlier uses the MarginBounds of the
                // page size actually chosen.
                if (paginas == null)
                    paginas = Componer(orden, detalle, e.MarginBounds);
                // Al imprimir, Mono (libgdiplus) dibuja el texto en puntos aunque la página esté
                // en centésimas de pulgada: ahí se dibuja en puntos, escalando las centésimas.
                if (!documento.PrintController.IsPreview && Type.GetType("Mono.Runtime") != null)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    // 0.72 turns hundredths of an inch into points, so an element at x = 100 lands
                    // at 72 points, one inch either way.
                    e.Graphics.ScaleTransform(0.72f, 0.72f);
                }
                foreach (Elemento el in paginas[actual])
                    Dibujar(e.Graphics, el);
                actual++;
                e.HasMorePages = actual < paginas.Count;
            };
            return documento;
        }

        /// <summary>
        /// Compone las páginas de la orden (primera fila de orden) dentro de area, en centésimas
        /// de pulgada: el encabezado en la primera, las filas del detalle hasta llenar cada
        /// página, y al final los totales y la observación; cada página con su pie.
        /// </summary>
        internal List<List<Elemento>> Componer(DataTable orden, DataTable detalle, RectangleF area)
        {
            // Only the first orden row is read; area is the margin box in hundredths of an inch.
            DataRow o = orden.Rows[0];
            // h is one normal line at 100 dpi plus 2 units, and every vertical step below is built
            // from it.
            float h = normal.GetHeight(100f) + 2, x = area.Left, w = area.Width;
            // Two lines stay free at the bottom of each page for the footer rule and text added at
            // the end.
            float limite = area.Bottom - 2 * h;
            List<List<Elemento>> paginas = new List<List<Elemento>>();
            List<Elemento> p = new List<Elemento>();
            paginas.Add(p);

            // Empresa, con su logo si tiene, y el número de la orden.
            float y = area.Top, xe = x;
            byte[] logo = Valor(o, "Logo") as byte[];
            if (logo != null && logo.Length > 0)
            {
                // The logo box is 110 wide and as tall as the four company lines plus 10; the
                // company text then starts 120 to the right.
                p.Add(new Elemento { Imagen = logo, Caja = new RectangleF(x, y, 110, 4 * h + 10) });
                xe += 120;
            }
            // The company block gets the width left after 230 for the order box on the right (220
            // plus a gap of 10) and the logo offset; with w = 750 and a logo that is 750 - 230 -
            // 120 = 400.
            float we = w - 230 - (xe - x);
            Agregar(p, Texto(o, "Empresa"), xe, y, we, Estilo.Titulo);
            Agregar(p, Texto(o, "Razón Social Empresa"), xe, y + h + 10, we);
            Agregar(p, "RUT: " + Texto(o, "Rut Empresa"), xe, y + 2 * h + 10, we);
            Agregar(p, "Giro: " + Texto(o, "Giro Empresa"), xe, y + 3 * h + 10, we);
            p.Add(new Elemento { Marco = true, Caja = new RectangleF(area.Right - 220, y, 220, 4 * h + 10) });
            Agregar(p, "ORDEN DE COMPRA", area.Right - 220, y + 8, 220, Estilo.Titulo, StringAlignment.Center);
            Agregar(p, "N° " + Texto(o, "Código Orden"), area.Right - 220, y + 2 * h + 8, 220, Estilo.Titulo, StringAlignment.Center);
            y += 4 * h + 20;
            Linea(p, x, y, w);
            y += 6;

            // Proveedor a la izquierda y lugar de entrega a la derecha.
            float mitad = w / 2;
            Agregar(p, "PROVEEDOR", x, y, mitad, Estilo.Negrita);
            Agregar(p, "LUGAR DE ENTREGA", x + mitad, y, mitad, Estilo.Negrita);
            // Label/value pairs that Par lays out one per line under each section heading.
            string[,] proveedor = {
                { "Nombre:", Texto(o, "Proveedor") }, { "Razón Social:", Texto(o, "Razón Social Proveedor") },
                { "RUT:", Texto(o, "Rut Proveedor") }, { "Dirección:", Texto(o, "Dirección Proveedor") },
                { "Comuna:", Unir(Texto(o, "Comuna Proveedor"), Texto(o, "Ciudad Proveedor")) },
                { "Contacto:", Texto(o, "Contacto Proveedor") }, { "Teléfono:", Texto(o, "Teléfono Proveedor") },
                { "Email:", Texto(o, "Email Proveedor") } };
            string[,] entrega = {
                { "Empresa:", Texto(o, "Empresa") }, { "Dirección:", Texto(o, "Dirección") },
                { "Comuna:", Unir(Texto(o, "Comuna"), Texto(o, "Ciudad")) }, { "Contacto:", Texto(o, "Contacto") },
                { "Teléfono:", Texto(o, "Teléfono") }, { "Email:", Texto(o, "Email") } };
            for (int i = 0; i < proveedor.GetLength(0); i++)
                Par(p, proveedor[i, 0], proveedor[i, 1], x, y + (i + 1) * h, mitad - 10);
            for (int i = 0; i < entrega.GetLength(0); i++)
                Par(p, entrega[i, 0], entrega[i, 1], x + mitad, y + (i + 1) * h, mitad);
            // The section height follows the supplier list, the longer one at eight lines, plus
            // one line for the heading.
            y += (proveedor.GetLength(0) + 1) * h + 6;
            Linea(p, x, y, w);
            y += 6;

            // Fechas.
            string nombreEntrega = Texto(o, "Nombre Fecha Entrega");
            // Three date pairs split the width in thirds, each with a label column 120 wide.
            Par(p, "Fecha de Compra:", Texto(o, "Fecha de Compra"), x, y, w / 3, 120);
            Par(p, "Fecha de Pago:", Texto(o, "Fecha de Pago"), x + w / 3, y, w / 3, 120);
            // An optional column renames the delivery-date label; when it is empty the default
            // label is used.
            Par(p, (nombreEntrega == "" ? "Fecha de Entrega" : nombreEntrega) + ":", Texto(o, "Fecha de Entrega"), x + 2 * w / 3, y, w / 3, 120);
            y += h + 10;

            // Detalle, repitiendo el título de las columnas en cada página.
            string[] columnas = { "Cantidad", "Código", "Producto", "Marca", "Embalaje", "Precio Unitario", "Total" };
            // Width fractions of w, adding up to 1.0.
            float[] anchos = { .09f, .08f, .28f, .15f, .12f, .15f, .13f };
            StringAlignment[] alineacion = { StringAlignment.Far, StringAlignment.Center, StringAlignment.Near, StringAlignment.Near,
                                             StringAlignment.Near, StringAlignment.Far, StringAlignment.Far };
            y = Columnas(p, columnas, anchos, alineacion, x, y, w, h, Estilo.Negrita);
            foreach (DataRow d in detalle.Rows)
            {
                // Before each row, if it would pass limite a continuation page starts and the
                // column headings repeat on it; rows are never split.
                if (y + h > limite)
                {
                    p = NuevaPagina(paginas, o, area, h, out y);
                    y = Columnas(p, columnas, anchos, alineacion, x, y, w, h, Estilo.Negrita);
                }
                // The packaging gets " x n" only when the unit count is present and not 1, so
                // "Caja" with 12 becomes "Caja x 12".
                string unidades = Texto(d, "Unidades Embalaje");
                string[] fila = {
                    Numero(d, "Cantidad"), Texto(d, "Código Producto"), Texto(d, "Producto"), Texto(d, "Descripción o Marca"),
                    Texto(d, "Embalaje") + (unidades == "" || unidades == "1" ? "" : " x " + unidades),
                    Monto(d, "Precio Unitario"), Monto(d, "Total Precio") };
                // Each row is exactly one line high; text too long for its cell ends in an
                // ellipsis in Dibujar instead of wrapping.
                y = Columnas(p, fila, anchos, alineacion, x, y, w, h, Estilo.Normal);
            }
            // The block after the closing rule (four totals beside a three-line observation) takes
            // about eight lines, and the check below moves it whole to a new page when it would
            // pass limite.
            Linea(p, x, y + 2, w);
            y += 8;

            // Totales y observación.
            if (y + 8 * h > limite)
                p = NuevaPagina(paginas, o, area, h, out y);
            // A null amount prints blank but keeps its label.
            string[,] totales = { { "Sub Total", Monto(o, "SubTotal") }, { "Impuesto", Monto(o, "Impuesto") },
                                  { "I.V.A.", Monto(o, "IVA") }, { "Total", Monto(o, "Total") } };
            for (int i = 0; i < 4; i++)
            {
                // Only the final Total is bold.
                Estilo estilo = i == 3 ? Estilo.Negrita : Estilo.Normal;
                // Labels use a column 120 wide and amounts a right-aligned column 130 wide at the
                // right edge, which is why the observation on the left is limited to w - 270.
                Agregar(p, totales[i, 0], area.Right - 250, y + i * h, 120, estilo);
                Agregar(p, totales[i, 1], area.Right - 130, y + i * h, 130, estilo, StringAlignment.Far);
            }
            Agregar(p, "Observación:", x, y, w - 270, Estilo.Negrita);
            // The observation box is three lines high and wraps by word; anything longer is cut at
            // the edge of the box.
            p.Add(new Elemento { Texto = Texto(o, "Observación"), Caja = new RectangleF(x, y + h, w - 270, 3 * h), VariasLineas = true });

            // Pie de cada página.
            string pie = "Generada por " + Texto(o, "Generada por");
            // Approval details are appended only when an approver is present.
            if (Texto(o, "Aprobada por") != "")
                pie += " · Aprobada por " + Texto(o, "Aprobada por") + " el " + Texto(o, "Fecha de Aprobación");
            // Footers are added only after every page exists, so each can state the final count,
            // for example "Página 2 de 3".
            for (int i = 0; i < paginas.Count; i++)
            {
                Linea(paginas[i], x, area.Bottom - h - 4, w);
                Agregar(paginas[i], pie, x, area.Bottom - h, w - 120);
                Agregar(paginas[i], "Página " + (i + 1) + " de " + paginas.Count, area.Right - 120, area.Bottom - h, 120, Estilo.Normal, StringAlignment.Far);
            }
            return paginas;
        }

        /// <summary>
        /// Starts a page with a bold continuation heading and returns through y the first free line
        /// below it, one line plus 10 lower.
        /// </summary>
        private static List<Elemento> NuevaPagina(List<List<Elemento>> paginas, DataRow o, RectangleF area, float h, out float y)
        {
            List<Elemento> p = new List<Elemento>();
            paginas.Add(p);
            Agregar(p, "Orden de Compra N° " + Texto(o, "Código Orden") + " (continuación)", area.Left, area.Top, area.Width, Estilo.Negrita);
            y = area.Top + h + 10;
            return p;
        }

        /// <summary>
        /// Lays out one table row, advancing x by each column's share of w. A Negrita row is a
        /// heading and gets a rule under it plus 4 units of space. Returns the y of the next row.
        /// </summary>
        private static float Columnas(List<Elemento> p, string[] textos, float[] anchos, StringAlignment[] alineacion, float x, float y, float w, float h, Estilo estilo)
        {
            for (int i = 0; i < textos.Length; i++)
            {
                Agregar(p, textos[i], x + 2, y, anchos[i] * w - 4, estilo, alineacion[i]);
                x += anchos[i] * w;
            }
            if (estilo == Estilo.Negrita)
                Linea(p, x - w, y + h, w);
            return y + h + (estilo == Estilo.Negrita ? 4 : 0);
        }

        /// <summary>
        /// Label in bold in a fixed-width column (95 by default), with the value in the rest of the
        /// given width.
        /// </summary>
        private static void Par(List<Elemento> p, string etiqueta, string valor, float x, float y, float ancho, float anchoEtiqueta = 95)
        {
            Agregar(p, etiqueta, x, y, anchoEtiqueta, Estilo.Negrita);
            Agregar(p, valor, x + anchoEtiqueta, y, ancho - anchoEtiqueta);
        }

        /// <summary>
        /// Box height is one line of the chosen font at 100 dpi plus 2, so a title box is taller
        /// than a normal one.
        /// </summary>
        private static void Agregar(List<Elemento> p, string texto, float x, float y, float ancho, Estilo estilo = Estilo.Normal, StringAlignment alineacion = StringAlignment.Near)
        {
            Font f = Fuente(estilo);
            p.Add(new Elemento { Texto = texto, Caja = new RectangleF(x, y, ancho, f.GetHeight(100f) + 2), Estilo = estilo, Alineacion = alineacion });
        }

        /// <summary>
        /// A zero-height box with no text and no frame, which Dibujar draws as a rule along its top
        /// edge.
        /// </summary>
        private static void Linea(List<Elemento> p, float x, float y, float ancho)
        {
            p.Add(new Elemento { Caja = new RectangleF(x, y, ancho, 0) });
        }

        private static Font Fuente(Estilo estilo)
        {
            return estilo == Estilo.Titulo ? titulo : estilo == Estilo.Negrita ? negrita : normal;
        }

        private static void Dibujar(Graphics g, Elemento el)
        {
            RectangleF c = el.Caja;
            if (el.Imagen != null)
            {
                try
                {
                    using (Image imagen = Image.FromStream(new MemoryStream(el.Imagen)))
                    {
                        // Scales the image to fit the box keeping its proportion, anchored at the
                        // box's top-left corner.
                        float escala = Math.Min(c.Width / imagen.Width, c.Height / imagen.Height);
                        g.DrawImage(imagen, c.X, c.Y, imagen.Width * escala, imagen.Height * escala);
                    }
                }
                catch (ArgumentException) { } // un logo que no es imagen no se dibuja
                return;
            }
            if (el.Marco)
                g.DrawRectangle(Pens.Black, c.X, c.Y, c.Width, c.Height);
            else if (el.Texto == null)
                g.DrawLine(Pens.Black, c.Left, c.Top, c.Right, c.Top);
            if (string.IsNullOrEmpty(el.Texto))
                return;
            using (StringFormat formato = new StringFormat())
            {
                formato.Alignment = el.Alineacion;
                // Single-line text does not wrap and ends in an ellipsis when too long; multi-line
                // text wraps and is cut at a word.
                formato.Trimming = el.VariasLineas ? StringTrimming.Word : StringTrimming.EllipsisCharacter;
                if (!el.VariasLineas)
                    formato.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawString(el.Texto, Fuente(el.Estilo), Brushes.Black, c, formato);
            }
        }

        private static object Valor(DataRow r, string columna)
        {
            // An absent column reads as DBNull, just like a null value.
            return r.Table.Columns.Contains(columna) ? r[columna] : DBNull.Value;
        }

        // Texto de la columna: fechas dd-mm-aaaa, vacío si es nula o no está.
        private static string Texto(DataRow r, string columna)
        {
            object v = Valor(r, columna);
            if (v is DateTime)
                return ((DateTime)v).ToString("dd-MM-yyyy");
            // DBNull converts to an empty string, and the result is trimmed so that space-padded
            // text compares equal to "".
            return Convert.ToString(v, chile).Trim();
        }

        private static string Numero(DataRow r, string columna)
        {
            object v = Valor(r, columna);
            // Up to three decimals with es-CL separators, so 1500.5 gives "1.500,5"; null gives
            // "".
            return v == DBNull.Value ? "" : Convert.ToDecimal(v).ToString("#,##0.###", chile);
        }

        private static string Monto(DataRow r, string columna)
        {
            object v = Valor(r, columna);
            // Up to two decimals with a "$ " prefix, so 12345.678 gives "$ 12.345,68"; null gives
            // "".
            return v == DBNull.Value ? "" : "$ " + Convert.ToDecimal(v).ToString("#,##0.##", chile);
        }

        private static string Unir(string a, string b)
        {
            // Joins two place parts with a comma, so "X" and "Y" give "X, Y"; equal parts or an
            // empty second part give the first alone, and an empty first part gives the second.
            return a == b || b == "" ? a : a == "" ? b : a + ", " + b;
        }
    }
}
