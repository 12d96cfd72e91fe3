using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using System.Data;
using Util;

namespace SIC
{
    /// <summary>
    /// Clase con metodos que son invocados desde el programa
    /// </summary>
    public class BD_Util
    {
        private SqlConnection con = null;

        #region Creadores
        /// <summary>
        /// Constructor vacio
        /// </summary>
        public BD_Util()
        {
        }

        /// <summary>
        /// Se construye con una conexion especifica (se usa para las transacciones, ya que la conexion de una Transaccion se debe hacer en un hilo especial
        /// puesto que la conexion es guardada en el ThreadLocalStorage del hilo)
        /// </summary>
        /// <param name="con">Conexion a utilizar en la clase</param>
        public BD_Util(SqlConnection con)
        {
            this.con = con;
        }
        #endregion

        /// <summary>
        /// Escapa las comillas simples de un valor que se incluye en un literal SQL
        /// </summary>
        private static string escaparValor(string valor)
        {
            // A null value is returned as null. Otherwise each single quote is doubled, e.g.
            // O'Higgins becomes O''Higgins.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Escapa los corchetes de cierre de un nombre de columna que se incluye entre corchetes
        /// </summary>
        private static string escaparColumna(string columna)
        {
            return columna == null ? null : columna.Replace("]", "]]");
        }

        /// <summary>
        /// Metodo que traer certificado digital asociado a una empresa
        /// </summary>
        /// <param name="rutEmpresa">Rut de la Empresa: sin puntos, sin digito verificador, separado por guion</param>
        /// <returns>Certificado Digital de la empresa</returns>
        internal X509Certificate2 getCertificadoDigital(string rutEmpresa)
        {
            System.Data.DataTable dt = SICHelper.getEmpresasCertificados();
            int indice = -1;
            foreach (System.Data.DataRow row in dt.Rows)
            {
                // Rows are compared by the text of "Rut Empresa", so rutEmpresa must use the same
                // format. The first matching row wins.
                if (row["Rut Empresa"].ToString() == rutEmpresa)
                {
                    indice = dt.Rows.IndexOf(row);
                    break;
                }
            }
            // A company with no matching row throws here instead of returning null.
            if (indice==-1)
                throw new Exception("No hay certificados digitales asociados a la empresa seleccionada");
            // The password is stored encrypted and is decrypted only to open the certificate
            // bytes. MachineKeySet puts the private key in the machine store rather than the user
            // profile; without PersistKeySet its key file is removed when this object is released.
            return new X509Certificate2((byte[])dt.Rows[indice]["Certificado"],
                            new S_Cifrado().Desencriptar(dt.Rows[indice]["Contraseña Certificado"].ToString()),
                            X509KeyStorageFlags.MachineKeySet);
        }

        #region Metodos Consultas

        /// <summary>
        /// Metodo que trae el nombre de las columnas de una tabla en particular
        /// </summary>
        /// <param name="nombreTabla">Nombre de la tabla a la que se le desea obtener el listado de columnas</param>
        /// <returns>Listado de nombres de las columnas de la tabla, ordenados por su orden de creacion</returns>
        public ArrayList getNombreColumnas(String nombreTabla)
        {
            // Only table_name is compared, so tables with the same name in different schemas add
            // their columns to one list.
            return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion()," SELECT column_name FROM information_schema.columns WHERE table_name = '" + escaparValor(nombreTabla) + "'");
        }

        /// <summary>
        /// Metodo que trae listado de codigos de regiones de Chile
        /// </summary>
        /// <returns>Listado de codigos</returns>
        public ArrayList getCodigosRegiones()
        {
            return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select cod_region from region order by cod_region");
        }

        /// <summary>
        /// Metodo que trae listado de nombres de comunas, por region
        /// </summary>
        /// <param name="cod_region">Codigo por el cual se filtran las comunas</param>
        /// <returns>Listado de nombres de comunas segun region especificada</returns>
        public ArrayList getNombreComunas(string cod_region)
        {
            // An empty code returns the comunas of every region. A null code throws on Equals.
            if (cod_region.Equals(""))
                return (new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select comuna from comuna order by comuna"));
            else return (new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(), "select comuna from comuna where cod_region='" + escaparValor(cod_region) + "' order by comuna"));
        }

