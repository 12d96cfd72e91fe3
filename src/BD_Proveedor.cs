using System;
using System.Linq;
using System.Data.SqlClient;
using System.Collections;
using System.Data;

using Obj_Compras;
using Util;
using static SIC.SICHelper;

namespace SIC
{
    public class BD_Proveedor
    {
        private SqlConnection con = null;

        public BD_Proveedor() { }
        public BD_Proveedor(SqlConnection con) {
            this.con = con;
         }

        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        private static string Texto(object valor)
        {
            return valor == null ? string.Empty : valor.ToString();
        }

        /// <summary>
        /// Returns the codes of suppliers marked vigente, sorted. With a null name it returns all
        /// of them; otherwise it returns only those whose nombre_fantasia matches exactly.
        /// </summary>
        public ArrayList getCodigosProveedor(string nombre) 
        {            
            if (nombre != null)
                nombre = " and nombre_fantasia='" + Escapar(nombre) + "'";
            else
                nombre = "";
 
            //como el constructor vacío no me debe seguir abriendo una conexion cada vez, es que nacio esto
            if (con == null)
                con = S_ConexionBD.getConexion();

            return (new S_ConsultasGenericas().Consultas_1_Dimension(con, "select cod_proveedor from proveedor where vigente=1" + nombre + " order by cod_proveedor"));

        }

        /// <summary>
        /// recupera el nobmre del proveedor. Si no se ingresa el cod de proveedor recupera el de todos los proveedores
        /// </summary>
        /// <HU>HU016.02 – Publicar Orden de Compra a Proveedor</HU>
        /// <param name="cod_proveedor"></param>
        /// <returns></returns>
        public ArrayList getNombreProveedor(string cod_proveedor)
        {
            // With a null code there is no WHERE clause, so the method returns the name of every
            // supplier, inactive ones included.
            if (cod_proveedor != null)
                cod_proveedor = " where cod_proveedor='" + Escapar(cod_proveedor) + "'";
            else
                cod_proveedor = "";

            //como el constructor vacío no me debe seguir abriendo una conexion cada vez, es que nacio esto
            if (con == null)
                con = S_ConexionBD.getConexion();

            return (new S_ConsultasGenericas().Consultas_1_Dimension(con, "select nombre_fantasia from proveedor " + cod_proveedor));
        }

        public ArrayList getRUTProveedor(string cod_proveedor)
        {
            // With a null code there is no WHERE clause, so the method returns every supplier's
            // RUT as "number-dv".
            if (cod_proveedor != null)
                cod_proveedor = " where cod_proveedor='" + Escapar(cod_proveedor) + "'";
            else
                cod_proveedor = "";

            //como el constructor vacío no me debe seguir abriendo una conexion cada vez, es que nacio esto
            if (con == null)
                con = S_ConexionBD.getConexion();

            // If dv is NULL, the concatenation gives NULL for that row.
            return (new S_ConsultasGenericas().Consultas_1_Dimension(con, "select convert(varchar,rut) + '-' + dv from proveedor " + cod_proveedor));
        }

