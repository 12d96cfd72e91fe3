/*
 * Reads and saves food groups and their subgroups in SQL Server. The two read methods pass their
 * search criteria to the shared generic query helper, naming a different stored procedure for
 * each. The two save methods each open their own connection from S_ConexionBD and run one stored
 * procedure inside a transaction. They commit only on success and close the connection in finally.
 * SQL errors are turned into user-facing messages: a duplicate key, a message raised by the
 * procedure, or a generic save error.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SIC
{
    class BD_GrupoAlimenticio
    {
        /// <summary>
        /// Passes every search argument unchanged to the generic search helper, adding the stored
        /// procedure name, the "Código Grupo" column label and a new connection.
        /// </summary>
        internal DataTable getGruposAlimenticios(string nombreColumnaABuscar, string valorEnColumna, string columnaVigente, string filtroAdicional, string orderBy, bool top200)
        {
            return  new S_ConsultasGenericas().BuscarCualquierColumna(nombreColumnaABuscar, valorEnColumna, columnaVigente, filtroAdicional, orderBy, "getGrupoAlimenticio", "Código Grupo", top200, S_ConexionBD.getConexion());
        }

        /// <summary>
        /// Saves one group through setGrupoAlimenticio using only the group fields of g; the
        /// subgroup fields on the same object are not sent.
        /// </summary>
        internal void setGrupoAlimenticio(Obj_Compras.Obj_GrupoAlimenticio g)
        {
            SqlConnection conexion = null;
            SqlTransaction transaccion = null;

            try
            {
                conexion = S_ConexionBD.getConexion();
                conexion.Open();
                // The transaction wraps the single procedure call; Commit is reached only if
                // ExecuteNonQuery returns without throwing.
                transaccion = conexion.BeginTransaction();

                SqlCommand comando = new SqlCommand();
                comando.Connection = conexion;
                comando.Transaction = transaccion;
                comando.CommandType = CommandType.StoredProcedure;
                comando.CommandText = "setGrupoAlimenticio";

                // Parameter names must match those declared by the stored procedure; Vigente is
                // sent as a bit.
                comando.Parameters.Add("@COD_GRUPO", SqlDbType.Decimal).Value = g.CodGrupo;
                comando.Parameters.Add("@GRUPO", SqlDbType.VarChar).Value = g.Grupo;
                comando.Parameters.Add("@INCLUSIONES", SqlDbType.VarChar).Value = g.Inclusiones;
                comando.Parameters.Add("@EXCLUSIONES", SqlDbType.VarChar).Value = g.Exclusiones;
                comando.Parameters.Add("@VIGENTE", SqlDbType.Bit).Value = g.Vigente;

                comando.ExecuteNonQuery();
                transaccion.Commit();
            }
            catch (SqlException exception)
            {
                Console.WriteLine(exception.Message);

                // 2627 is SQL Server's unique or primary key violation, so it is reported as an
                // already existing group.
                if (exception.Number == 2627)
                    throw new Exception("El grupo alimenticio ya existe!", exception);

                // 50000 is the number SQL Server assigns to RAISERROR messages given as text, so
                // the procedure's own message reaches the caller unchanged.
                if (exception.Number == 50000)
                    throw new Exception(exception.Message, exception);

                throw new Exception("Error al guardar el grupo alimenticio", exception);
            }
            catch (Exception exception)
            {
                // Non-SQL failures are wrapped with the generic save message, for example an
                // invalid operation while opening; the original stays as InnerException.
                Console.WriteLine(exception.Message);
                throw new Exception("Error al guardar el grupo alimenticio", exception);
            }
            finally
            {
                // conexion stays null only if getConexion threw, so any connection that was
                // obtained is closed whether the save succeeded or failed.
                if (conexion != null)
                    conexion.Close();
            }
        }

        internal DataTable getSubgruposAlimenticios(string nombreColumnaABuscar, string valorEnColumna, string columnaVigente, string filtroAdicional, string orderBy, bool top200)
        {
            // Same lookup as for groups, but against getSubGrupoAlimenticio; the column label
            // passed is still "Código Grupo".
            return new S_ConsultasGenericas().BuscarCualquierColumna(nombreColumnaABuscar, valorEnColumna, columnaVigente, filtroAdicional, orderBy, "getSubGrupoAlimenticio", "Código Grupo", top200, S_ConexionBD.getConexion());
        }

        /// <summary>
        /// Follows the same flow as setGrupoAlimenticio but sends the subgroup fields of g, plus
        /// CodGrupo to tie the subgroup to its parent group.
        /// </summary>
        internal void setSubgrupoAlimenticio(Obj_Compras.Obj_GrupoAlimenticio g)
        {
            SqlConnection conexion = null;
            SqlTransaction transaccion = null;

            try
            {
                conexion = S_ConexionBD.getConexion();
                conexion.Open();
                transaccion = conexion.BeginTransaction();

                SqlCommand comando = new SqlCommand();
                comando.Connection = conexion;
                comando.Transaction = transaccion;
                comando.CommandType = CommandType.StoredProcedure;
                comando.CommandText = "setSubgrupoAlimenticio";

                comando.Parameters.Add("@COD_SUBGRUPO", SqlDbType.Decimal).Value = g.CodSubgrupo;
                comando.Parameters.Add("@COD_GRUPO", SqlDbType.Decimal).Value = g.CodGrupo;
                comando.Parameters.Add("@SUBGRUPO", SqlDbType.VarChar).Value = g.Subgrupo;
                comando.Parameters.Add("@INCLUSIONES", SqlDbType.VarChar).Value = g.InclusionesSG;
                comando.Parameters.Add("@EXCLUSIONES", SqlDbType.VarChar).Value = g.ExclusionesSG;
                comando.Parameters.Add("@VIGENTE", SqlDbType.Bit).Value = g.VigenteSG;

                comando.ExecuteNonQuery();
                transaccion.Commit();
            }
            catch (SqlException exception)
            {
                Console.WriteLine(exception.Message);

                // A duplicate key here is reported as an already existing subgroup.
                if (exception.Number == 2627)
                    throw new Exception("El subgrupo alimenticio ya existe!", exception);

                if (exception.Number == 50000)
                    throw new Exception(exception.Message, exception);

                throw new Exception("Error al guardar el subgrupo alimenticio", exception);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                throw new Exception("Error al guardar el subgrupo alimenticio", exception);
            }
            finally
            {
                if (conexion != null)
                    conexion.Close();
            }
        }
    }
}