        /// <summary>
        /// Metodo que traer el nombre del filtro, a partir del nombre entregado en el formulario y el que es lo que se usa para
        /// crear las consultas dinamicas en bases de datos de prueba
        /// </summary>
        /// <param name="nombre">Nombre del label del filtro </param>
        /// <returns>Nombre del filtro a usar en consultas de bases de datos de prueba</returns>
        public String getNombreFiltro(String nombre)
        {
            // The labels must match those in getListaNombresFiltros exactly. Any other label
            // returns "".
            if (nombre.Equals("Código de Región"))
                return "r.cod_region";
            else if (nombre.Equals("Región"))
                return "r.region";
            else if (nombre.Equals("Código de Comuna"))
                return "c.cod_comuna";
            else if (nombre.Equals("Comuna"))
                return "c.comuna";
            else return "";
        }

        /// <summary>
        /// Metodo que trae el listado de nombres del campo de filtro
        /// </summary>
        /// <returns>Listado con los nombres posibles para introducir en filtros de busqueda</returns>
        public ArrayList getListaNombresFiltros()
        {
            // These labels are the ones getNombreFiltro translates, and they must be kept in step
            // with it.
            ArrayList list = new ArrayList();
            list.Add("Código de Región");
            list.Add("Región");
            list.Add("Código de Comuna");
            list.Add("Comuna");
            return list;
        }

        #endregion

        #region Metodos de Busqueda

        /// <summary>
        /// Metodo que trae las ciudades registradas segun los filtros introducidos
        /// </summary>
        /// <param name="filtro1">Nombre del campo de filtro 1</param>
        /// <param name="filtro_valor1">Valor del campo de filtro 1</param>
        /// <param name="filtro2">Nombre del campo de filtro 2</param>
        /// <param name="filtro_valor2">Valor del campo de filtro 2</param>
        /// <param name="filtro3">Nombre del campo de filtro 3</param>
        /// <param name="filtro_valor3">Valor del campo de filtro 3</param>
        /// <returns>Resultado de la busqueda de ciudades</returns>
        public System.Data.DataTable buscarTerritorio(String filtro1, String filtro_valor1, String filtro2, String filtro_valor2, String filtro3, String filtro_valor3)
        {
            // The labels contain no quotes, so escaping them leaves them unchanged for the
            // comparison in getNombreFiltro. All six arguments must be non-null.
            filtro1 = filtro1.Replace("'", "''");
            filtro2 = filtro2.Replace("'", "''");
            filtro3 = filtro3.Replace("'", "''");
            filtro_valor1 = filtro_valor1.Replace("'", "''");
            filtro_valor2 = filtro_valor2.Replace("'", "''");
            filtro_valor3 = filtro_valor3.Replace("'", "''");
            // The join condition is always present, so each filter is added with " and ".
            String query = " select r.cod_region as 'Código Región', r.region as 'Región', c.cod_comuna as 'Código Comuna', c.comuna as 'Comuna' from region r, comuna c where r.cod_region=c.cod_region ";
            // An empty value drops its filter completely, whatever label was chosen.
            if (!filtro_valor1.Equals(""))
                filtro1 = " and " + getNombreFiltro(filtro1) + " like '%" + filtro_valor1 + "%' ";
            else filtro1 = "";
            if (!filtro_valor2.Equals(""))
                filtro2 = " and " + getNombreFiltro(filtro2) + " like '%" + filtro_valor2 + "%' ";
            else filtro2 = "";
            if (!filtro_valor3.Equals(""))
                filtro3 = " and " + getNombreFiltro(filtro3) + " like '%" + filtro_valor3 + "%' ";
            else filtro3 = "";
            // Results are ordered by region code and then by comuna name.
            query += filtro1 + filtro2 + filtro3 + " order by r.cod_region,c.comuna";
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(), query);
        }


