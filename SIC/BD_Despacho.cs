using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Egresos de bodega ("despachos"): búsqueda, detalle, guardado, aprobación y totalizado de
    /// carga.
    /// </summary>
    public class BD_Despacho
    {
        /// <summary>
        /// Búsqueda de egresos (G_Buscador4, Tipo.Despacho): sus columnas son las que lee
        /// G_Egreso3(DataGridViewRow).
        /// </summary>
        public DataTable getDespachos(string columna, string filtroValor, string filtroAdicional, bool top200)
        {
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, string.Empty, filtroAdicional, "[Código Egreso] desc", "getDespachos", "Código Egreso", top200, S_ConexionBD.getConexion());
        }

        public DataTable getDetalleDespacho(string filtroValor, string columna, string filtroAdicional, bool top200)
        {
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, string.Empty, filtroAdicional, "[Código Despacho], [Línea]", "getDetalleDespacho", "Código Despacho", top200, S_ConexionBD.getConexion());
        }

        /// <summary>
        /// Guarda la cabecera y las líneas del egreso en una transacción y devuelve su código. Un
        /// rechazo de la base de datos muestra su mensaje (S_ComprasExcepcion) y no guarda nada.
        /// </summary>
        public string setDespacho(Obj_Despacho egreso, List<Obj_Despacho> detalle, SICHelper.OpcionBD opcion)
        {
            SqlConnection con = null;
            SqlTransaction tran = null;
            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();
                tran = con.BeginTransaction();

                SqlCommand cmd = new SqlCommand("dbo.setDespacho", con, tran);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@cod_despacho", SqlDbType.Decimal).Value = egreso.Cod_Despacho;
                cmd.Parameters.Add("@cod_bodega", SqlDbType.Decimal).Value = egreso.CodBodega;
                cmd.Parameters.Add("@bodega", SqlDbType.VarChar).Value = egreso.BodegaOrigen;
                cmd.Parameters.Add("@fecha_egreso", SqlDbType.DateTime).Value = egreso.FechaEgreso;
                cmd.Parameters.Add("@cantidad_guias", SqlDbType.SmallInt).Value = egreso.CantidadGuias;
                cmd.Parameters.Add("@observacion", SqlDbType.VarChar).Value = egreso.Observacion;
                cmd.Parameters.Add("@opcion", SqlDbType.VarChar).Value = opcion.ToString();
                string codigo = cmd.ExecuteScalar().ToString();

                cmd = new SqlCommand("dbo.setDetalleDespacho", con, tran);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@cod_despacho", SqlDbType.Decimal).Value = decimal.Parse(codigo);
                cmd.Parameters.Add("@cod_producto", SqlDbType.Decimal);
                cmd.Parameters.Add("@cantidad", SqlDbType.Decimal);
                cmd.Parameters.Add("@marca", SqlDbType.VarChar);
                foreach (Obj_Despacho d in detalle)
                {
                    cmd.Parameters["@cod_producto"].Value = d.CodProducto;
                    cmd.Parameters["@cantidad"].Value = d.Cantidad;
                    cmd.Parameters["@marca"].Value = d.DescripcionMarca;
                    cmd.ExecuteNonQuery();
                }
                tran.Commit();
                return codigo;
            }
            catch (SqlException ex)
            {
                Rollback(tran);
                if (ex.Number == 50000) throw new S_ComprasExcepcion("E", S_ConexionBD.Texto(ex));
                throw new S_ComprasExcepcion("E", "Error al guardar el egreso\n" + S_ConexionBD.Texto(ex));
            }
            catch (Exception ex) when (!(ex is S_ComprasExcepcion))
            {
                Rollback(tran);
                throw new S_ComprasExcepcion("E", "Error al guardar el egreso\n" + ex.Message);
            }
            finally
            {
                if (con != null) con.Close();
            }
        }

        /// <summary>
        /// Aprueba el egreso como el usuario conectado (la base de datos recalcula el inventario
        /// del mes). Un rechazo muestra su mensaje y lanza S_ApruebaException.
        /// </summary>
        public void aprobarDespacho(Obj_Despacho egreso)
        {
            try
            {
                using (SqlConnection con = S_ConexionBD.getConexion())
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("dbo.aprobarDespacho", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@cod_despacho", SqlDbType.Decimal).Value = egreso.Cod_Despacho;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                string mensaje = ex is SqlException && ((SqlException)ex).Number == 50000 ? S_ConexionBD.Texto(ex) : "No se pudo aprobar el egreso\n" + S_ConexionBD.Texto(ex);
                new Util.Mensaje(Util.TipoMensaje.ERROR, mensaje, null);
                throw new S_ApruebaException(mensaje);
            }
        }

        /// <summary>
        /// Líneas del totalizado de carga de un egreso: un producto por línea, con su cantidad y
        /// total a granel. filtroAdicional se agrega tal cual sobre el alias dd.
        /// </summary>
        public DataTable getDetalleTotalizadoCarga(Obj_Despacho d, string filtroAdicional)
        {
            decimal codigo;
            if (!decimal.TryParse(d.Cod_Despacho.ToString(), out codigo)) return new DataTable();
            SqlCommand cmd = new SqlCommand("select [Código Producto], Producto, Tamaño, [Unidad Medida], Cantidad, [Total Granel], [Unidad Granel]"
                + " from dbo.getDetalleTotalizadoCarga dd where dd.cod_despacho=@cod_despacho " + filtroAdicional + " order by Producto", S_ConexionBD.getConexion());
            cmd.Parameters.Add("@cod_despacho", SqlDbType.Decimal).Value = codigo;
            return new S_ConsultasGenericas().GetTabla(cmd);
        }

        /// <summary>
        /// Cabecera del totalizado: una fila con código, fecha, bodega, dirección, empresa, código
        /// de empresa (columna 5), proceso, ruta, destino, chofer, patente, solicitado por,
        /// aprobado por y observación.
        /// </summary>
        public string[,] getProcesoTotalizado(Obj_Despacho d)
        {
            decimal codigo;
            decimal.TryParse(d.Cod_Despacho.ToString(), out codigo);
            SqlCommand cmd = new SqlCommand("select * from dbo.getProcesoTotalizado where [Código Egreso]=@cod_despacho", S_ConexionBD.getConexion());
            cmd.Parameters.Add("@cod_despacho", SqlDbType.Decimal).Value = codigo;
            DataTable dt = new S_ConsultasGenericas().GetTabla(cmd);
            string[,] datos = new string[dt.Rows.Count, dt.Columns.Count];
            for (int f = 0; f < dt.Rows.Count; f++)
                for (int c = 0; c < dt.Columns.Count; c++)
                    datos[f, c] = dt.Rows[f][c].ToString();
            return datos;
        }

        private static void Rollback(SqlTransaction tran)
        {
            try { if (tran != null && tran.Connection != null) tran.Rollback(); } catch { }
        }
    }
}
