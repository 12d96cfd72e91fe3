/*
 * Reads and writes units of measure and the conversions between them in the database. The read
 * methods run fixed queries through S_ConsultasGenericas and return a DataTable or ArrayList,
 * while setUnidadMedida sends one row to the stored procedure dbo.setUnidadMedida. Each method
 * gets its own connection from S_ConexionBD.getConexion.
 */
using Obj_Compras;
using System;
using System.Linq;
using System.Data.SqlClient;
using Util;
using System.Data;
using System.Collections;

namespace SIC
{
    public class BD_UnidadMedida
    {

        public DataTable getUnidadesMedida()
        {
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(), "select unidad_medida as 'Unidad de Medida',descripcion as 'Descripción' from unidad_medida");
        }

        /// <summary>
        /// The aliases Desde and Hasta give each conversion row a direction, from unidad_medida to
        /// uni_unidad_medida.
        /// </summary>
        public DataTable getConversiones()
        {
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(), "select unidad_medida as 'Desde', uni_unidad_medida as 'Hasta',Operando,Factor from conversion");
        }


        /// <summary>
        /// Returns a single column of unit codes in alphabetical order.
        /// </summary>
        public ArrayList getListaUnidadesMedida()
        {
            return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select unidad_medida from unidad_medida order by unidad_medida");
        }


        /// <summary>
        /// opcion picks what is written. "Unidad Medida" uses only u1, so u2 may be null there.
        /// "Conversion" takes the source unit from u1 and the target, operand and factor from u2.
        /// Any other value returns without executing, and finally still closes the opened
        /// connection.
        /// </summary>
        public void setUnidadMedida(Obj_Unidad_Medida u1,Obj_Unidad_Medida u2,string opcion)
        {

            SqlConnection con = null;
            SqlCommand cmd;
            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();

                if (opcion.Equals("Unidad Medida"))
                {
                    cmd = new SqlCommand("exec dbo.setUnidadMedida @unidad,@descripcion,null,null,null,@opcion", con);
                    // Casting to object lets ?? substitute DBNull.Value, so a null property
                    // reaches SQL as NULL.
                    cmd.Parameters.AddWithValue("@unidad", (object)u1.Unidad_Medida ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@descripcion", (object)u1.Descripcion ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@opcion", opcion);
                }
                else if(opcion.Equals("Conversion"))
                {
                    cmd = new SqlCommand("exec dbo.setUnidadMedida @unidad,null,@unidadHasta,@operando,@factor,@opcion", con);
                    cmd.Parameters.AddWithValue("@unidad", (object)u1.Unidad_Medida ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@unidadHasta", (object)u2.Unidad_Medida ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@operando", (object)u2.Operando ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@factor", (object)u2.Factor ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@opcion", opcion);
                }
                else
                {
                    return;
                }

                cmd.ExecuteNonQuery();
            }
            catch 
            {
                if(opcion.Equals("Unidad Medida"))
                    throw new S_ComprasExcepcion("E","No se puede guardar la unidad de medida");
                throw new S_ComprasExcepcion("E", "No se puede guardar la conversión");

            }
            finally { if (con != null) con.Close(); }

            
        }

        public string getDescripcion(string unidad_medida)
        {
            using (SqlConnection con = S_ConexionBD.getConexion())
            {
                con.Open();
                // isnull turns a missing row or NULL description into 'Sin descripción', so
                // ExecuteScalar has a value to convert.
                SqlCommand cmd = new SqlCommand("select isnull((select descripcion from unidad_medida where unidad_medida=@unidad),'Sin descripción')", con);
                cmd.Parameters.AddWithValue("@unidad", (object)unidad_medida ?? DBNull.Value);
                return cmd.ExecuteScalar().ToString();
            }
        }
    }
}
