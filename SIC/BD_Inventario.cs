using System;
using System.Data;
using System.Data.SqlClient;
using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Inventario mensual por bodega y producto.
    /// </summary>
    public class BD_Inventario
    {
        /// <summary>
        /// Último mes inventariado de cada producto de la bodega (por su descripción). filtroValor
        /// busca dentro del código, el nombre, la descripción y los sinónimos del producto.
        /// </summary>
        public DataTable getUltimoInventario(Obj_Bodega bodega, string filtroValor)
        {
            SqlCommand cmd = new SqlCommand("select * from dbo.getUltimoInventario where Bodega=@bodega"
                + " and ([Código Producto] like @filtro or Producto like @filtro or [Descripción Producto] like @filtro"
                + " or [Sinonimo 1] like @filtro or [Sinonimo 2] like @filtro) order by Producto", S_ConexionBD.getConexion());
            cmd.Parameters.Add("@bodega", SqlDbType.VarChar).Value = bodega.Descripcion;
            cmd.Parameters.Add("@filtro", SqlDbType.VarChar).Value = "%" + filtroValor + "%";
            return new S_ConsultasGenericas().GetTabla(cmd);
        }

        /// <summary>
        /// Recalcula el inventario del mes de la bodega: por producto, el saldo del mes anterior
        /// más lo ingresado menos lo egresado (aprobado) en el mes. Sin recalcular, un mes ya
        /// calculado queda como está.
        /// </summary>
        public void setInventario(Obj_Empresa empresa, Obj_Direccion direccion, Obj_Bodega bodega, Obj_Tiempo tiempo, bool recalcular)
        {
            try
            {
                using (SqlConnection con = S_ConexionBD.getConexion())
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("dbo.setInventario", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@empresa", SqlDbType.VarChar).Value = empresa.Nombre_Fantasia;
                    cmd.Parameters.Add("@direccion", SqlDbType.VarChar).Value = direccion.Direccion;
                    cmd.Parameters.Add("@bodega", SqlDbType.VarChar).Value = bodega.Descripcion;
                    cmd.Parameters.Add("@mes", SqlDbType.Int).Value = tiempo.Mes;
                    cmd.Parameters.Add("@anio", SqlDbType.Int).Value = tiempo.Anio;
                    cmd.Parameters.Add("@recalcular", SqlDbType.Bit).Value = recalcular;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                if (ex.Number == 50000) throw new S_ComprasExcepcion("E", S_ConexionBD.Texto(ex));
                throw new S_ComprasExcepcion("E", "Error al actualizar el inventario\n" + S_ConexionBD.Texto(ex));
            }
        }
    }
}
