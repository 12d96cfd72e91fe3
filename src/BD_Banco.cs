/*
 * Reads bank names or the full bank table through the generic query helpers on a fresh connection
 * from S_ConexionBD, and saves one bank by running the dbo.setBanco stored procedure with
 * parameters taken from an Obj_Banco.
 */
using Obj_Compras;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Util;

namespace SIC
{
    public class BD_Banco
    {
        public ArrayList getNombreBancos(bool vigentes)
        {
            // When vigentes is true only rows with vigente=1 are returned; both branches sort by
            // name.
            if (vigentes)
                return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select nombre from banco where vigente=1 order by nombre");
            else
                return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select nombre from banco order by nombre");
        }

        public DataTable getBancos()
        {
            // The aliases become the DataTable column headers, and no filter is applied, so banks
            // that are not vigente are included too.
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(),
                "select "
                + "cod_banco as 'Código Banco', "
                + "nombre as Banco, "
                + "web as 'Sitio Web',"
                + "Vigente "
                + "from banco");
        }

        public void setBanco(Obj_Banco b)
        {
            SqlConnection cn = null;
            
            try
            {
                cn = S_ConexionBD.getConexion();
                cn.Open();
                SqlCommand cmd = new SqlCommand("exec dbo.setBanco @cod_banco, @nombre, @web, @vigente", cn);
                // Null fields are sent as DBNull so the procedure receives SQL NULL rather than a
                // missing parameter.
                cmd.Parameters.AddWithValue("@cod_banco", (object)b.Cod_Banco ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@nombre", (object)b.Nombre ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@web", (object)b.Web ?? DBNull.Value);
                // Vigente is passed as its string form.
                cmd.Parameters.AddWithValue("@vigente", b.Vigente.ToString());
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // Any failure, including opening the connection, is replaced by this exception, so
                // the original error is not passed on.
                throw new S_ComprasExcepcion("E", "No se puede guardar el banco.");
            }
            finally
            {
                // cn stays null if getConexion threw, so Close is skipped then.
                if (cn != null) cn.Close();
            }
        }
    }
}
