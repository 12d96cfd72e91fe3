/*
 * Checks the invoice-detail form and the invoice printout against one invoice placed in the
 * database. Factura builds a set with the invoice and a type-61 document that references it. It
 * signs each document and then the set, saves the set through the private loader of BD_EnvioDTE,
 * and adds receipt, response, payment and entry rows with plain SQL. The result is cached in a
 * static field, so both tests share the same rows and the inserts with fixed code 90 run once per
 * process.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Detalle de Factura: la factura 4501 de Distribuidora Central (96555666-4) y su nota de crédito 88, de
    /// un envío firmado por la prueba (prueba.pfx) y guardado por la carga automática de BD_EnvioDTE; su
    /// recibo, recepción comercial, un pago y un ingreso a bodega se agregan como los guarda el registro.
    /// </summary>
    public class DetalleFacturaTests
    {
        /// <summary>
        /// Stamp placed only in invoice 4501; the printout test decodes the barcode and expects
        /// this exact string back.
        /// </summary>
        private const string Ted = "<TED version=\"1.0\"><DD><RE>96555666-4</RE><TD>33</TD><F>4501</F><FE>2026-12-01</FE><RR>76111222-8</RR>" +
            "<RSR>Alimentos del Sur SpA</RSR><MNT>32130</MNT><IT1>Arroz Tucapel 1 kg</IT1><TSTED>2026-12-01T09:00:00</TSTED></DD><FRMT algoritmo=\"SHA1withRSA\">c2lj</FRMT></TED>";
        private static string codFactura;

        private static string Factura()
        {
            // Runs on every call, before the cached code is returned.
            Sesion.Iniciar();
            if (codFactura != null) return codFactura;
            X509Certificate2 cert = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../prueba.pfx"), "prueba");
            // Builds one DTE with ID T, type, F, folio (T33F4501 for the invoice) and the same
            // issuer, receiver and totals for any type, so the type-61 document also totals 32130,
            // the value its label shows later.
            Func<string, string, string, string> doc = (tipo, folio, resto) => "<DTE version=\"1.0\"><Documento ID=\"T" + tipo + "F" + folio + "\"><Encabezado><IdDoc><TipoDTE>" + tipo +
                "</TipoDTE><Folio>" + folio + "</Folio><FchEmis>2026-12-01</FchEmis></IdDoc><Emisor><RUTEmisor>96555666-4</RUTEmisor><RznSoc>Distribuidora Central S.A.</RznSoc>" +
                "<GiroEmis>Distribución</GiroEmis><DirOrigen>Av. Vicuña Mackenna 3000</DirOrigen><CmnaOrigen>San Joaquín</CmnaOrigen><CiudadOrigen>Santiago</CiudadOrigen></Emisor>" +
                "<Receptor><RUTRecep>76111222-8</RUTRecep><RznSocRecep>Alimentos del Sur SpA</RznSocRecep></Receptor><Totales><MntNeto>27000</MntNeto><IVA>5130</IVA><MntTotal>32130</MntTotal></Totales></Encabezado>" + resto + "</Documento></DTE>";
            // Invoice lines match the net: 10 × 1200 + 6 × 2500 = 27000, plus 5130 tax is 32130.
            // The type-61 reference to type 33, folio 4501 is what links it to the invoice as an
            // associated document.
            XmlDocument envio = dte.Helper.Cargar("<EnvioDTE xmlns=\"http://www.sii.cl/SiiDte\" version=\"1.0\"><SetDTE ID=\"SetDoc\"><Caratula version=\"1.0\"><RutEmisor>96555666-4</RutEmisor>" +
                "<RutEnvia>11111111-1</RutEnvia><RutReceptor>76111222-8</RutReceptor><FchResol>2014-08-22</FchResol><NroResol>80</NroResol><TmstFirmaEnv>2026-12-01T09:30:00</TmstFirmaEnv></Caratula>" +
                doc("33", "4501", "<Detalle><NroLinDet>1</NroLinDet><NmbItem>Arroz Tucapel 1 kg</NmbItem><QtyItem>10</QtyItem><PrcItem>1200</PrcItem><MontoItem>12000</MontoItem></Detalle>" +
                    "<Detalle><NroLinDet>2</NroLinDet><NmbItem>Aceite Belmont 1 lt</NmbItem><QtyItem>6</QtyItem><PrcItem>2500</PrcItem><MontoItem>15000</MontoItem></Detalle>" +
                    "<Referencia><NroLinRef>1</NroLinRef><TpoDocRef>801</TpoDocRef><FolioRef>1</FolioRef><FchRef>2026-11-28</FchRef></Referencia>" + Ted) +
                doc("61", "88", "<Detalle><NroLinDet>1</NroLinDet><NmbItem>Devolución arroz</NmbItem><MontoItem>27000</MontoItem></Detalle>" +
                    "<Referencia><NroLinRef>1</NroLinRef><TpoDocRef>33</TpoDocRef><FolioRef>4501</FolioRef><FchRef>2026-12-01</FchRef></Referencia>") + "</SetDTE></EnvioDTE>");
            // Each DTE is signed with its own ID before the set, because the set signature covers
            // the DTEs and signing them afterwards would change the content it signed.
            foreach (XmlElement d in envio.GetElementsByTagName("DTE"))
                dte.Helper.Firmar(d, d["Documento"].GetAttribute("ID"), cert);
            dte.Helper.Firmar(envio.DocumentElement, "SetDoc", cert);
            // cargarEnvioXML is private and overloaded, so it is picked by name and a count of
            // seven parameters; the set is parsed without checking signatures.
            typeof(BD_EnvioDTE).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Single(m => m.Name == "cargarEnvioXML" && m.GetParameters().Length == 7)
                .Invoke(new BD_EnvioDTE(), new object[] { new dte.EnvioDTE().leerEnvioDTEXML(envio.OuterXml, false), "envio4501.xml", null, false, false, null, S_ConexionBD.getConexion() });
            codFactura = Sesion.Consulta("select cod_factura from factura where numero_factura = 4501").Rows[0][0].ToString();
            // The correlated subquery copies the response code of the set the invoice was loaded
            // from, which the form then shows as its RespuestaDTE.
            Sesion.Consulta("update factura set recibo_xml = '<EnvioRecibos>4501</EnvioRecibos>', cod_respuesta = (select e.cod_respuesta from envio_dte e where e.cod_enviodte = factura.cod_enviodte) where numero_factura = 4501");
            // One payment line covering the full 32130; the form test reads back that amount.
            Sesion.Consulta("insert into pago (cod_pago, observacion) values (90, 'Pago factura 4501'); insert into detalle_pago values (90, 1, 1, 'Factura', 4501, 32130, '016', '12345678')");
            Sesion.Consulta("insert into entrega (cod_entrega, cod_bodega, numero_factura, cod_proveedor, observacion) values (90, 1, 4501, 1, 'Con factura')");
            return codFactura;
        }

        /// <summary>
        /// A wrong field name makes GetField return null, and the call on it then fails with
        /// NullReferenceException.
        /// </summary>
        private static T Campo<T>(Form f, string nombre)
        {
            return (T)typeof(G_DetalleFactura).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// The annulment at the end changes the shared invoice for any later use in the same
        /// process.
        /// </summary>
        [Fact]
        public void LaFacturaMuestraSusDatosItemsPagosIngresosYNotasYSeAnula()
        {
            string cod = Factura();
            using (G_DetalleFactura pantalla = new G_DetalleFactura())
            {
                pantalla.Show();
                // Types the code and clicks Ver, returning the messages captured meanwhile; an
                // empty list means the invoice loaded without a dialog.
                Func<string, System.Collections.Generic.List<string>> ver = codigo =>
                {
                    Campo<TextBox>(pantalla, "textBox_codFactura").Text = codigo;
                    return Dialogos.Capturar(() => Campo<Button>(pantalla, "button_ver").PerformClick());
                };
                Assert.Empty(ver(cod));
                string datos = Campo<Label>(pantalla, "label_factura").Text;
                foreach (string t in new[] { "Número Factura: 4501", "Rut Proveedor: 96555666-4", "Empresa: Alimentos del Sur", "Total: 32130", "Anulada: No" })
                    Assert.Contains(t, datos);
                Assert.Equal(new object[] { "Arroz Tucapel 1 kg", "Aceite Belmont 1 lt" }, Campo<DataGridView>(pantalla, "dataGridView_items").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Descripción"].Value));
                Assert.Contains("<EnvioRecibos>4501", Campo<DataTable>(pantalla, "facturaData").Rows[0]["Recibo XML"].ToString());
                Assert.Contains("<RespuestaDTE", Campo<DataTable>(pantalla, "respuestaEnvios").Rows[0]["Respuesta XML"].ToString());
                Assert.Contains("<Folio>4501</Folio>", Campo<DataTable>(pantalla, "envioDTE").Rows[0]["EnvioDTE"].ToString());

                // Setting SelectedIndex raises the selection change that fills the payment labels;
                // the two lists below are read the same way.
                Campo<ListBox>(pantalla, "listBox_pagos").SelectedIndex = 0;
                Assert.Equal(new[] { "32130", "96555666-4", "No" }, new[] { "label_monto", "label_rutProveedorPago", "label_nuloPago" }.Select(l => Campo<Label>(pantalla, l).Text));
                Campo<ListBox>(pantalla, "listBox_ingresos").SelectedIndex = 0;
                Assert.Equal(new[] { "90", "Con factura" }, new[] { Campo<ListBox>(pantalla, "listBox_ingresos").Text, Campo<Label>(pantalla, "label_ingreso_observacion").Text });
                Campo<ListBox>(pantalla, "listBox_documentosAsociados").SelectedIndex = 0;
                Assert.Equal(new[] { "88", "61", "32130" }, new[] { "label_nota_numeroNota", "label_nota_tipoDocumento", "label_nota_total" }.Select(l => Campo<Label>(pantalla, l).Text));
                // otra factura (la 1, sin pagos, ingresos ni notas) no muestra el detalle de la anterior
                Assert.Empty(ver("1"));
                // All four labels must be empty, so a value left over from invoice 4501 would show
                // up in the concatenation.
                Assert.Equal("", string.Concat(new[] { "label_monto", "label_ingreso_observacion", "label_nota_total", "linkLabel_nota_codNota" }.Select(l => Campo<Label>(pantalla, l).Text)));

                // Anular por setFactura deja la factura anulada; un código que no existe no se anula.
                // como lo llama la pantalla: solo Cod_Factura y Anulada, el resto objetos vacíos
                Action<string> anular = c => new BD_Factura().setFactura(new Obj_Compras.Obj_Factura { Cod_Factura = c, Anulada = true }, new Obj_Compras.Obj_Proveedor(), new Obj_Compras.Obj_Empresa(),
                    new Obj_Compras.Obj_Direccion(), new Obj_Compras.Obj_Estante(), new Obj_Compras.Obj_Orden(), new Obj_Compras.Obj_Respuesta(), SICHelper.OpcionBD.Anular, pantalla);
                anular(cod);
                Assert.Empty(ver(cod));
                Assert.Contains("Anulada: Sí", Campo<Label>(pantalla, "label_factura").Text);
                // Assert.Throws needs exactly Exception, not a subclass; the message only has to
                // end with the text.
                Assert.EndsWith("La factura no existe", Assert.Throws<Exception>(() => anular("999999")).Message);

                // Un código que no existe muestra el mensaje y deja la pantalla vacía.
                Assert.Equal(new[] { "Advertencia: No existe la factura 999999" }, ver("999999"));
                // The sum is zero only when both lists and the item grid are all empty.
                Assert.Equal(0, Campo<ListBox>(pantalla, "listBox_pagos").Items.Count + Campo<ListBox>(pantalla, "listBox_documentosAsociados").Items.Count + Campo<DataGridView>(pantalla, "dataGridView_items").Rows.Count);
            }
        }

        [Fact]
        public void LaImpresionLlevaElDocumentoYSuTimbreQueSeLeeComoElTed()
        {
            string cod = Factura();
            // Reads back the stored set by the cod_enviodte of the invoice.
            DataTable envio = new BD_EnvioDTE().getEnvioDTE(Sesion.Consulta("select cod_enviodte from factura where cod_factura = " + cod).Rows[0][0].ToString(), "Código EnvioDTE", "");
            // Parsed without signature checks; index 0 is the invoice because it came first in the
            // set.
            dte.DTE f = new dte.EnvioDTE().leerEnvioDTEXML(envio.Rows[0]["EnvioDTE"].ToString(), false).DTEincluidos[0];
            P_DocumentoElectronico p = new P_DocumentoElectronico();
            DataTable documento = p.getDTDocumento(), direcciones = p.getDirecciones(), referencias = p.getDTReferenciasAdicionales();
            // One row per item line: the header columns repeat and the last four carry quantity,
            // name, unit price and amount; the stamp comes from the parsed DTE, not from Ted.
            foreach (dte.DTE_DetalleDocumento d in f.DetalleDocumento)
                documento.Rows.Add(33, null, "Santiago", 4501, "2026-12-01", "Distribuidora Central S.A.", "Distribución", null, "96555666-4", 27000, 5130, "", "", 32130, null, false,
                    null, null, null, null, f.TimbreTED, true, null, "Alimentos del Sur SpA", null, "76111222-8", null, null, null, null, d.CantidadItem, d.NombreItem, d.PrecioUnitarioItem, d.MontoItem);
            referencias.Rows.Add(1, 801, "2026-11-28", null);
            // The resolution number and date in this row are what PieTimbre prints.
            direcciones.Rows.Add(null, "Av. Vicuña Mackenna 3000", "San Joaquín", null, null, new DateTime(2014, 8, 22), 80);
            P_Documento doc = p.Armar(documento, direcciones, referencias);

            Assert.Equal("FACTURA ELECTRÓNICA\nN° 4501", doc.Titulo);
            Assert.Equal(new[] { "Emisor: Distribuidora Central S.A.", "RUT Emisor: 96555666-4", "Giro: Distribución", "Dirección: Av. Vicuña Mackenna 3000, San Joaquín",
                "S.I.I.: Santiago", "Fecha: 2026-12-01", "Señor(es): Alimentos del Sur SpA", "RUT: 76111222-8", "Referencia: ORDEN DE COMPRA N° 1 del 2026-11-28" },
                doc.Datos.Select(d => d[0] + ": " + d[1]));
            // Money is printed with a dollar sign and dots between thousands: 1200 becomes $
            // 1.200.
            Assert.Equal(new[] { "10|Arroz Tucapel 1 kg|$ 1.200|$ 12.000", "6|Aceite Belmont 1 lt|$ 2.500|$ 15.000" }, doc.Filas.Select(r => string.Join("|", r)));
            // Tax is 19 % of the net: 27000 × 0.19 = 5130.
            Assert.Equal(new[] { "Monto Neto: $ 27.000", "I.V.A. 19%: $ 5.130", "Total: $ 32.130" }, doc.Totales);
            Assert.Contains("Res. 80 de 22-08-2014", doc.PieTimbre);
            ZXing.Result timbre = new ZXing.BarcodeReader { Options = { PossibleFormats = new[] { ZXing.BarcodeFormat.PDF_417 } } }.Decode((System.Drawing.Bitmap)doc.Timbre);
            // Equality proves the printed PDF_417 stamp carries the stamp text exactly as it sits
            // in the stored set XML.
            Assert.Equal(Ted, timbre.Text);
        }
    }
}
