/*
 * Reads and saves rows of the direccion table. Every lookup builds its SQL as text, quoting values
 * through Literal, and passes it with a connection from S_ConexionBD.getConexion to an
 * S_ConsultasGenericas query method. Saving instead calls the stored procedure dbo.setDireccion
 * with typed parameters inside a transaction on a connection it opens and closes itself. No state
 * is shared between calls, so the methods can be called in any order.
 */
using Obj_Compras;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using Util;

namespace SIC
{
    public class BD_Direccion
    {
        /// <summary>
        /// Turns a value into a quoted SQL string literal by doubling each single quote, so a'b
        /// becomes 'a''b'; null becomes the empty literal ''.
        /// </summary>
        private static String Literal(String valor)
        {
            if (valor == null)
                return "''";
            return "'" + valor.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Picks one of eight fixed queries; vigente adds the vigente=1 condition and the two codes
        /// choose the filter. When both codes are given, only cod_direccion filters and cod_empresa
        /// is not used. When both are null, every row (or every current row) is returned.
        /// </summary>
        public ArrayList getDireccion(String cod_empresa, String cod_direccion, Boolean vigente)
        {
            if (vigente)
            {
                if (cod_empresa != null && cod_direccion != null)
                    return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select direccion from direccion where vigente=1 and cod_direccion=" + Literal(cod_direccion));
                else if (cod_empresa != null && cod_direccion == null)
                    return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select direccion from direccion where vigente=1 and cod_empresa=" + Literal(cod_empresa));
                else if (cod_empresa == null && cod_direccion != null)
                    return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select direccion from direccion where vigente=1 and cod_direccion=" + Literal(cod_direccion));
                else
                    return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select direccion from direccion where vigente=1");
            }
            else
            {
                if (cod_empresa != null && cod_direccion != null)
                    return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select direccion from direccion where cod_direccion=" + Literal(cod_direccion));
                else if (cod_empresa != null && cod_direccion == null)
                    return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select direccion from direccion where cod_empresa=" + Literal(cod_empresa));
                else if (cod_empresa == null && cod_direccion != null)
                    return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select direccion from direccion where cod_direccion=" + Literal(cod_direccion));
                else
                    return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select direccion from direccion");
            }
        }

        public DataTable getDirecciones(String filtroValor, string columna, string filtroAdicional, bool vigente, string orderBy)
        {
            // An empty string is passed when vigente is false, and "Vigente" when it is true; the
            // other arguments go to BuscarCualquierColumna unchanged.
            String vigenteStr = String.Empty;
            if (vigente)
                vigenteStr = "Vigente";
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, vigenteStr, filtroAdicional, orderBy, "getDirecciones", "Código Dirección", false, S_ConexionBD.getConexion());
        }

