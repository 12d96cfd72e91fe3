/*
 * Stores and reads supplier tax documents in SQL Server, and builds the goods-receipt XML for
 * them. setDocumento writes a header through the stored procedure setOtrosDocumentos and then each
 * detail row through setDetalleOtrosDocumentos, all inside one transaction. The code that the
 * header procedure returns becomes the key of every detail row. After committing, setDocumento may
 * email the goods receipt and the commercial response. setDocumentoDTE maps a received DTE, with
 * its lines and its global discounts or surcharges, onto that same shape and calls setDocumento;
 * getReciboXML fills the ReciboXML that setDocumento checks before sending a receipt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Util;
using Obj_Compras;
using dte;

namespace SIC
{
    /// <summary>
    /// Each write method opens a connection, runs its commands in a transaction, closes the
    /// connection in finally and wraps any failure in an exception that carries a Spanish message.
    /// </summary>
    public class BD_OtrosDocumentos
    {
        /// <summary>
        /// Set by the caller or filled lazily by the get methods; while it is null, each write
        /// method fetches a new connection from S_ConexionBD on every call.
        /// </summary>
        private SqlConnection con = null;
        /// <summary>
        /// Read once per instance; setDocumentoDTE swaps "." for it in numeric text before storing
        /// detail rows, so "2.5" becomes "2,5" when the separator is ",".
        /// </summary>
        private string separador = dte.Helper.Separador;
        /// <summary>
        /// Leaves con null, so every write call obtains its own connection.
        /// </summary>
        public BD_OtrosDocumentos() { }
        /// <summary>
        /// Shares the caller's connection, which every write method opens and then closes again in
        /// its finally block.
        /// </summary>
        public BD_OtrosDocumentos(System.Data.SqlClient.SqlConnection con)
        { this.con = con; }
        internal string setDocumento(Obj_OtrosDocumentos o, Obj_Proveedor p, Obj_Tiempo t, Obj_Empresa e, Obj_Direccion d, Obj_Estante es, Obj_Respuesta oResp, SICHelper.OpcionBD opcion, Form parent)
        {
            System.Data.SqlClient.SqlConnection conn = null;
            System.Data.SqlClient.SqlTransaction trans = null;
            string retValue = null;

            try
            {
                if (con == null)
                    conn = S_ConexionBD.getConexion();
                else
                    conn = con;
                // Open throws if the connection is already open, so a shared con must be closed
                // between calls; the finally below does that.
                conn.Open();
                trans = conn.BeginTransaction();

                // creamos los comandos sql de insercion, actualizacion y eliminacion
                System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "setOtrosDocumentos";
                cmd.Parameters.Add("@COD_DOCUMENTO", System.Data.SqlDbType.Decimal).Value = o.Cod_Documento; ;
                cmd.Parameters.Add("@COD_ENVIODTE", System.Data.SqlDbType.Decimal).Value = o.CodEnvioDTE;
                cmd.Parameters.Add("@COD_RESPUESTA", System.Data.SqlDbType.Decimal).Value = oResp.CodRespuestaDTE;
                cmd.Parameters.Add("@ESTANTE", System.Data.SqlDbType.VarChar).Value = es.Descripcion_Estante;
                cmd.Parameters.Add("@CONTENEDOR", System.Data.SqlDbType.VarChar).Value = es.Descripcion_Contenedor;
                cmd.Parameters.Add("@EMPRESA", System.Data.SqlDbType.VarChar).Value = e.Nombre_Fantasia;
                cmd.Parameters.Add("@DIRECCION", System.Data.SqlDbType.VarChar).Value = d.Direccion;
                cmd.Parameters.Add("@NUMERO_DOCUMENTO", System.Data.SqlDbType.Decimal).Value = o.Numero_Documento;
                cmd.Parameters.Add("@TIPO_DT", System.Data.SqlDbType.SmallInt).Value = o.TipoDocumento;
                cmd.Parameters.Add("@FECHA_DOCUMENTO", System.Data.SqlDbType.DateTime).Value = o.Fecha_Documento;
                cmd.Parameters.Add("@FECHA_RECEPCION", System.Data.SqlDbType.DateTime).Value = o.Fecha_Recepcion;
                cmd.Parameters.Add("@FECHA_PAGO", System.Data.SqlDbType.DateTime).Value = o.FechaPago;
                cmd.Parameters.Add("@RUT_PROVEEDOR", System.Data.SqlDbType.Int).Value = p.RUT;
                cmd.Parameters.Add("@DV_PROVEEDOR", System.Data.SqlDbType.VarChar).Value = p.DV;
                cmd.Parameters.Add("@EMAIL_DTE_PROVEEDOR", System.Data.SqlDbType.VarChar).Value = p.EmailFacturacion;
                cmd.Parameters.Add("@RAZON_SOCIAL_PROVEEDOR", System.Data.SqlDbType.VarChar).Value = p.Razon_Social;
                cmd.Parameters.Add("@NETO", System.Data.SqlDbType.Int).Value = o.Neto;
                cmd.Parameters.Add("@IVA", System.Data.SqlDbType.Int).Value = o.IVA;
                cmd.Parameters.Add("@OTROS_IMPUESTOS", System.Data.SqlDbType.Int).Value = o.OtrosImpuestos;
                cmd.Parameters.Add("@TOTAL", System.Data.SqlDbType.Int).Value = o.Total;
                cmd.Parameters.Add("@ANULADO", System.Data.SqlDbType.Bit).Value = o.Anulado;
                cmd.Parameters.Add("@MES_CONTABLE", System.Data.SqlDbType.SmallInt).Value = t.Mes;
                cmd.Parameters.Add("@ANIO_CONTABLE", System.Data.SqlDbType.SmallInt).Value = t.Anio;
                cmd.Parameters.Add("@OBSERVACION", System.Data.SqlDbType.VarChar).Value = o.Observacion;
                cmd.Parameters.Add("@PAGADO", System.Data.SqlDbType.Bit).Value = o.Pagado;
                cmd.Parameters.Add("@COD_ORDEN", System.Data.SqlDbType.Decimal).Value = o.CodOrden;
                cmd.Parameters.Add("@DTE", System.Data.SqlDbType.VarChar).Value = o.DTE_SinDeclaracion;
                cmd.Parameters.Add("@NOMBRE_RECIBE", System.Data.SqlDbType.VarChar).Value = o.ReciboMercaderias.NombreFirmante;
                cmd.Parameters.Add("@RUT_RECIBE", System.Data.SqlDbType.VarChar).Value = o.ReciboMercaderias.RutFirmante;
                cmd.Parameters.Add("@RECINTO_RECIBE", System.Data.SqlDbType.VarChar).Value = o.ReciboMercaderias.RecintoRecibo;
                cmd.Parameters.Add("@RECIBO_XML", System.Data.SqlDbType.VarChar).Value = o.ReciboMercaderias.ReciboXML_SinDeclaracion;
                cmd.Parameters.Add("@RECIBO_ENVIADO", System.Data.SqlDbType.Bit).Value = o.ReciboMercaderias.ReciboEnviado;
                cmd.Parameters.Add("@ESTADO_RESPUESTADTE", System.Data.SqlDbType.SmallInt).Value = oResp.Estado;
                cmd.Parameters.Add("@GLOSA_RESPUESTADTE", System.Data.SqlDbType.VarChar).Value = oResp.GlosaEstado;
                cmd.Parameters.Add("@opcion", System.Data.SqlDbType.VarChar).Value = opcion;
                // Reads every row, so retValue keeps the first column of the last row and stays
                // null when the procedure returns none. The reader must be closed before cmd runs
                // again on the same connection.
                SqlDataReader r = cmd.ExecuteReader();
                while (r.Read())
                    retValue = r[0].ToString();
                r.Close();

                // A null detail table saves the header alone.
                if (o.DetalleOtrosDocumentos != null)
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "setDetalleOtrosDocumentos";
                    // The parameters are declared once and only their values change per row, so
                    // one command serves every detail row.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@COD_DOCUMENTO", System.Data.SqlDbType.Decimal);
                    cmd.Parameters.Add("@CANTIDAD", System.Data.SqlDbType.Decimal);
                    cmd.Parameters.Add("@UNIDAD_MEDIDA", System.Data.SqlDbType.VarChar);
                    cmd.Parameters.Add("@DESCRIPCION", System.Data.SqlDbType.VarChar);
                    cmd.Parameters.Add("@DESCRIPCION_ADICIONAL", System.Data.SqlDbType.VarChar);
                    cmd.Parameters.Add("@PRECIO_UNITARIO", System.Data.SqlDbType.Decimal);
                    cmd.Parameters.Add("@DESCUENTO_PCT", System.Data.SqlDbType.Decimal);
                    cmd.Parameters.Add("@DESCUENTO_VALOR", System.Data.SqlDbType.Decimal);
                    cmd.Parameters.Add("@RECARGO_PCT", System.Data.SqlDbType.Decimal);
                    cmd.Parameters.Add("@RECARGO_VALOR", System.Data.SqlDbType.Decimal);
                    cmd.Parameters.Add("@CANTIDAD_REFERENCIA", System.Data.SqlDbType.Decimal);
                    cmd.Parameters.Add("@UNIDAD_MEDIDA_REFERENCIA", System.Data.SqlDbType.VarChar);
                    cmd.Parameters.Add("@PRECIO_REFERENCIA", System.Data.SqlDbType.Decimal);
                    cmd.Parameters.Add("@FECHA_VENCIMIENTO", System.Data.SqlDbType.DateTime);
                    cmd.Parameters.Add("@FECHA_ELABORACION", System.Data.SqlDbType.DateTime);
                    cmd.Parameters.Add("@EXENTO", System.Data.SqlDbType.Bit);
                    cmd.Parameters.Add("@TOTAL_UNITARIO", System.Data.SqlDbType.BigInt);

                    foreach (DataRow r2 in o.DetalleOtrosDocumentos.Rows)
                    {
                        // The column names read here must exist in the DataTable passed in, or the
                        // indexer throws. Every value is copied as text through ToString.
                        Obj_OtrosDocumentos detalle = new Obj_OtrosDocumentos(true);
                        detalle.Cantidad = r2["Cantidad"].ToString();
                        detalle.UnidadMedida = r2["Unidad Medida"].ToString();
                        detalle.DescripcionItem = r2["Descripción"].ToString();
                        detalle.DescripcionAdicionalItem = r2["Descripción Adicional"].ToString();
                        detalle.PrecioUnitarioItem = r2["Precio Unitario"].ToString();
                        detalle.DescuentoPorcentaje = r2["Porcentaje Descuento"].ToString();
                        detalle.DescuentoValor = r2["Descuento"].ToString();
                        detalle.RecargoPorcentaje = r2["Porcentaje Recargo"].ToString();
                        detalle.RecargoValor = r2["Recargo"].ToString();
                        detalle.CantidadReferencia = r2["Cantidad Referencia"].ToString();
                        detalle.UnidadMedidaReferencia = r2["Unidad Medida Referencia"].ToString();
                        detalle.PrecioReferencia = r2["Precio Referencia"].ToString();
                        detalle.FechaVencimiento = r2["Fecha Vencimiento"].ToString();
                        detalle.FechaElaboracion = r2["Fecha Elaboración"].ToString();
                        detalle.ExentoItem = r2["Exento"].ToString();
                        detalle.TotalUnitario = r2["Total Unitario"].ToString();

                        // Every detail row gets the header code returned above, which links it to
                        // the header written in the same transaction.
                        cmd.Parameters["@COD_DOCUMENTO"].Value = retValue;
                        cmd.Parameters["@CANTIDAD"].Value =  detalle.Cantidad;
                        cmd.Parameters["@UNIDAD_MEDIDA"].Value = detalle.UnidadMedida;
                        cmd.Parameters["@DESCRIPCION"].Value = detalle.DescripcionItem;
                        cmd.Parameters["@DESCRIPCION_ADICIONAL"].Value = detalle.DescripcionAdicionalItem;
                        cmd.Parameters["@PRECIO_UNITARIO"].Value = detalle.PrecioUnitarioItem;
                        cmd.Parameters["@DESCUENTO_PCT"].Value = detalle.DescuentoPorcentaje;
                        cmd.Parameters["@DESCUENTO_VALOR"].Value = detalle.DescuentoValor;
                        cmd.Parameters["@RECARGO_PCT"].Value = detalle.RecargoPorcentaje;
                        cmd.Parameters["@RECARGO_VALOR"].Value = detalle.RecargoValor;
                        cmd.Parameters["@CANTIDAD_REFERENCIA"].Value = detalle.CantidadReferencia;
                        cmd.Parameters["@UNIDAD_MEDIDA_REFERENCIA"].Value = detalle.UnidadMedidaReferencia;
                        cmd.Parameters["@PRECIO_REFERENCIA"].Value = detalle.PrecioReferencia;
                        cmd.Parameters["@FECHA_VENCIMIENTO"].Value = detalle.FechaVencimiento;
                        cmd.Parameters["@FECHA_ELABORACION"].Value =  detalle.FechaElaboracion;
                        cmd.Parameters["@EXENTO"].Value = detalle.ExentoItem;
                        cmd.Parameters["@TOTAL_UNITARIO"].Value = detalle.TotalUnitario;

                        // An error on any row jumps to the catch; Commit then never runs, so
                        // neither the header nor earlier rows get committed.
                        cmd.ExecuteNonQuery();
                    }
                }
                trans.Commit();
                // The code is copied onto o only after the commit succeeds, so o keeps its
                // previous code on failure.
                o.Cod_Documento = retValue;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Console.WriteLine(ex.Message);
                // 2627 is the SQL Server unique-key violation, reported as a duplicate document.
                // 50000 is the number of messages raised by procedures with RAISERROR, and these
                // pass through unchanged. Every other number gets the generic text.
                if (ex.Number == 2627)
                    throw new System.Exception("El documento tributario ya existe!", ex);
                if (ex.Number == 50000)
                    throw new System.Exception(ex.Message, ex);
                throw new System.Exception("Error al guardar el documento tributario", ex);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw new System.Exception("Error al guardar el documento tributario", ex);
            }
            finally
            {
                // This closes conn even when it is the shared con, which lets the next call Open
                // it again.
                if (conn != null)
                    conn.Close();
            }

            try
            {
                // The receipt is sent only when its XML is present and it is not yet marked as
                // sent. The ID joins RUT, folio and type: RUT "76123456-7", folio 150 and type 33
                // give "R76123456-7F150T33", the same pattern getReciboXML uses.
                if (o.ReciboMercaderias.ReciboXML.ToString() != string.Empty && !o.ReciboMercaderias.ReciboEnviado)
                {
                    o.ReciboMercaderias.EmailDestinatario = p.EmailFacturacion;
                    o.ReciboMercaderias.IDEnvioRecibo = "R" + p.RutCompleto + "F" + o.Numero_Documento + "T" + o.TipoDocumento;
                    o.ReciboMercaderias.RutEmisorRecibo = e.RutCompleto;
                    o.ReciboMercaderias.RutReceptorRecibo = p.RutCompleto;
                    // BD_Recibo receives the field con, not the local conn.
                    new BD_Recibo(con).enviarReciboMercaderias(SICHelper.GetEmailConfigFacturacion(), o);
                }
            }
            catch (Exception ex)
            {
                // A failure here is only shown to the user; the saved document and the returned
                // code are unaffected.
                new Mensaje(TipoMensaje.Error, "No se pudo enviar el recibo de mercaderias.",
                    ex, parent);
            }

            //Envío respuesta automática comercial RC
            try
            {
                // The response is sent only when its XML is present, it has not been sent yet and
                // Estado is 1 or 2; any other state skips it.
                if (oResp.RespuestaXML.ToString() != string.Empty && !oResp.Enviada && (oResp.Estado.ToString()=="2" || oResp.Estado.ToString()=="1"))
                {
                    // BD_EnvioDTE receives the local conn, which the finally above has already
                    // closed.
                    new BD_EnvioDTE(conn).enviarRespuestaDTE(SICHelper.GetEmailConfigFacturacion(),oResp, o.ID_DTE.ToString());
                }
            }
            catch (Exception ex)
            {
                new Mensaje(TipoMensaje.Error, "No se pudo enviar la respuesta comercial.",
                    ex, parent);
            }

            // Null when the header procedure returned no row.
            return retValue;
        }
        /// <summary>
        /// Writes only the recibo_enviado flag of the row matching Cod_Documento, in its own
        /// transaction.
        /// </summary>
        internal void setDocumentoEnvioRecibo(Obj_OtrosDocumentos doc)
        {
            System.Data.SqlClient.SqlConnection conn = null;
            System.Data.SqlClient.SqlTransaction trans = null;

            try
            {
                if (con == null)
                    conn = S_ConexionBD.getConexion();
                else
                    conn = con;
                conn.Open();
                trans = conn.BeginTransaction();

                System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // When no row has that code, the update changes nothing and raises no error.
                cmd.CommandText = "update otros_documentos set recibo_enviado=@rec where cod_documento=@cod";
                cmd.Parameters.Add("@cod", System.Data.SqlDbType.Decimal).Value = doc.Cod_Documento ;
                cmd.Parameters.Add("@rec", System.Data.SqlDbType.Bit).Value = doc.ReciboMercaderias.ReciboEnviado;
                cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Console.WriteLine(ex.Message);
                // 2627 is the unique-key violation; any other SQL error gets the generic message.
                if (ex.Number == 2627)
                    throw new System.Exception("El documento ya existe!", ex);
                throw new System.Exception("Error al guardar el estado de envio del documento", ex);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw new System.Exception("Error al guardar el estado de envio del documento", ex);
            }
            finally
            {
                // This closes the shared con too, as setDocumento does.
                if (conn != null)
                    conn.Close();
            }


        }
        /// <summary>
        /// Delegates to BuscarCualquierColumna with the query name getOtrosDocumentos and the key
        /// column "Código Documento". setDocumentoDTE passes filtroAdicional as conditions
        /// beginning with " and ". When con is null, the new connection is stored in the field, so
        /// later calls on this instance, setDocumento included, reuse it.
        /// </summary>
        public DataTable getOtrosDocumentos (string filtroValor, string columna, string filtroAdicional, bool top200, string orderBy)
        {
            if (con == null)
                con = S_ConexionBD.getConexion();
            return new S_ConsultasGenericas().BuscarCualquierColumna(
                columna, filtroValor, "", filtroAdicional, orderBy, "getOtrosDocumentos", "Código Documento", top200, con);
        }
        /// <summary>
        /// The same lookup as getOtrosDocumentos over getDetalleOtrosDocumentos, with no ordering
        /// and no top-200 limit; it also stores a new connection in con when that is null.
        /// </summary>
        internal DataTable getDetalleOtrosDocumentos(string filtroValor, string columna, string filtroAdicional)
        {
            if (con == null)
                con = S_ConexionBD.getConexion(); 
            return new S_ConsultasGenericas().BuscarCualquierColumna(
                columna, filtroValor, "", filtroAdicional, "", "getDetalleOtrosDocumentos", "Código Documento", false, con);

        }
        /// <summary>
        /// Loads the company's certificate by its full RUT. It builds a carátula and a single
        /// DetalleRecibo and generates the XML through crearEnvioRecibo. Both the XML text and the
        /// envelope object are stored on doc.ReciboMercaderias, so a later setDocumento finds
        /// ReciboXML filled.
        /// </summary>
        internal void getReciboXML(Obj_OtrosDocumentos doc, Obj_Proveedor pr, Obj_Empresa em)
        {
            System.Security.Cryptography.X509Certificates.X509Certificate2 c =
                new BD_Util().getCertificadoDigital(em.RutCompleto.ToString());
            // One timestamp serves both the carátula and the detail, so their signing times match.
            DateTime now = DateTime.Now;

            EnvioRecibos_Caratula car = new EnvioRecibos_Caratula();
            car.FechaFirma = now;
            // The supplier is the receiving side of the carátula and the company is the responding
            // side; in the detail below, the supplier is the issuer.
            car.RutRecibe = pr.RutCompleto;
            car.RutResponde = em.RutCompleto;

            DetalleRecibo dr = new DetalleRecibo();
            dr.Certificado = c;
            dr.TipoDocumento = doc.TipoDocumento;
            dr.Folio = doc.Numero_Documento;
            dr.FechaDocumento = doc.Fecha_Documento;
            dr.RutEmisor = pr.RutCompleto;
            dr.RutReceptor = em.RutCompleto;
            dr.MontoTotal = doc.Total;
            dr.Recinto = doc.ReciboMercaderias.RecintoRecibo;
            dr.RutFirma = doc.ReciboMercaderias.RutFirmante;
            // This matches the IDEnvioRecibo that setDocumento assigns, for example
            // "R76123456-7F150T33".
            dr.IDRecibo = "R" + pr.RutCompleto + "F" + doc.Numero_Documento + "T" + doc.TipoDocumento;
            dr.FechaFirmaRecibo = now;

            EnvioRecibos env = new EnvioRecibos();
            // The envelope ID is the detail ID with "SetRecibo-" in front, for example
            // "SetRecibo-R76123456-7F150T33".
            env.IDEnvioRecibo = "SetRecibo-R" + pr.RutCompleto + "F" + doc.Numero_Documento + "T" + doc.TipoDocumento;
            env.DetalleRecibos = new List<DetalleRecibo> { dr };
            env.Caratula = car;
            env.Certificado = c;
            doc.ReciboMercaderias.ReciboXML = env.crearEnvioRecibo(env).OuterXml;
            doc.ReciboMercaderias.EnvioRecibos = env;


        }
        internal List<string> ColumnasXML()
        {
            return new List<string> { "DTE", "Recibo XML" };

        }
        /// <summary>
        /// Imports one received DTE from a batch. Any exception, including one from setDocumento,
        /// reaches the caller.
        /// </summary>
        internal void setDocumentoDTE (DTE dte, Obj_EnvioDTE oEnvio, DataTable empresas) 
        {
            // The catch below rethrows with the original stack, so this try does not change which
            // exceptions escape.
            try
            {
                Obj_OtrosDocumentos doc = new Obj_OtrosDocumentos(true);
                Obj_Proveedor proveedor = new Obj_Proveedor();
                Obj_Empresa empresa = new Obj_Empresa();

                //Verifica si el documento ya existe.
                System.Data.DataTable dt = new BD_OtrosDocumentos(this.con).getOtrosDocumentos("", "Cualquiera",
                    " and [Número Documento]=" + Convert.ToInt64(dte.EncabezadoDocumento.Folio, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture) +
                    " and [Rut Proveedor]='" + Convert.ToString(dte.EncabezadoDocumento.RutEmisor).Replace("'", "''") +
                    "' and [Tipo Documento]=" + Convert.ToInt64(dte.EncabezadoDocumento.TipoDTE, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture), true, "");


                // The remaining header values are copied from the DTE as text.
                doc.CodEnvioDTE = oEnvio.CodEnvioDTE; //id a guardar por cada dte y envío dte
                doc.DTE = dte.DTETimbradoFirmado;
                doc.Numero_Documento = dte.EncabezadoDocumento.Folio.ToString();
                doc.TipoDocumento = dte.EncabezadoDocumento.TipoDTE.ToString();
                doc.Fecha_Documento = dte.EncabezadoDocumento.Fecha.ToString();

                // The supplier is identified only by the issuer's full RUT and its business name
                // from the DTE.
                proveedor.RutCompleto = dte.EncabezadoDocumento.RutEmisor.ToString();

                try
                {
                    // Any lookup error is swallowed, which leaves EmailFacturacion unset; when
                    // several rows come back, only the first is used.
                    DataTable dtProv = new BD_Proveedor(this.con).getEmailFacturacionDTE(proveedor.RutCompleto.ToString());
                    if (dtProv.Rows.Count > 0)
                        proveedor.EmailFacturacion = dtProv.Rows[0]["Email Intercambio"].ToString();
                }
                catch 
                {
                }

                proveedor.Razon_Social = dte.EncabezadoDocumento.RazonSocialEmisor.ToString();

                // Takes the first company whose "Rut Completo" equals the DTE's receiver. When
                // none matches, empresa keeps its default fields.
                foreach (DataRow d in empresas.Rows)
                    if (d["Rut Completo"].ToString() == dte.EncabezadoDocumento.RutReceptor.ToString())
                    {
                        empresa.Nombre_Fantasia = d["Nombre Fantasía"].ToString();
                        empresa.RutCompleto = d["Rut Completo"].ToString();
                        break;
                    }


                // The reception date is the moment of import, not a value from the DTE.
                doc.Fecha_Recepcion = DateTime.Now;
                int otrosImpuestos = 0;
                // Sums the additional taxes, so values of 1200 and 350 give 1550. Text that
                // int.Parse cannot read throws and aborts the import.
                foreach (DTE_TablaImpuestosAdicionalesRetenciones ary in dte.EncabezadoDocumento.TablaImpuestosAdicORetenciones)
                    otrosImpuestos += int.Parse(ary.ValorImpuestoRetencionAdicional.ToString());

                doc.OtrosImpuestos = otrosImpuestos.ToString();
                doc.Neto = dte.EncabezadoDocumento.MontoNeto.ToString();
                doc.IVA = dte.EncabezadoDocumento.IVA.ToString();
                doc.Total = dte.EncabezadoDocumento.MontoTotal.ToString();
                // A new, empty receipt object: no receipt data comes from the DTE.
                doc.ReciboMercaderias = new Obj_Recibos();

                //Granegar detalle
                DataTable dtDetalleF = doc.getDTDetalleOtrosDocumentos();

                // One detail row per DTE line. Unit, reference and date columns are not set here,
                // so they keep the table's defaults.
                foreach (DTE_DetalleDocumento dtedeta in dte.DetalleDocumento)
                {
                    DataRow dr = dtDetalleF.NewRow();
                    dr["Cantidad"] = dtedeta.CantidadItem.ToString().Replace(".", separador);
                    dr["Descripción"] = dtedeta.NombreItem;
                    dr["Descripción Adicional"] = dtedeta.DescripcionAdicionalItem;
                    dr["Precio Unitario"] = dtedeta.PrecioUnitarioItem.ToString().Replace(".", separador);
                    dr["Porcentaje Descuento"] = dtedeta.TasaDescuento.ToString().Replace(".", separador);
                    dr["Descuento"] = dtedeta.MontoDescuento;
                    dr["Porcentaje Recargo"] = dtedeta.TasaRecargo.ToString().Replace(".", separador);
                    dr["Recargo"] = dtedeta.MontoRecargo;
                    // Only the text "1" marks a line exempt; any other value stores false.
                    if (dtedeta.IndicadorExencion.ToString() == "1")
                        dr["Exento"] = true;
                    else
                        dr["Exento"] = false;
                    dr["Total Unitario"] = dtedeta.MontoItem;
                    dtDetalleF.Rows.Add(dr);
                }

                // Each global discount or surcharge becomes a pseudo-line with quantity 1 and
                // price 0. Its value goes into Descuento or Recargo by type and into Total
                // Unitario, with the other column blank. A discount of 500 gives Descuento "500",
                // Recargo "" and Total Unitario "500".
                foreach (DTE_DescuentosRecargos descRecar in dte.DescuentoRecargos)
                {
                    // Casts through int to the TipoDescuentoRecargo enum so the two comparisons
                    // below can test the type.
                    global::dte.Tipos.TipoDescuentoRecargo tipoDescRecar = (global::dte.Tipos.TipoDescuentoRecargo)(int)descRecar.TipoMovimiento;
                    DataRow dr = dtDetalleF.NewRow();
                    dr["Cantidad"] = 1;
                    dr["Unidad Medida"] = "";
                    dr["Descripción"] = descRecar.Glosa;
                    // Stores the raw TipoMovimiento value rather than a description.
                    dr["Descripción Adicional"] = descRecar.TipoMovimiento;
                    dr["Precio Unitario"] = 0;
                    dr["Porcentaje Descuento"] = "";
                    if (tipoDescRecar == global::dte.Tipos.TipoDescuentoRecargo.Descuento)
                        dr["Descuento"] = descRecar.Valor.ToString().Replace(".", separador);
                    else
                        dr["Descuento"] = "";
                    dr["Porcentaje Recargo"] = "";
                    if (tipoDescRecar == global::dte.Tipos.TipoDescuentoRecargo.Recargo)
                        dr["Recargo"] = descRecar.Valor.ToString().Replace(".", separador);
                    else
                        dr["Recargo"] = "";
                    dr["Cantidad Referencia"] = "";
                    dr["Unidad Medida Referencia"] = "";
                    dr["Precio Referencia"] = "";
                    dr["Fecha Vencimiento"] = "";
                    dr["Fecha Elaboración"] = "";
                    // Copies the DTE's exemption value as it stands, unlike item lines, which test
                    // for "1".
                    dr["Exento"] = descRecar.IndicadorExencion;
                    dr["Total Unitario"] = descRecar.Valor.ToString().Replace(".", separador);
                    dtDetalleF.Rows.Add(dr);
                }
                doc.DetalleOtrosDocumentos = dtDetalleF;
                // Saves with empty time, address, shelf and response objects and the Insertar
                // option. The open form named "G_Principal" is the parent for any send-failure
                // messages.
                string codigo = setDocumento(doc, proveedor, new Obj_Tiempo(), empresa, new Obj_Direccion(), new Obj_Estante(),
                    new Obj_Respuesta(), SICHelper.OpcionBD.Insertar, System.Windows.Forms.Application.OpenForms["G_Principal"]);


                //oEnvio es el Envio que se almacena
                //dte es el documeto 
                Console.WriteLine("Documento ingresado con éxito código: "+codigo);
            }
            catch 
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
            


        }
    }
}
