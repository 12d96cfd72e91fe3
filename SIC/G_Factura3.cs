using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Muestra la factura recibida en un envío DTE y la registra con setFactura, con la orden de compra que paga.
    /// </summary>
    public class G_Factura3 : G_DocumentoDTE
    {
        public G_Factura3(dte.DTE documento, string codEnvioDTE) : base(documento, codEnvioDTE, "Factura")
        {
            Name = "G_Factura3";
            AgregarRegistro(true, Guardar);
        }

        private void Guardar()
        {
            dte.DTE_EncabezadoDocumento e = documento.EncabezadoDocumento;
            Obj_Factura f = new Obj_Factura { CodEnvioDTE = codEnvioDTE, DTE = documento.DTETimbradoFirmado, Numero_Factura = e.Folio, TipoDocumento = e.TipoDTE,
                Fecha_Factura = e.Fecha, Neto = e.MontoNeto, Exento = e.MontoExento, IVA = e.IVA, Total = e.MontoTotal, OtrosImpuestos = OtrosImpuestos(),
                Mes_Contable = numericUpDown_mes.Value, Anio_Contable = numericUpDown_anio.Value, Observacion = textBox_observacion.Text, DetalleFactura = Lineas(".") };
            // el recibo de una factura se arma como el de otro documento, con sus mismos datos
            if (Recibo(f.ReciboMercaderias))
                new BD_OtrosDocumentos().getReciboXML(new Obj_OtrosDocumentos(true) { TipoDocumento = e.TipoDTE, Numero_Documento = e.Folio, Fecha_Documento = e.Fecha,
                    Total = e.MontoTotal, ReciboMercaderias = f.ReciboMercaderias }, proveedor, empresa);
            new BD_Factura().setFactura(f, proveedor, empresa, Direccion(), Estante(), new Obj_Orden { Cod_Orden = textBox_orden.Text }, Respuesta(), SICHelper.OpcionBD.Insertar, this);
        }
    }
}