        public DataTable getProveedoresDireccion(string filtroValor, string columna, string filtroAdicional)
        {
            if (con == null)
                con = S_ConexionBD.getConexion();
            // This searches the given column for the value, applies "Vigente" and filtroAdicional
            // as extra filters, and uses the getProveedorDireccion source with results keyed by
            // "Código Proveedor".
            return (new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, "Vigente", filtroAdicional, "", "getProveedorDireccion", "Código Proveedor", false, con));
        }
        /// <summary>
        /// devuelve la información del proveedor buscado según el valor de la columna indicada
        /// </summary>
        /// <HU>HU001.01 – Recepcionar facturas</HU>
        /// <param name="filtroValor"></param>
        /// <param name="columna"></param>
        /// <returns></returns>
        public DataTable getProveedor(string filtroValor, string columna)
        {
            if (con == null)
                con = S_ConexionBD.getConexion();
            // This uses the same generic search over the getProveedores source, with no extra
            // filters.
            return (new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, "", "", "", "getProveedores", "Código Proveedor", false, con));
        }

        /// <summary>
        /// Saves one supplier through the setProveedor procedure inside a transaction and returns
        /// the procedure's last reported value. Every failure surfaces as S_Excepcion.
        /// </summary>
        public string setProveedor(Obj_Proveedor p, OpcionBD opcion) {
            SqlConnection con = null;
            SqlTransaction transaction = null;
            string retorno = string.Empty;
            try
            {
                // A connection passed to the constructor is reused, but it is opened here and
                // closed in finally. It must therefore arrive closed, and it is left closed
                // afterwards.
                if (this.con == null)
                    con = S_ConexionBD.getConexion();
                else
                    con = this.con;
                con.Open();
                transaction = con.BeginTransaction();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.Transaction = transaction;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "setProveedor";
                cmd.Parameters.Add("@cod_proveedor", SqlDbType.Decimal).Value = p.Cod_Proveedor;
                cmd.Parameters.Add("@razon_social", SqlDbType.VarChar).Value = p.Razon_Social;
                cmd.Parameters.Add("@nombre_fantasia", SqlDbType.VarChar).Value = p.Nombre_Fantasia;
                cmd.Parameters.Add("@direccion", SqlDbType.VarChar).Value = p.Direccion;
                cmd.Parameters.Add("@ciudad", SqlDbType.VarChar).Value = p.Ciudad;
                cmd.Parameters.Add("@comuna", SqlDbType.VarChar).Value = p.Comuna;
                cmd.Parameters.Add("@rut", SqlDbType.Int).Value = p.RUT;
                cmd.Parameters.Add("@dv", SqlDbType.VarChar).Value = p.DV;
                cmd.Parameters.Add("@contacto", SqlDbType.VarChar).Value = p.Contacto;
                cmd.Parameters.Add("@email", SqlDbType.VarChar).Value = p.Email;
                cmd.Parameters.Add("@telefono1", SqlDbType.VarChar).Value = p.Telefono1;
                cmd.Parameters.Add("@telefono2", SqlDbType.VarChar).Value = p.Telefono2;
                cmd.Parameters.Add("@fax", SqlDbType.VarChar).Value = p.Fax;
                cmd.Parameters.Add("@NOMBRE_DEPOSITO", SqlDbType.VarChar).Value = p.NombreDeposito;
                cmd.Parameters.Add("@RUT_DEPOSITO", SqlDbType.VarChar).Value = p.RutDeposito;
                cmd.Parameters.Add("@cuenta_bancaria", SqlDbType.VarChar).Value = p.Cuenta_Bancaria;
                cmd.Parameters.Add("@banco", SqlDbType.VarChar).Value = p.Banco;
                cmd.Parameters.Add("@EMAIL_FACTURACION", SqlDbType.VarChar).Value = p.EmailFacturacion;
                cmd.Parameters.Add("@DIAS_CREDITO", SqlDbType.SmallInt).Value = p.DiasCredito;
                cmd.Parameters.Add("@MONTO_CREDITO", SqlDbType.Int).Value = p.MontoCredito;
                cmd.Parameters.Add("@productosServicios", SqlDbType.VarChar).Value = p.ProductosServicios;
                cmd.Parameters.Add("@vigente", SqlDbType.Bit).Value = p.Vigente;
                // The enum is passed as the parameter value; the procedure receives whatever that
                // value converts to.
                cmd.Parameters.Add("@opcion", SqlDbType.VarChar).Value = opcion;




                // The procedure's result rows are read until the end and the first column of the
                // last row is kept. The reader must be closed before Commit, because the
                // connection cannot commit while a reader is open on it.
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                    retorno = dr[0].ToString();
                dr.Close();
                // Any exception skips Commit; closing the connection in finally then discards the
                // open transaction.
                transaction.Commit();

            }
            catch (SqlException se)
            {
                System.Console.WriteLine(se.Message);
                //Se controla que no se puedan ingresar proveedores duplicados por medio de la consola de ingreso de proveedores
                if (se.Number == 2627)
                {
                    throw new S_Excepcion("E", "El proveedor ya existe!");
                }
                else
                {
                    // 50000 is the default number of a RAISERROR from the procedure, so its own
                    // message is passed to the user unchanged.
                    if (se.Number == 50000)
                        throw new S_Excepcion("E", se.Message);

                    throw new S_Excepcion("E", "Error al guardar al proveedor");
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                throw new S_Excepcion("E", "Error al guardar al proveedor");
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            return retorno;
        }
        public string getRazonSocial(string rut)
        {
            // Quotes are doubled because the value is concatenated into the SQL text; Escapar
            // keeps null as null, and a null rut then concatenates as an empty string.
            rut = Escapar(rut);

            //como el constructor vacío no me debe seguir abriendo una conexion cada vez, es que nacio esto
            if (con == null)
                con = S_ConexionBD.getConexion();

            // Legal-name lookup in fixed priority: the most recent FACTURA matching the RUT
            // (taking the invoice's own name, or else the PROVEEDOR name), then BOLETA_HONORARIOS,
            // then NOTA_CREDITO_DEBITO, then the most recent OTROS_DOCUMENTOS. Each ISNULL
            // moves to the next source only when the earlier one yields NULL. The rut is compared
            // as "number-dv" text, e.g. 12345678 and "9" give "12345678-9", so callers must pass
            // that exact form with no dots. If nothing matches, the last source yields '' and the
            // method returns an empty string.
            return (new S_ConsultasGenericas().Consultas_1_Dimension(con, " select ISNULL((select top 1 ISNULL(f.RAZON_SOCIAL_PROVEEDOR,p.RAZON_SOCIAL) from FACTURA f" +
                                                                                                        " left outer join PROVEEDOR p on f.COD_PROVEEDOR=p.COD_PROVEEDOR" +
                                                                                                        " where (convert(varchar,f.RUT_PROVEEDOR) + '-' + f.DV_PROVEEDOR='" + rut + "' or (CONVERT(varchar,p.RUT)+'-'+p.DV)='" + rut + "')" +
                                                                                                        " order by f.FECHA_RECEPCION desc), " +
                                                                    "ISNULL((select top 1 b.RAZON_SOCIAL_PROVEEDOR from BOLETA_HONORARIOS b" +
                                                                                            "  where (CONVERT(varchar,b.RUT_PROVEEDOR)+'-'+b.DV_PROVEEDOR)='" + rut + "'" +
                                                                                            " order by b.FECHA_RECEPCION), " +
                                                                    "ISNULL((select top 1 n.RAZON_SOCIAL_PROVEEDOR from NOTA_CREDITO_DEBITO n" +
                                                                                                     "  where (CONVERT(varchar,n.RUT_PROVEEDOR)+'-'+n.DV_PROVEEDOR)='" + rut + "'" +
                                                                                                     " order by n.FECHA_RECEPCION), " +
                                                                                                          "(select top 1 ISNULL(o.RAZON_SOCIAL_PROVEEDOR,'') from OTROS_DOCUMENTOS o" +
                                                                                                          "  where (CONVERT(varchar,o.RUT_PROVEEDOR)+'-'+o.DV_PROVEEDOR)='" + rut + "'" +
                                                                                                          " order by o.FECHA_RECEPCION desc))))")).ToArray().GetValue(0).ToString();
        }
        
        /// <summary>
        /// Recupera las direcciones alternativas de un proveedor, HU019.01 del sprint 18
        /// </summary>
        /// <HU>HU019.01 – Monitorear envío de OC en formatos digitales</HU>
        /// <param name="cod_proveedor">Código del proveedor para el cual se buscan las direcciones alternativas</param>
        /// <returns>DataTable con las direcciones alternativas del proveedor</returns>
        public DataTable getDireccionesAlternativas(string cod_proveedor) 
        {
            if (con == null) 
            {
                con = S_ConexionBD.getConexion();
            }           
            // The single quotes around cod_proveedor in the SQL text compare it as a string.
            return (new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(con, "select cod_direccion as 'Código Dirección', cod_proveedor as 'Código Proveedor', DIRECCION as 'Dirección', codigo_postal as 'Código postal', casilla as 'Casilla', COMUNA as 'Comuna', ciudad as 'Ciudad', telefono1 as 'Teléfono 1', telefono2 as 'Teléfono 2', fax as Fax, contacto as Contacto, email as Email, vigente as Vigente from direccion_alternativa where cod_proveedor='" + Escapar(cod_proveedor) + "'"));
        }

        /// <summary>
        /// Saves an alternative address through dbo.setDireccionAlternativa without a transaction.
        /// Every failure, including one from Open, is replaced with a single generic
        /// S_ComprasExcepcion.
        /// </summary>
        public string setDireccionAlternativa(Obj_Proveedor p, Obj_Direccion d, String opcion) {
            SqlConnection con = null;
            string retorno = "";
            try
            {
                if (this.con == null)
                    con = S_ConexionBD.getConexion();
                else
                    con = this.con;
                // The same rule as in setProveedor applies: a shared connection must arrive
                // closed, and finally closes it.
                con.Open();
                SqlCommand cmd = new SqlCommand("exec dbo.setDireccionAlternativa @cod_direccion, @cod_proveedor, @direccion, @codigo_postal, @casilla, @comuna, @ciudad, @telefono1, @telefono2, @fax, @contacto, @email, @vigente, @opcion", con);
                // Texto turns nulls into empty strings, so the procedure never receives DBNull for
                // these parameters, and every value is sent as text.
                cmd.Parameters.AddWithValue("@cod_direccion", Texto(d.Cod_Direccion));
                cmd.Parameters.AddWithValue("@cod_proveedor", Texto(p.Cod_Proveedor));
                cmd.Parameters.AddWithValue("@direccion", Texto(d.Direccion));
                cmd.Parameters.AddWithValue("@codigo_postal", Texto(d.Codigo_Postal));
                cmd.Parameters.AddWithValue("@casilla", Texto(d.Casilla));
                cmd.Parameters.AddWithValue("@comuna", Texto(d.Comuna));
                cmd.Parameters.AddWithValue("@ciudad", Texto(d.Ciudad));
                cmd.Parameters.AddWithValue("@telefono1", Texto(d.Telefono1));
                cmd.Parameters.AddWithValue("@telefono2", Texto(d.Telefono2));
                cmd.Parameters.AddWithValue("@fax", Texto(d.Fax));
                cmd.Parameters.AddWithValue("@contacto", Texto(d.Contacto));
                cmd.Parameters.AddWithValue("@email", Texto(d.Email));
                cmd.Parameters.AddWithValue("@vigente", Texto(d.Vigente));
                cmd.Parameters.AddWithValue("@opcion", Texto(opcion));
                SqlDataReader dr = cmd.ExecuteReader();

                // Only the first column of the last row returned is kept.
                while (dr.Read())
                retorno = dr[0].ToString();
            }
            catch 
            {
                throw new S_ComprasExcepcion("E", "Error al guardar la dirección adicional.");
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            return retorno;
        }

        public DataTable getCuentaBancaria(string rut)
        {
            if (con == null)
            {
                con = S_ConexionBD.getConexion();
            }
            // The rut is compared without the check digit, so this expects only the number part.
            // ISNULL turns missing bank data into empty strings, while the deposit name and RUT
            // may still be NULL.
            return (new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(con, "select NOMBRE_DEPOSITO AS [Nombre Deposito], RUT_DEPOSITO AS [Rut Deposito], isnull(CUENTA_BANCARIA,'') as 'Cuenta Bancaria',  isnull(BANCO,'') as Banco from PROVEEDOR where RUT = '" + Escapar(rut) + "'"));
        }

        /// <summary>
        /// Permite obtener el email de facturación DTE desde los contribuyentes electrónicos
        /// </summary>
        /// <param name="rutCompleto">rut en formato xxxxxxxx-x</param>
        /// <returns>DataTable con el resultado obtenido</returns>
        /// <HU>HU119.01CO – Automatizar actualización de Email de facturación</HU>
        internal DataTable getEmailFacturacionDTE(string rutCompleto)
        {
            if (con == null)
            {
                con = S_ConexionBD.getConexion();
            }         
            // The query runs as the database user usr_consulta against the shared DatosComunes
            // database. rutCompleto must include the check digit.
            return new S_ConsultasGenericas().BuscarCualquierColumna("Rut", rutCompleto, null, string.Empty, string.Empty, "DatosComunes.dbo.getContribuyentesElectronicos", "Rut", true, "execute as user='usr_consulta'", con);
        }
    }
}
