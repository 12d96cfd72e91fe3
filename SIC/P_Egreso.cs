using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Documento de egreso de bodega: cabecera, líneas con su total a granel y firmas, impreso en
    /// la impresora predeterminada.
    /// </summary>
    public class P_Egreso
    {
        public void Imprimir(Obj_Despacho egreso, Obj_Empresa empresa)
        {
            P_Documento doc = new P_Documento();
            doc.Titulo = "EGRESO DE BODEGA N° " + egreso.Cod_Despacho;
            try { doc.Logo = new BD_Empresa().getLogo(empresa.Cod_Empresa.ToString()); } catch { }
            doc.Dato("Empresa", empresa.Nombre_Fantasia + (empresa.RutCompleto.ToString() == "" ? "" : "  (RUT " + empresa.RutCompleto + ")"));
            doc.Dato("Bodega", egreso.BodegaOrigen.ToString());
            doc.Dato("Fecha", egreso.FechaEgreso is DateTime ? ((DateTime)egreso.FechaEgreso).ToString("dd-MM-yyyy HH:mm") : egreso.FechaEgreso.ToString());
            doc.Dato("Emitido por", S_NivelAcceso.Usuario == null ? "" : S_NivelAcceso.Usuario.NombreCompleto.ToString());
            doc.Dato("Observación", egreso.Observacion.ToString());
            doc.Columnas("Código", 0.105f, false, "Producto", 0.32f, false, "Descripción", 0.165f, false, "Formato", 0.12f, false,
                "Cantidad", 0.125f, true, "Total Granel", 0.165f, true);
            List<Obj_Despacho> lineas = egreso.DetalleEgresoLista as List<Obj_Despacho>;
            if (lineas != null)
                foreach (Obj_Despacho l in lineas)
                    doc.Filas.Add(new string[] { l.CodProducto.ToString(), l.Producto.ToString(), l.DescripcionMarca.ToString(), l.Formato.ToString(),
                        P_Documento.Numero(l.Cantidad), l.TotalProducto.ToString() });
            doc.Firmas = new string[] { "Entregado por", "Recibido por" };
            doc.Imprimir("Egreso " + egreso.Cod_Despacho);
        }
    }

    /// <summary>
    /// Página simple dibujada con System.Drawing.Printing: logo, título, datos de cabecera, una
    /// tabla que continúa en las páginas siguientes, totales, firmas y una marca de agua opcional.
    /// </summary>
    internal class P_Documento
    {
        public string Titulo = "";
        public byte[] Logo;
        public string MarcaAgua;
        public List<string[]> Datos = new List<string[]>();
        public List<string[]> Filas = new List<string[]>();
        public List<string> Totales = new List<string>();
        public string[] Firmas;

        private string[] columnas = new string[0];
        private float[] anchos = new float[0];
        private bool[] derecha = new bool[0];
        private int siguiente;
        private int pagina;

        private static readonly Font fTitulo = new Font("Arial", 14, FontStyle.Bold);
        private static readonly Font fNegrita = new Font("Arial", 9, FontStyle.Bold);
        private static readonly Font fNormal = new Font("Arial", 9);
        private static readonly Font fMarca = new Font("Arial", 60, FontStyle.Bold);

        public void Dato(string nombre, string valor)
        {
            if (!string.IsNullOrEmpty(valor)) Datos.Add(new string[] { nombre, valor });
        }

        /// <summary>Columnas de la tabla: tríos (encabezado, fracción del ancho, alineada a la derecha).</summary>
        public void Columnas(params object[] definicion)
        {
            int n = definicion.Length / 3;
            columnas = new string[n]; anchos = new float[n]; derecha = new bool[n];
            for (int i = 0; i < n; i++)
            {
                columnas[i] = (string)definicion[3 * i];
                anchos[i] = (float)definicion[3 * i + 1];
                derecha[i] = (bool)definicion[3 * i + 2];
            }
        }

        /// <summary>Número sin ceros decimales de sobra (4,000 da 4; 2,50 da 2,5).</summary>
        public static string Numero(object valor)
        {
            decimal d;
            if (valor is decimal) d = (decimal)valor;
            else if (!decimal.TryParse(valor.ToString(), out d)) return valor.ToString();
            return d.ToString("#,##0.###");
        }

        public PrintDocument Documento(string nombre)
        {
            PrintDocument pd = new PrintDocument();
            pd.DocumentName = nombre;
            pd.BeginPrint += (s, e) => { siguiente = 0; pagina = 0; };
            pd.PrintPage += Pagina;
            return pd;
        }

        public void Imprimir(string nombre)
        {
            Documento(nombre).Print();
        }

        public void Preliminar(string nombre, Form owner)
        {
            PrintPreviewDialog ppd = new PrintPreviewDialog();
            ppd.Document = Documento(nombre);
            ppd.Text = nombre;
            ppd.Width = 900;
            ppd.Height = 700;
            ppd.ShowDialog(owner);
        }

        private void Pagina(object sender, PrintPageEventArgs e)
        {
            // Todo se dibuja en puntos. En la impresora se usa la unidad Point: con Display, Mono
            // dibuja el texto con otra escala que las líneas; en la vista previa se escala a mano.
            Graphics g = e.Graphics;
            if (((PrintDocument)sender).PrintController.IsPreview)
                g.ScaleTransform(100f / 72f, 100f / 72f);
            else
                g.PageUnit = GraphicsUnit.Point;
            RectangleF m = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
            pagina++;
            float y = m.Top;

            if (!string.IsNullOrEmpty(MarcaAgua))
            {
                var estado = g.Save();
                g.TranslateTransform(m.Left + m.Width / 2, m.Top + m.Height / 2);
                g.RotateTransform(-35);
                using (Brush b = new SolidBrush(Color.FromArgb(60, Color.Gray)))
                {
                    SizeF t = g.MeasureString(MarcaAgua, fMarca);
                    g.DrawString(MarcaAgua, fMarca, b, -t.Width / 2, -t.Height / 2);
                }
                g.Restore(estado);
            }

            if (pagina == 1 && Logo != null && Logo.Length > 0)
            {
                try
                {
                    using (Image img = Image.FromStream(new MemoryStream(Logo)))
                    {
                        float escala = Math.Min(90f / img.Width, 45f / img.Height);
                        g.DrawImage(img, m.Left, y, img.Width * escala, img.Height * escala);
                    }
                }
                catch { }
            }
            StringFormat centro = new StringFormat { Alignment = StringAlignment.Center };
            // Con logo, el título se centra en el espacio a su derecha.
            float izq = Logo != null && Logo.Length > 0 ? 100 : 0;
            g.DrawString(Titulo, fTitulo, Brushes.Black, new RectangleF(m.Left + izq, y + 4, m.Width - izq, 44), centro);
            y += 60;

            if (pagina == 1)
            {
                foreach (string[] d in Datos)
                {
                    g.DrawString(d[0] + ":", fNegrita, Brushes.Black, m.Left, y);
                    SizeF t = g.MeasureString(d[1], fNormal, (int)(m.Width - 90));
                    g.DrawString(d[1], fNormal, Brushes.Black, new RectangleF(m.Left + 90, y, m.Width - 90, t.Height));
                    y += Math.Max(t.Height, fNormal.GetHeight(g)) + 2;
                }
                y += 10;
            }

            // Tabla: encabezado en cada página, filas hasta el final del margen. El texto que no cabe
            // en su columna sigue en otra línea de la misma celda.
            float alto = fNormal.GetHeight(g) + 6;
            StringFormat celda = new StringFormat { LineAlignment = StringAlignment.Center };
            float h = Alto(g, columnas, fNegrita, m, alto);
            g.FillRectangle(Brushes.LightGray, m.Left, y, m.Width, h);
            Fila(g, columnas, fNegrita, celda, m, y, h);
            y += h;
            while (siguiente < Filas.Count && y + (h = Alto(g, Filas[siguiente], fNormal, m, alto)) <= m.Bottom - 20)
            {
                Fila(g, Filas[siguiente], fNormal, celda, m, y, h);
                g.DrawLine(Pens.Gray, m.Left, y + h, m.Right, y + h);
                y += h;
                siguiente++;
            }

            float pie = (Totales.Count + 1) * alto + (Firmas == null ? 0 : 70);
            if (siguiente < Filas.Count || y + pie > m.Bottom - 20)
            {
                // Quedan filas, o no caben los totales y firmas: siguen en otra página.
                Numerar(g, m);
                e.HasMorePages = true;
                return;
            }

            y += alto / 2;
            foreach (string t in Totales)
            {
                g.DrawString(t, fNegrita, Brushes.Black, new RectangleF(m.Left, y, m.Width, alto), new StringFormat { Alignment = StringAlignment.Far });
                y += alto;
            }
            if (Firmas != null && Firmas.Length > 0)
            {
                float ancho = m.Width / Firmas.Length;
                float yf = Math.Max(y + 45, m.Bottom - 45);
                for (int i = 0; i < Firmas.Length; i++)
                {
                    float x = m.Left + i * ancho;
                    g.DrawLine(Pens.Black, x + 20, yf, x + ancho - 20, yf);
                    g.DrawString(Firmas[i], fNormal, Brushes.Black, new RectangleF(x, yf + 4, ancho, alto), centro);
                }
            }
            Numerar(g, m);
            e.HasMorePages = false;
        }

        private void Fila(Graphics g, string[] valores, Font f, StringFormat formato, RectangleF m, float y, float alto)
        {
            float x = m.Left;
            for (int i = 0; i < columnas.Length; i++)
            {
                float ancho = anchos[i] * m.Width;
                formato.Alignment = derecha[i] ? StringAlignment.Far : StringAlignment.Near;
                g.DrawString(i < valores.Length ? valores[i] : "", f, Brushes.Black, new RectangleF(x + 2, y, ancho - 4, alto), formato);
                x += ancho;
            }
        }

        private float Alto(Graphics g, string[] valores, Font f, RectangleF m, float alto)
        {
            for (int i = 0; i < columnas.Length && i < valores.Length; i++)
                alto = Math.Max(alto, g.MeasureString(valores[i], f, (int)(anchos[i] * m.Width - 4)).Height + 6);
            return alto;
        }

        private void Numerar(Graphics g, RectangleF m)
        {
            g.DrawString("Página " + pagina + "   -   " + DateTime.Now.ToString("dd-MM-yyyy HH:mm"), fNormal, Brushes.Gray, m.Left, m.Bottom);
        }
    }
}