        public void setDireccion(Obj_Direccion d, Obj_Empresa oe, Obj_Comuna c, Obj_Region r, String opcion)
        {
            SqlConnection conn = null;
            SqlTransaction tran = null;
            try
            {
                conn = S_ConexionBD.getConexion();
                conn.Open();
                // Commands on a connection with an open transaction must carry that transaction,
                // which is why comando.Transaction is set below.
                tran = conn.BeginTransaction();

                SqlCommand comando = new SqlCommand();
                comando.Connection = conn;
                comando.Transaction = tran;
                comando.CommandType = CommandType.StoredProcedure;
                comando.CommandText = "dbo.setDireccion";
                comando.Parameters.Add("@cod_direccion", SqlDbType.SmallInt).Value = d.Cod_Direccion;
                comando.Parameters.Add("@empresa", SqlDbType.VarChar).Value = oe.Nombre_Fantasia;
                comando.Parameters.Add("@comuna", SqlDbType.VarChar).Value = c.Comuna;
                comando.Parameters.Add("@direccion", SqlDbType.VarChar).Value = d.Direccion;
                comando.Parameters.Add("@referencia", SqlDbType.VarChar).Value = d.Referencia;
                comando.Parameters.Add("@telefono1", SqlDbType.VarChar).Value = d.Telefono1;
                comando.Parameters.Add("@telefono2", SqlDbType.VarChar).Value = d.Telefono2;
                comando.Parameters.Add("@fax", SqlDbType.VarChar).Value = d.Fax;
                comando.Parameters.Add("@contacto", SqlDbType.VarChar).Value = d.Contacto;
                comando.Parameters.Add("@email", SqlDbType.VarChar).Value = d.Email;
                comando.Parameters.Add("@casilla", SqlDbType.VarChar).Value = d.Casilla;
                comando.Parameters.Add("@horario", SqlDbType.VarChar).Value = d.Horario;
                comando.Parameters.Add("@vigente", SqlDbType.Bit).Value = d.Vigente;
                comando.Parameters.Add("@ciudad", SqlDbType.VarChar).Value = d.Ciudad;
                comando.Parameters.Add("@gps", SqlDbType.VarChar).Value = d.GPS;
                comando.Parameters.Add("@sucursal_sii", SqlDbType.Bit).Value = d.SucursalSII;
                comando.Parameters.Add("@casa_matriz", SqlDbType.Bit).Value = d.CasaMatriz;
                comando.Parameters.Add("@GSC", SqlDbType.Bit).Value = d.GSC;
                comando.Parameters.Add("@opcion", SqlDbType.VarChar).Value = opcion;

                comando.ExecuteNonQuery();

                // Commit runs only when ExecuteNonQuery returned without error; on any exception
                // the transaction stays uncommitted and is rolled back when the connection is
                // closed in finally.
                tran.Commit();


            }
            catch (SqlException se)
            {

                Console.WriteLine(se.Message);
                // SQL Server error 2627 is a unique or primary key violation, reported as an
                // address that already exists.
                if (se.Number == 2627) // Cannot insert duplicate key row in object error
                    throw new Exception("La dirección ya existe!", se);
                // Error 50000 is what RAISERROR or THROW produce for a custom message text, so the
                // procedure's own message is passed on unchanged.
                if (se.Number == 50000)
                    throw new Exception(se.Message, se);
                throw new Exception("Error al guardar la dirección", se);

            }
            catch (Exception e)
            {
                // Non-SQL failures, such as a null d, oe or c when reading their properties, get
                // the same generic message with the cause kept as inner exception.
                Console.WriteLine(e.Message);
                throw new Exception("Error al guardar la dirección", e);
            }
            finally
            {
                // conn can still be null if getConexion threw, so it is checked before Close.
                if (conn != null)
                    conn.Close();
            }
        }

        public ArrayList getCodigoDisponible()
        {
            // Proposes the next code as the current maximum plus one, e.g. 7 gives 8; on an empty
            // table max returns null and isnull yields 1.
            return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select isnull((select max(cod_direccion)+1 from direccion),1)");
        }


        public string getGPS(string empresa, string direccion)
        {
            // Matches the address text and the company name through the empresa join, then returns
            // the first value as a string; if no row matches, the resulting array is empty and
            // GetValue(0) throws IndexOutOfRangeException.
            return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select gps from direccion d, empresa e where d.cod_empresa=e.cod_empresa and d.direccion = " + Literal(direccion) + " and e.nombre_fantasia=" + Literal(empresa)).ToArray().GetValue(0).ToString();
        }

        public DataTable getDireccion(string cod_direccion)
        {
            // Returns one address with display column names; isnull turns missing optional fields
            // into empty strings. The inner joins with EMPRESA and COMUNA mean an address without
            // a matching company or comuna row returns no rows.
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(), "select " +
                "d.COD_DIRECCION as 'Código Dirección'," +
                "isnull(d.CIUDAD,'') as 'Ciudad'," +
                "isnull(c.COMUNA,'') as 'Comuna'," +
                "d.DIRECCION as 'Dirección'," +
                "isnull(d.TELEFONO1,'') as 'Teléfono1'," +
                "isnull(d.TELEFONO2,'') as 'Teléfono2'," +
                "isnull(d.FAX,'') as 'Fax'," +
                "isnull(d.CONTACTO,'') as 'Contacto'," +
                "isnull(d.EMAIL,'') as 'Email'," +
                "isnull(d.CASILLA,'') as 'Casilla'," +
                "isnull(d.REFERENCIA,'') as 'Referencia'," +
                "isnull(d.HORARIO,'') as 'Horario'," +
                "isnull(d.GPS,'') as 'GPS'," +
                "d.VIGENTE as 'Vigente' " +
                "from " +
                "DIRECCION d, " +
                "EMPRESA e, " +
                "COMUNA c " +
                "where d.COD_EMPRESA=e.COD_EMPRESA and d.COD_COMUNA=c.COD_COMUNA and d.cod_direccion=" + Literal(cod_direccion));

        }
    }
}
