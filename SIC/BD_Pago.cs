using System.Data;
using System.Data.SqlClient;

namespace SIC
{
    /// <summary>
    /// Nóminas de pago a proveedores, para exportarlas al banco.
    /// </summary>
    public class BD_Pago
    {
        public DataTable getListaPagosNomina(string filtroValor)
        {
            return new S_ConsultasGenericas().BuscarCualquierColumna("Cualquiera", filtroValor, string.Empty, string.Empty, "[Código Pago] desc", "getListaPagosNomina", "Código Pago", false, S_ConexionBD.getConexion());
        }

        /// <summary>
        /// Las líneas de la nómina con la forma y la fecha de pago elegidas: la tabla 0 para el TXT
        /// y la 1 para el CSV.
        /// </summary>
        public DataSet getPagosNomina(string codPago, string formaPago, string fechaPago)
        {
            string sql = "select Rut, DV, [Razón Social], [Tipo Documento], [Identificador Documento], [Monto a Pago], @fecha_pago as [Fecha Pago],"
                + " @forma_pago as [Forma Pago], [Código Banco], [Cuenta Abono] from dbo.getPagosNomina where [Código Pago]=@cod_pago order by [Línea];";
            SqlCommand cmd = new SqlCommand(sql + sql, S_ConexionBD.getConexion());
            cmd.Parameters.Add("@cod_pago", SqlDbType.Decimal).Value = decimal.Parse(codPago);
            cmd.Parameters.Add("@forma_pago", SqlDbType.VarChar).Value = formaPago;
            cmd.Parameters.Add("@fecha_pago", SqlDbType.VarChar).Value = fechaPago;
            DataSet ds = new DataSet();
            try
            {
                new SqlDataAdapter(cmd).Fill(ds);
            }
            catch (SqlException ex)
            {
                throw new S_ComprasExcepcion("E", "No se pudo obtener la nómina de pago\n" + S_ConexionBD.Texto(ex));
            }
            return ds;
        }
    }
}
