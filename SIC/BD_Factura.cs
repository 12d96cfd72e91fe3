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
            setDocumentoDTE(con, "factura", documento, envio, empresas);
        }

        /// <summary>
        /// Guarda la factura según opcion: Anular deja la factura del código dado como Anulada indica.
        /// </summary>
        public string setFactura(Obj_Factura f, Obj_Proveedor p, Obj_Empresa e, Obj_Direccion d, Obj_Estante es, Obj_Orden o, Obj_Respuesta r, SICHelper.OpcionBD opcion, System.Windows.Forms.Form parent)
        {
            if (opcion != SICHelper.OpcionBD.Anular) throw new NotSupportedException(opcion.ToString());
            SqlConnection conn = con ?? S_ConexionBD.getConexion();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("update factura set anulada=@anulada where cod_factura=@cod", conn);
                cmd.Parameters.Add("@cod", SqlDbType.Decimal).Value = f.Cod_Factura;
                cmd.Parameters.Add("@anulada", SqlDbType.Bit).Value = f.Anulada;
                if (cmd.ExecuteNonQuery() == 0) throw new Exception("La factura no existe");
                return f.Cod_Factura.ToString();
            }
            catch (SqlException ex)
            {
                throw new Exception("No se puede guardar la factura\n" + S_ConexionBD.Texto(ex), ex);
            }
            finally
            {
                conn.Close();
            }
        }

        internal void setFacturaEnvioRecibo(Obj_Factura factura)
        {
            SqlConnection conn = con ?? S_ConexionBD.getConexion();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("update factura set recibo_enviado=@rec where cod_factura=@cod", conn);
                cmd.Parameters.Add("@cod", SqlDbType.Decimal).Value = factura.Cod_Factura;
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
            foreach (DataRow r in empresas.Rows)
                if (r["Rut Completo"].ToString() == e.RutReceptor.ToString()) empresa = r["Nombre Fantasía"].ToString();
            long otrosImpuestos = 0;
            foreach (dte.DTE_TablaImpuestosAdicionalesRetenciones i in e.TablaImpuestosAdicORetenciones)
                otrosImpuestos += (long)Numero(i.ValorImpuestoRetencionAdicional);
            string[] rut = e.RutEmisor.ToString().Split('-');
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
                string codigo = cmd.ExecuteScalar().ToString();
                foreach (dte.DTE_DetalleDocumento d in documento.DetalleDocumento)
                {
                    cmd = new SqlCommand("setDetalleDocumentoDTE", conn, trans) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@tabla", tabla);
                    cmd.Parameters.AddWithValue("@codigo", codigo);
                    cmd.Parameters.AddWithValue("@cantidad", Numero(d.CantidadItem));
                    cmd.Parameters.AddWithValue("@descripcion", d.NombreItem.ToString());
                    cmd.Parameters.AddWithValue("@precio_unitario", Numero(d.PrecioUnitarioItem));
                    cmd.Parameters.AddWithValue("@exento", d.IndicadorExencion.ToString() == "1");
                    cmd.Parameters.AddWithValue("@total", Numero(d.MontoItem));
                    cmd.ExecuteNonQuery();
                }
                trans.Commit();
                return codigo;
            }
            catch (SqlException ex)
            {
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
            return decimal.TryParse(valor.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out n) ? n : 0;
        }
    }
}
