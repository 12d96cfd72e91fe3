/*
 * Stores supplier invoices and received DTEs in SQL Server through stored procedures. setFactura
 * saves a user-entered invoice and its lines in one transaction. Unless it is annulling, it then
 * tries to send the goods receipt and the commercial response, showing send errors instead of
 * throwing them. setDocumentoDTE saves a parsed DTE header and lines under the table name it is
 * given. setFacturaEnvioRecibo records whether the receipt went out. Each method opens the
 * connection it uses and closes it in finally, even one passed to the constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Facturas de proveedores.
    /// </summary>
    public class BD_Factura
    {
        /// <summary>
        /// When null, each write asks S_ConexionBD for a new connection without storing it in the
        /// field.
        /// </summary>
        private SqlConnection con = null;

        public BD_Factura() { }
        public BD_Factura(SqlConnection con)
        {
            this.con = con;
        }

        /// <summary>
        /// Guarda la factura de un envío DTE (cabecera y líneas).
        /// </summary>
        internal void setFacturaDTE(dte.DTE documento, Obj_EnvioDTE envio, DataTable empresas)
        {
            // Passes the field, which may be null, in which case setDocumentoDTE opens its own
            // connection; the returned code is discarded.
            setDocumentoDTE(con, "factura", documento, envio, empresas);
        }

        /// <summary>
        /// Guarda la factura que registra una persona con sus líneas (Insertar) o la anula (Anular: Cod_Factura y Anulada)
        /// y devuelve su código; luego envía el recibo de mercaderías y la respuesta comercial como
        /// BD_OtrosDocumentos.setDocumento. Un error al enviar solo se muestra.
        /// </summary>
        public string setFactura(Obj_Factura f, Obj_Proveedor p, Obj_Empresa e, Obj_Direccion d, Obj_Estante es, Obj_Orden o, Obj_Respuesta r, SICHelper.OpcionBD opcion, System.Windows.Forms.Form parent)
        {
            Obj_Recibos rec = f.ReciboMercaderias;
            // Names and values alternate: even indexes hold parameter names and the next index
            // holds the value, so any new pair must keep both entries together. @opcion is the
            // enum member's name, such as "Insertar" or "Anular".
            object[] v = { "@cod_factura", f.Cod_Factura, "@cod_enviodte", f.CodEnvioDTE, "@cod_respuesta", r.CodRespuestaDTE, "@estante", es.Descripcion_Estante,
                "@contenedor", es.Descripcion_Contenedor, "@empresa", e.Nombre_Fantasia, "@direccion", d.Direccion, "@numero_factura", f.Numero_Factura,
                "@tipo_dt", f.TipoDocumento, "@fecha_factura", f.Fecha_Factura, "@rut_proveedor", p.RUT, "@dv_proveedor", p.DV, "@razon_social_proveedor", p.Razon_Social,
                "@neto", f.Neto, "@exento", f.Exento, "@iva", f.IVA, "@otros_impuestos", f.OtrosImpuestos, "@total", f.Total, "@anulada", f.Anulada,
                "@mes_contable", f.Mes_Contable, "@anio_contable", f.Anio_Contable, "@observacion", f.Observacion, "@cod_orden", o.Cod_Orden, "@dte", f.DTE,
                "@nombre_recibe", rec.NombreFirmante, "@rut_recibe", rec.RutFirmante, "@recinto_recibe", rec.RecintoRecibo, "@recibo_xml", rec.ReciboXML_SinDeclaracion,
                "@recibo_enviado", rec.ReciboEnviado, "@estado_respuestadte", r.Estado, "@glosa_respuestadte", r.GlosaEstado, "@opcion", opcion.ToString() };
            // Uses the constructor's connection if given, else a new one that is not kept in the
            // field.
            SqlConnection conn = con ?? S_ConexionBD.getConexion();
            try
            {
                conn.Open();
                // Header and lines share this transaction. If any step throws, Commit is skipped
                // and closing the connection in finally rolls back the pending work, so no partial
                // invoice remains.
                SqlTransaction trans = conn.BeginTransaction();
                SqlCommand cmd = new SqlCommand("setFactura", conn, trans) { CommandType = CommandType.StoredProcedure };
                // Steps by two over the pairs: the 64 entries above add 32 parameters.
                for (int i = 0; i < v.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)v[i], v[i + 1]);
                // The first column of the procedure's first row becomes the invoice code. It is
                // written back into f so the lines below and the caller use it.
                f.Cod_Factura = cmd.ExecuteScalar().ToString();
                // A null table saves only the header, and an empty one does the same.
                if (f.DetalleFactura != null)
                    foreach (DataRow l in f.DetalleFactura.Rows)
                    {
                        cmd = new SqlCommand("setDetalleDocumentoDTE", conn, trans) { CommandType = CommandType.StoredProcedure };
                        cmd.Parameters.AddWithValue("@tabla", "factura");
                        cmd.Parameters.AddWithValue("@codigo", f.Cod_Factura);
                        // Numero turns the text cells into decimals, with empty or unparseable
                        // text giving 0. Descripción and Exento are passed as stored.
                        cmd.Parameters.AddWithValue("@cantidad", Numero(l["Cantidad"]));
                        cmd.Parameters.AddWithValue("@descripcion", l["Descripción"]);
                        cmd.Parameters.AddWithValue("@precio_unitario", Numero(l["Precio Unitario"]));
                        cmd.Parameters.AddWithValue("@exento", l["Exento"]);
                        cmd.Parameters.AddWithValue("@total", Numero(l["Total Unitario"]));
                        cmd.ExecuteNonQuery();
                    }
                // Reached only when the header and every line succeeded.
                trans.Commit();
            }
            catch (SqlException ex)
            {
                // 2627 is SQL Server's unique-key violation, reported as an existing document;
                // other SQL errors are wrapped with S_ConexionBD.Texto. Exceptions that are not
                // SqlException pass through unchanged.
                if (ex.Number == 2627) throw new Exception("El documento tributario ya existe!", ex);
                throw new Exception("No se puede guardar la factura\n" + S_ConexionBD.Texto(ex), ex);
            }
            finally
            {
                // Runs on success and on failure, and closes even a connection given to the
                // constructor.
                conn.Close();
            }
            // Annulling stops here, so nothing is sent for an annulled invoice.
            if (opcion == SICHelper.OpcionBD.Anular) return f.Cod_Factura.ToString();
            try
            {
                // Sends only when there is receipt XML that has not gone out yet; the recipient
                // and IDs are filled just before sending.
                if (rec.ReciboXML.ToString() != string.Empty && !rec.ReciboEnviado)
                {
                    rec.EmailDestinatario = p.EmailFacturacion;
                    // Example: RutCompleto "12345678-K", Numero_Factura 150 and TipoDocumento 33
                    // give "R12345678-KF150T33".
                    rec.IDEnvioRecibo = "R" + p.RutCompleto + "F" + f.Numero_Factura + "T" + f.TipoDocumento;
                    rec.RutEmisorRecibo = e.RutCompleto;
                    rec.RutReceptorRecibo = p.RutCompleto;
                    // The field con, possibly null, is handed on, and enviarReciboMercaderias
                    // receives the whole invoice.
                    new BD_Recibo(con).enviarReciboMercaderias(SICHelper.GetEmailConfigFacturacion(), f);
                }
            }
            catch (Exception ex)
            {
                // The error is shown over parent and then swallowed, so the response is still
                // tried and the code is still returned.
                new Util.Mensaje(Util.TipoMensaje.Error, "No se pudo enviar el recibo de mercaderias.", ex, parent);
            }
            try
            {
                // Sent only for non-empty, unsent response XML whose Estado is "1" or "2"; any
                // other state is saved without sending. The reference follows the same pattern,
                // for example "T33F150".
                if (r.RespuestaXML.ToString() != string.Empty && !r.Enviada && (r.Estado.ToString() == "2" || r.Estado.ToString() == "1"))
                    new BD_EnvioDTE(con).enviarRespuestaDTE(SICHelper.GetEmailConfigFacturacion(), r, "T" + f.TipoDocumento + "F" + f.Numero_Factura);
            }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.Error, "No se pudo enviar la respuesta comercial.", ex, parent);
            }
            return f.Cod_Factura.ToString();
        }

        internal void setFacturaEnvioRecibo(Obj_Factura factura)
        {
            // A single update outside any transaction that changes only recibo_enviado.
            SqlConnection conn = con ?? S_ConexionBD.getConexion();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("update factura set recibo_enviado=@rec where cod_factura=@cod", conn);
                // Typed Decimal, so Cod_Factura must hold a value convertible to decimal, such as
                // the code setFactura returned.
                cmd.Parameters.Add("@cod", SqlDbType.Decimal).Value = factura.Cod_Factura;
                // Writes the current flag, true or false, so calling this after a failed send
                // stores false.
                cmd.Parameters.Add("@rec", SqlDbType.Bit).Value = factura.ReciboMercaderias.ReciboEnviado;
                cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Guarda un DTE recibido como factura o nota (tabla "factura" o "nota") con sus líneas, en
        /// una transacción, y devuelve su código. La empresa es la del RUT receptor.
        /// </summary>
        internal static string setDocumentoDTE(SqlConnection con, string tabla, dte.DTE documento, Obj_EnvioDTE envio, DataTable empresas)
        {
            dte.DTE_EncabezadoDocumento e = documento.EncabezadoDocumento;
            string empresa = "";
            // Scans every company row. With duplicates the last match wins, and with no match the
            // empresa parameter is the empty string.
            foreach (DataRow r in empresas.Rows)
                if (r["Rut Completo"].ToString() == e.RutReceptor.ToString()) empresa = r["Nombre Fantasía"].ToString();
            long otrosImpuestos = 0;
            // Each additional tax or retention goes through Numero and is cast to long, which
            // drops decimals: 1200.7 and 300 add up to 1500.
            foreach (dte.DTE_TablaImpuestosAdicionalesRetenciones i in e.TablaImpuestosAdicORetenciones)
                otrosImpuestos += (long)Numero(i.ValorImpuestoRetencionAdicional);
            // Splits on the hyphen: "12345678-K" gives "12345678" and "K". Text with no hyphen
            // puts the whole string in both @rut_proveedor and @dv_proveedor.
            string[] rut = e.RutEmisor.ToString().Split('-');
            // Static, so it works on whatever connection the caller gives and falls back to a new
            // one.
            SqlConnection conn = con ?? S_ConexionBD.getConexion();
            try
            {
                conn.Open();
                SqlTransaction trans = conn.BeginTransaction();
                SqlCommand cmd = new SqlCommand("setDocumentoDTE", conn, trans) { CommandType = CommandType.StoredProcedure };
                cmd.Parameters.AddWithValue("@tabla", tabla);
                cmd.Parameters.AddWithValue("@cod_enviodte", envio.CodEnvioDTE);
                cmd.Parameters.AddWithValue("@empresa", empresa);
                cmd.Parameters.AddWithValue("@numero", Numero(e.Folio));
                cmd.Parameters.AddWithValue("@tipo_dt", Numero(e.TipoDTE));
                // The date goes as text, exactly as the DTE gives it, and the procedure does any
                // conversion.
                cmd.Parameters.AddWithValue("@fecha", e.Fecha.ToString());
                cmd.Parameters.AddWithValue("@rut_proveedor", rut[0]);
                cmd.Parameters.AddWithValue("@dv_proveedor", rut[rut.Length - 1]);
                cmd.Parameters.AddWithValue("@razon_social_proveedor", e.RazonSocialEmisor.ToString());
                cmd.Parameters.AddWithValue("@neto", Numero(e.MontoNeto));
                cmd.Parameters.AddWithValue("@exento", Numero(e.MontoExento));
                cmd.Parameters.AddWithValue("@iva", Numero(e.IVA));
                cmd.Parameters.AddWithValue("@otros_impuestos", otrosImpuestos);
                cmd.Parameters.AddWithValue("@total", Numero(e.MontoTotal));
                cmd.Parameters.AddWithValue("@dte", documento.DTETimbradoFirmado.ToString());
                // The header code returned by the procedure; every detail row below is saved under
                // it.
                string codigo = cmd.ExecuteScalar().ToString();
                foreach (dte.DTE_DetalleDocumento d in documento.DetalleDocumento)
                {
                    cmd = new SqlCommand("setDetalleDocumentoDTE", conn, trans) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@tabla", tabla);
                    cmd.Parameters.AddWithValue("@codigo", codigo);
                    cmd.Parameters.AddWithValue("@cantidad", Numero(d.CantidadItem));
                    cmd.Parameters.AddWithValue("@descripcion", d.NombreItem.ToString());
                    cmd.Parameters.AddWithValue("@precio_unitario", Numero(d.PrecioUnitarioItem));
                    // Only an IndicadorExencion of exactly "1" marks the line exempt; empty or any
                    // other value sends false.
                    cmd.Parameters.AddWithValue("@exento", d.IndicadorExencion.ToString() == "1");
                    cmd.Parameters.AddWithValue("@total", Numero(d.MontoItem));
                    cmd.ExecuteNonQuery();
                }
                // Commits only after all lines. The return runs inside try, and finally still
                // closes the connection afterwards.
                trans.Commit();
                return codigo;
            }
            catch (SqlException ex)
            {
                // Same mapping as setFactura: a unique-key violation becomes the
                // duplicate-document message.
                if (ex.Number == 2627) throw new Exception("El documento tributario ya existe!", ex);
                throw new Exception("Error al guardar el documento tributario\n" + S_ConexionBD.Texto(ex), ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Número escrito en el XML del DTE (punto decimal); vacío es 0.
        /// </summary>
        private static decimal Numero(object valor)
        {
            decimal n;
            // Invariant culture reads the dot as the decimal point, so "1234.50" gives 1234.50,
            // while empty or unparseable text gives 0. NumberStyles.Number also accepts a leading
            // sign and surrounding spaces.
            return decimal.TryParse(valor.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out n) ? n : 0;
        }
    }
}