        /// <summary>
        /// Metodo que trae todas las entradas de la tabla de registro
        /// </summary>
        /// <param name="filtro1">Nombre del campo de filtro 1</param>
        /// <param name="filtro_valor1">Valor del campo de filtro 1</param>
        /// <param name="filtro2">Nombre del campo de filtro 2</param>
        /// <param name="filtro_valor2">Valor del campo de filtro 2</param>
        /// <param name="filtro3">Nombre del campo de filtro 3</param>
        /// <param name="filtro_valor3">Valor del campo de filtro 3</param>
        /// <param name="rango_fecha">Nombre del campo del rango de fecha a filtrar</param>
        /// <param name="fecha_desde">Fecha inicial de rango de fechas</param>
        /// <param name="fecha_hasta">Fecha final de de rango de fechas</param>
        /// <param name="primeros_200">Indica si se deben mostrar sólo los primeros 200 registros o no</param>
        /// <returns>Listado de registros de la tabla de registros de la BD</returns>
        public System.Data.DataTable getRegistro(String filtro1, String filtro_valor1, String filtro2, String filtro_valor2, String filtro3, String filtro_valor3, String rango_fecha, String fecha_desde, String fecha_hasta, bool primeros_200)
        {
            String filtro = "";
            if (!filtro_valor1.Equals(""))
                filtro += " and [" + escaparColumna(filtro1) + "] like '%" + escaparValor(filtro_valor1) + "%' ";
            if (!filtro_valor2.Equals(""))
                filtro += " and [" + escaparColumna(filtro2) + "] like '%" + escaparValor(filtro_valor2) + "%' ";
            if (!filtro_valor3.Equals(""))
                filtro += " and [" + escaparColumna(filtro3) + "] like '%" + escaparValor(filtro_valor3) + "%' ";
            if (!rango_fecha.Equals(""))
                filtro += " and [" + escaparColumna(rango_fecha) + "] between '" + escaparValor(fecha_desde) + "' and '" + escaparValor(fecha_hasta) + " 23:59:59'";
            String primeros = "";
            // With the descending order on [Fecha Registro], top 200 keeps the 200 newest entries,
            // not an arbitrary 200.
            if (primeros_200)
                primeros = " top 200 ";
            // The always-true condition [Nombre Usuario]=[Nombre Usuario] gives the query a WHERE,
            // so every filter above can start with " and ". Rows whose [Nombre Usuario] is null
            // compare as unknown and are left out.
            string query = "select " + primeros + " [Nombre Usuario], [Nombre Completo], [Fecha Registro], [Sección Afectada], [Acción Realizada], [Valor Original], [Valor Nuevo] from dbo.getRegistro where [Nombre Usuario]=[Nombre Usuario]" + filtro + " order by [Fecha Registro] desc";
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(), query);
        }

        /// <summary>
        /// Metodo que trae las entradas en la tabla de registros segun el valor de filtro entregado
        /// </summary>
        /// <param name="filtro_valor">Valor del campo de filtro</param>
        /// <returns>Listado de registros de la tabla de registros de la BD</returns>
        public System.Data.DataTable getRegistro(String filtro_valor)
        {
            // An empty value leaves filtro_valor as "", so the query has no where and returns
            // every entry.
            if (!filtro_valor.Equals(""))
            {
                // The value is escaped once here because it is then placed inside seven separate
                // like literals.
                filtro_valor = escaparValor(filtro_valor);
                // Style 105 turns the date into dd-mm-yyyy text, so a value typed in that form, or
                // any part of it, matches [Fecha Registro].
                filtro_valor = " where ( [Nombre Usuario] like '%" + filtro_valor + "%' or [Nombre Completo] like '%" + filtro_valor + "%' or convert(varchar,[Fecha Registro],105) like '%" + filtro_valor + "%' or [Sección Afectada] like '%" + filtro_valor + "%' or [Acción Realizada] like '%" + filtro_valor + "%' or [Valor Original] like '%" + filtro_valor + "%' or [Valor Nuevo] like '%" + filtro_valor + "%' )";
            }
            string query = "select  [Nombre Usuario], [Nombre Completo], [Fecha Registro], [Sección Afectada], [Acción Realizada], [Valor Original], [Valor Nuevo] from dbo.getRegistro " + filtro_valor + " order by [Fecha Registro] desc";
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(), query);
        }

        #endregion

        /// <summary>
        /// Metodo que abre y cierra una conexion para mantener viva la que este pasada como parametro
        /// </summary>
        /// <param name="con">Conexion por la que se manda el select para mantenerla viva.</param>
        public void despertarConexion(SqlConnection con)
        {
            SqlTransaction st = null;
            try
            {
                con.Open();

                // The "select 1" runs inside a transaction that is committed right away. It only
                // exercises the connection and changes no data.
                st = con.BeginTransaction();
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                command.Transaction = st;
                command.CommandType = CommandType.Text;
                command.CommandText = "select 1 ";
                command.ExecuteNonQuery();
                st.Commit();
            }
            catch (SqlException e)
            {
                System.Console.WriteLine(e.Message);
                // Both handlers wrap the error with the same message and keep the original as the
                // inner exception.
                throw new Exception("Error intentar la conexión automática para descargar DTE", e);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                throw new Exception("Error intentar la conexión automática para descargar DTE", e);
            }
            finally
            {
                // The connection is closed even when Open or the command fails, so it is never
                // left open. If it is pooled, it goes back to the pool.
                if (con != null)
                    con.Close();
            }
        }

        /// <summary>
        /// Obtiene la ruta del archivo de ayuda
        /// </summary>
        /// <returns>Ruta del Archivo de Ayuda</returns>
        internal string getRutaAyuda()
        {
            // StartupPath is the folder of the executable, so the help file must sit next to it.
            return System.Windows.Forms.Application.StartupPath + "\\AyudaSIC.chm";
        }
    }
}
