using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Imprimir Órdenes de Compra: la orden aprobada impresa (BD_Orden + P_OrdenCompra2), el
    /// rechazo de G_ImprimirOrden, y las reglas de búsqueda de BuscarCualquierColumna.
    /// Datos de stubs/seed.sql: orden 1 aprobada (2 líneas), 2 sin aprobar, 3 aprobada y anulada.
    /// </summary>
    public class ImprimirOrdenTests
    {
        [Fact]
        public void LaOrdenAprobadaSeImprimeConSusLineasYTotalesYQuedaImpresa()
        {
            Sesion.Iniciar();
            DataTable orden = new BD_Orden().getOrdenCompra("1", true, true, true, false);
            DataTable detalle = new BD_Orden().getDetalleOrden("1");
            Assert.Single(orden.Rows);
            Assert.Equal(2, detalle.Rows.Count);

            P_OrdenCompra2 informe = new P_OrdenCompra2();
            List<List<P_OrdenCompra2.Elemento>> paginas = informe.Componer(orden, detalle, new RectangleF(50, 50, 750, 1000));
            Assert.Single(paginas);
            List<P_OrdenCompra2.Elemento> pagina = paginas[0];
            List<string> textos = pagina.Where(e => e.Texto != null).Select(e => e.Texto).ToList();
            string fechaCompra = ((DateTime)orden.Rows[0]["Fecha de Compra"]).ToString("dd-MM-yyyy");
            foreach (string t in new[] { "N° 1", "Alimentos del Sur", "Distribuidora Central", "96555666-4", "Av. Matta 1234",
                                         "Santiago", "Ana Rojas", fechaCompra, "Entregar en horario de 8:00 a 13:00",
                                         "$ 27.000", "$ 0", "$ 5.130", "$ 32.130", "Página 1 de 1" })
                Assert.Contains(t, textos);
            Assert.Contains(pagina, e => e.Imagen != null);   // el logo de la empresa

            // Cada producto en una fila, con su cantidad, precio unitario y total.
            Func<string, string[]> fila = producto =>
            {
                float y = pagina.First(e => e.Texto == producto).Caja.Y;
                return pagina.Where(e => e.Texto != null && e.Caja.Y == y).OrderBy(e => e.Caja.X).Select(e => e.Texto).ToArray();
            };
            Assert.Equal(new[] { "6", "3", "ACEITE MARAVILLA 1 LT", "BELMONT", "CAJA x 12", "$ 2.500", "$ 15.000" }, fila("ACEITE MARAVILLA 1 LT"));
            Assert.Equal(new[] { "10", "1", "ARROZ GRADO 1 1 KG", "TUCAPEL", "CAJA x 10", "$ 1.200", "$ 12.000" }, fila("ARROZ GRADO 1 1 KG"));

            // El documento se dibuja (una página) y la orden quedó marcada como impresa.
            PrintDocument documento = informe.Documento(orden, detalle);
            PreviewPrintController vista = new PreviewPrintController();
            documento.PrintController = vista;
            documento.Print();
            Assert.Single(vista.GetPreviewPageInfo());
            Assert.Equal(true, new BD_Orden().getOrdenesCompra("1", "Código Orden", "", false).Rows[0]["Impresa"]);
        }

        [Fact]
        public void RechazaLaOrdenSinAprobarLaAnuladaYElCodigoVacio()
        {
            Sesion.Iniciar();
            List<string> abiertas = new List<string>();
            Timer vistas = new Timer { Interval = 50 };
            vistas.Tick += (s, e) =>
            {
                foreach (PrintPreviewDialog d in Application.OpenForms.OfType<PrintPreviewDialog>().ToList())
                {
                    abiertas.Add(d.Owner == null ? "" : d.Owner.Name);
                    d.Close();
                }
            };
            vistas.Start();
            G_ImprimirOrden pantalla = new G_ImprimirOrden();
            pantalla.Show();
            try
            {
                foreach (string boton in new[] { "button_vistaPreliminar", "button_imprimir_codigo" })
                    foreach (string codigo in new[] { "2", "3", "" })
                    {
                        pantalla.setCodOrden(codigo);
                        List<string> mensajes = Dialogos.Capturar(() => ((Button)pantalla.Controls.Find(boton, true)[0]).PerformClick());
                        Assert.Equal("Error: La orden no esta aprobada, no tiene datos o esta anulada.", mensajes.Last());
                    }
                Assert.Empty(abiertas);

                // La orden aprobada sí se muestra, en una vista preliminar de la pantalla.
                pantalla.setCodOrden("1");
                Assert.Empty(Dialogos.Capturar(() => ((Button)pantalla.Controls.Find("button_vistaPreliminar", true)[0]).PerformClick()));
                Assert.Equal(new[] { "G_ImprimirOrden" }, abiertas);
            }
            finally
            {
                vistas.Stop();
                pantalla.Dispose();
            }
        }

        [Fact]
        public void BuscarCualquierColumnaSigueSusReglas()
        {
            Sesion.Iniciar();
            S_ConsultasGenericas consultas = new S_ConsultasGenericas();
            Func<string, string, string, string, string, string, bool, DataTable> buscar = (columna, valor, vigente, adicional, orden, vista, top200) =>
                consultas.BuscarCualquierColumna(columna, valor, vigente, adicional, orden, vista, "Código Orden", top200, S_ConexionBD.getConexion());
            List<string> mensajes = Dialogos.Capturar(() =>
            {
                // Solo las órdenes de la muestra (otras pruebas pueden agregar órdenes).
                const string muestra = " and [Código Orden]<=3";

                // Cualquiera: el valor dentro de cualquier columna, sin distinguir mayúsculas; con el
                // filtro adicional agregado.
                DataTable t = buscar("Cualquiera", "belmont", "", muestra, "Producto", "getDetallesOrdenesPrint", false);
                Assert.Equal("ACEITE MARAVILLA 1 LT", ((DataRow)Assert.Single(t.Rows))["Producto"]);
                Assert.Equal(4, buscar("Cualquiera", "", "", muestra, "", "getDetallesOrdenesPrint", false).Rows.Count);

                // Una columna con nombre: igual al valor (sin comodines; el valor va como parámetro),
                // con el orden pedido.
                t = buscar("Código Orden", "1", "", "", "Producto", "getDetallesOrdenesPrint", false);
                Assert.Equal(new object[] { "ACEITE MARAVILLA 1 LT", "ARROZ GRADO 1 1 KG" }, t.Rows.Cast<DataRow>().Select(r => r["Producto"]).ToArray());
                Assert.Empty(buscar("Producto", "ARROZ", "", muestra, "", "getDetallesOrdenesPrint", false).Rows);
                Assert.Single(buscar("Producto", "ARROZ%", "", muestra, "", "getDetallesOrdenesPrint", false).Rows);
                Assert.Empty(buscar("Producto", "x' or 'a'='a", "", "", "", "getDetallesOrdenesPrint", false).Rows);

                // Avanzado: el valor es un filtro SQL; orderBy puede traer su propio "order by".
                t = buscar("Avanzado", " and [Cantidad] > 8", "", muestra, "order by [Cantidad] desc, Producto", "getDetallesOrdenesPrint", false);
                Assert.Equal(new object[] { "LECHE ENTERA 1 LT", "ACEITE MARAVILLA 1 LT", "ARROZ GRADO 1 1 KG" },
                             t.Rows.Cast<DataRow>().Select(r => r["Producto"]).ToArray());

                // columnaVigente: solo las filas con esa columna verdadera (líneas de órdenes aprobadas).
                t = buscar("Cualquiera", "", "Aprobada", muestra, "", "getDetallesOrdenes", false);
                Assert.Equal(new object[] { 1m, 1m, 3m }, t.Rows.Cast<DataRow>().Select(r => r["Código Orden"]).OrderBy(c => c).ToArray());

                // top 200: como mucho 200 filas.
                Func<bool, int> filas = top200 => consultas.BuscarCualquierColumna("Avanzado", "", "", "", "column_name", "information_schema.columns", "table_name", top200, S_ConexionBD.getConexion()).Rows.Count;
                Assert.Equal(200, filas(true));
                Assert.True(filas(false) > 200);
            });
            Assert.Empty(mensajes);
        }
    }
}
