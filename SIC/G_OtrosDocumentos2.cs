using System;
using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Muestra el otro documento tributario recibido en un envío DTE y lo registra con setDocumento, que envía el
    /// recibo de mercaderías y la respuesta comercial.
    /// </summary>
    public class G_OtrosDocumentos2 : G_DocumentoDTE
    {
        public G_OtrosDocumentos2(dte.DTE documento, string codEnvioDTE) : base(documento, codEnvioDTE, "Documento")
        {
            Name = "G_OtrosDocumentos2";
            AgregarRegistro(false, Guardar);
        }

        private void Guardar()
        {
            dte.DTE_EncabezadoDocumento e = documento.EncabezadoDocumento;
            Obj_OtrosDocumentos o = new Obj_OtrosDocumentos(true) { CodEnvioDTE = codEnvioDTE, DTE = documento.DTETimbradoFirmado, Numero_Documento = e.Folio,
                TipoDocumento = e.TipoDTE, Fecha_Documento = e.Fecha, Fecha_Recepcion = DateTime.Now, Neto = e.MontoNeto, IVA = e.IVA, Total = e.MontoTotal,
                OtrosImpuestos = OtrosImpuestos(), Observacion = textBox_observacion.Text, ID_DTE = "T" + e.TipoDTE + "F" + e.Folio, DetalleOtrosDocumentos = Lineas(dte.Helper.Separador) };
            BD_OtrosDocumentos bd = new BD_OtrosDocumentos();
            if (Recibo(o.ReciboMercaderias)) bd.getReciboXML(o, proveedor, empresa);
            bd.setDocumento(o, proveedor, Tiempo(), empresa, Direccion(), Estante(), Respuesta(), SICHelper.OpcionBD.Insertar, this);
        }
    }
}
