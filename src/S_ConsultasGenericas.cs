using System;
using System.Linq;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

//Este modulo se encarga de realizar las consultas generales en la base de datos
namespace SIC
{
    /// <summary>
    /// Every method shows its own MessageBox on failure instead of throwing, so callers only see
    /// the returned value.
    /// </summary>
    public class S_ConsultasGenericas {

        //Método que devuelve un ArrayList con una dimension para el llenado de ciertas cajas de texto
        public ArrayList Consultas_1_Dimension(SqlConnection con, String consulta)
        {
            //Arreglo por 1 dimensión
            ArrayList consultaSQL = new ArrayList();  

            try
            {
                con.Open();          //Abrimos la conexión a la BD
                SqlCommand cm = new SqlCommand(consulta,con);    //Le pasamos los datos

                //Leemos el resultado y lo almacenamos en el arreglo
                SqlDataReader r;
                r = cm.ExecuteReader();
                while (r.Read())
                {
                    // Only the first column is kept. A NULL value becomes an empty string, because
                    // DBNull.ToString() returns "".
                    consultaSQL.Add(r[0].ToString());
                }
                con.Close();            //Cerramos la conexión a la base de datos
            }
            catch (SqlException sql)
            {
                // Number 208 is SQL Server's "invalid object name", so a missing table is reported
                // as the wrong database being chosen rather than as a generic error.
                if (sql.Number == 208)
                {
                    MessageBox.Show("Error con la base de datos\n¿Seguro que la base de datos que eligío es la correcta?", "Base de datos Incorrecta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (sql.Number != 10054) {
                    MessageBox.Show("Error Número:" + sql.Number.ToString() + "\n" + sql.Message, "Error de BD", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener la información de la base de datos", "Error de BD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
            // On any error this is never null. It may be empty or hold the rows read up to the
            // failure.
            return consultaSQL;            //Devolvemos el array
        }

        //Método que devuelve un Array por 2 dimensiones
        public string[,] Consultas_2_Dimensiones_Array(SqlConnection con, string consulta) {

            //Se inicializa este segmento.
            string[,] arrayBD = null;

            try {
                // The adapter opens and closes the connection itself during Fill, so no explicit
                // Open or Close is needed here.
                SqlDataAdapter SQLadaptador = new SqlDataAdapter(consulta, con);
                DataTable dt = new DataTable();
                SQLadaptador.Fill(dt);
                // The array has the exact shape of the result. For example, 3 rows by 2 columns
                // gives [3,2], and an empty result gives [0,n].
                arrayBD = new string[dt.Rows.Count, dt.Columns.Count];
                int columnas, filas = 0;

                foreach (DataRow dr in dt.Rows) {
                    columnas = 0;
                    foreach (DataColumn col in dt.Columns) {
                        // Cells are filled by column index in table order, and NULL cells become
                        // "".
                        arrayBD[filas, columnas] = dr[columnas].ToString();
                        columnas++;
                    }
                    filas++;
                }

            }
            catch (SqlException sql)
            {
                if (sql.Number != 10054) {
                    MessageBox.Show("Error al obtener la información,\nNumero de error:" + sql.Number.ToString() + "\n" + sql.Message, "Error:" + sql.Number.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener la información de la base de datos", "Error de BD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This stays null if the query failed, so callers must check for null before reading
            // dimensions.
            return arrayBD;
        }

        //Método que devuelve un DataSet con el resultado de la consulta
        public DataSet Consultas_2_Dimensiones_DS(SqlConnection con, string consulta)
        {
            //Se inicializa este segmento.
            DataSet DS = new DataSet();

            try
            {
                SqlDataAdapter SQLadaptador = new SqlDataAdapter(consulta, con);
                SQLadaptador.Fill(DS);
            }
            catch (SqlException sql)
            {
                if(sql.Number != 10054)
                {
                    MessageBox.Show("Error al obtener la información,\nNumero de error:" + sql.Number.ToString() + "\n" + sql.Message, "Error:" + sql.Number.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                MessageBox.Show("Error al obtener la informacion de la base de datos", "Error de BD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // On failure this is an empty DataSet, or one holding a partially filled table, never
            // null.
            return DS;
        }

        //Método que devuelve un DataTable con el resultado de la consulta
        public DataTable Consultas_2_Dimensiones_DT(SqlConnection con, string consulta)
        {
            return GetTabla(new SqlCommand(consulta, con));
        }

        //Método que devuelve un DataTable con el resultado de un comando ya armado, con sus parámetros
        public DataTable GetTabla(SqlCommand cmd)
        {
            DataTable dt = new DataTable();
            try
            {
                new SqlDataAdapter(cmd).Fill(dt);
            }
            catch (SqlException sql)
            {
                if (sql.Number == 208)
                {
                    MessageBox.Show("Error con la base de datos\n¿Seguro que la base de datos que eligío es la correcta?", "Base de datos Incorrecta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (sql.Number != 10054)
                {
                    MessageBox.Show("Error Número:" + sql.Number.ToString() + "\n" + sql.Message, "Error de BD", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener la información de la base de datos", "Error de BD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return dt;
        }

        /// <summary>
        /// Busca en una vista. columna "Cualquiera" busca el valor dentro de todas las columnas,
        /// "Avanzado" agrega el valor tal cual como filtro SQL, y otro nombre compara esa columna
        /// con el valor. columnaVigente ("Vigente") deja solo las filas vigentes; filtroAdicional
        /// (que empieza con " and ") se agrega tal cual; top200 trae solo las primeras 200 filas.
        /// </summary>
        public DataTable BuscarCualquierColumna(string columna, string filtroValor, string columnaVigente, string filtroAdicional, string orderBy, string vista, string columnaCodigo, bool top200, SqlConnection con)
        {
            return BuscarCualquierColumna(columna, filtroValor, columnaVigente, filtroAdicional, orderBy, vista, columnaCodigo, top200, "", con);
        }

        //Igual que la anterior, con una instrucción (p.ej. execute as user) antes de la consulta
        public DataTable BuscarCualquierColumna(string columna, string filtroValor, string columnaVigente, string filtroAdicional, string orderBy, string vista, string columnaCodigo, bool top200, string prefijo, SqlConnection con)
        {
            SqlCommand cmd = new SqlCommand("", con);
            string filtro = "";
            if (columna.Equals("Cualquiera"))
            {
                // The view's own columns are read first, so every one of them is searched.
                DataTable columnas = GetTabla(new SqlCommand(prefijo + " select top 0 * from " + vista, con));
                foreach (DataColumn c in columnas.Columns)
                    filtro += (filtro == "" ? "" : " or ") + "[" + c.ColumnName.Replace("]", "]]") + "] like @filtroValor";
                filtro = filtro == "" ? "" : " and (" + filtro + ")";
                cmd.Parameters.AddWithValue("@filtroValor", "%" + filtroValor + "%");
            }
            else if (columna.Equals("Avanzado"))
                filtro = " " + filtroValor;
            else
            {
                filtro = " and [" + columna.Replace("]", "]]") + "] like @filtroValor";
                cmd.Parameters.AddWithValue("@filtroValor", (object)filtroValor ?? DBNull.Value);
            }
            if (!string.IsNullOrEmpty(columnaVigente))
                filtro += " and [" + columnaVigente.Replace("]", "]]") + "]=1";
            string clave = columnaCodigo.StartsWith("[") ? columnaCodigo : "[" + columnaCodigo.Replace("]", "]]") + "]";
            string orden = string.IsNullOrEmpty(orderBy) ? "" : orderBy.Trim().StartsWith("order by", StringComparison.OrdinalIgnoreCase) ? " " + orderBy : " order by " + orderBy;
            cmd.CommandText = prefijo + " select " + (top200 ? " top 200 " : "") + " * from " + vista +
                " where " + clave + "=" + clave + filtro + filtroAdicional + orden;
            return GetTabla(cmd);
        }
    }
}
