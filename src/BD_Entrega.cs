/*
 * Persists and queries warehouse deliveries ("entregas") in SQL Server. setEntrega writes a header
 * through a stored procedure inside a transaction and reads back the key that procedure returns.
 * It then writes one detail row per row of the delivery's DataTable, reusing the same command and
 * transaction, with a much larger parameter set when traceability is included. The query methods
 * build filter text or parameterized commands and pass them, with a fresh connection from
 * S_ConexionBD, to S_ConsultasGenericas helpers. anularEntrega, aprobarEntrega and
 * desbloquearEntrega each open their own connection, run one statement, close it in finally and
 * turn SQL errors into messages for the caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Has no fields, and every method gets its own connection from S_ConexionBD, so an instance
    /// carries no state from one call to the next.
    /// </summary>
    public class BD_Entrega
    {
        /// <summary>
        ///  Guarda el encabezado y detalle de la entrega   
        /// </summary>
        /// <param name="oe">Entrega</param>
        /// <param name="opcion">Opcion de la BD</param>
        /// <returns>Código Entrega generado por SQLServer</returns>
        public string setEntrega(Obj_Bodega b, Obj_Entrega oe, Obj_Empresa em, Obj_Direccion d, Obj_Proveedor pv, SICHelper.OpcionBD opcion, bool incl_trazabilidad)
        {
            // These are declared outside the try so that finally can close the connection and the
            // return after finally can read the generated key.
            SqlConnection con = null;
            SqlTransaction trans = null;
            Object cod_entrega = null;

            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();
                // One transaction covers the header and every detail row, so either all of them
                // are committed or none are.
                trans = con.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "setEntrega";
                cmd.Parameters.Add("@cod_entrega", SqlDbType.Decimal).Value = oe.Cod_Entrega;
                cmd.Parameters.Add("@cod_orden", SqlDbType.Decimal).Value = oe.CodOrden;
                cmd.Parameters.Add("@numero_guia", SqlDbType.Int).Value = oe.NumeroGuia;
                cmd.Parameters.Add("@numero_factura", SqlDbType.Int).Value = oe.NumeroFactura;
                cmd.Parameters.Add("@bodega", SqlDbType.VarChar).Value = b.Descripcion;
                cmd.Parameters.Add("@TIPO_DOCUMENTO", SqlDbType.SmallInt).Value = oe.TipoFactura;
                cmd.Parameters.Add("@anulada", SqlDbType.Bit).Value = oe.Anulada;
                cmd.Parameters.Add("@observacion", SqlDbType.VarChar).Value = oe.Observacion;
                cmd.Parameters.Add("@motivo", SqlDbType.VarChar).Value = oe.Motivo;
                cmd.Parameters.Add("@empresa", SqlDbType.VarChar).Value = em.Nombre_Fantasia;
                cmd.Parameters.Add("@direccion", SqlDbType.VarChar).Value = d.Direccion;
                cmd.Parameters.Add("@cod_proveedor", SqlDbType.SmallInt).Value = pv.Cod_Proveedor;
                cmd.Parameters.Add("@rut_proveedor", SqlDbType.Int).Value = pv.RUT;
                cmd.Parameters.Add("@dv_proveedor", SqlDbType.VarChar).Value = pv.DV;
                cmd.Parameters.Add("@opcion", SqlDbType.VarChar).Value = opcion;
                // The loop keeps only the first column of the last row returned. If the procedure
                // returns no rows, cod_entrega stays null.
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                    cod_entrega = dr[0].ToString();
                // The reader must be closed before this connection can run the detail procedure on
                // the same command.
                dr.Close();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "setDetalleEntrega";
                // The header parameters are removed so the detail procedure receives only its own
                // parameter set.
                cmd.Parameters.Clear();
                // Both branches declare the parameters once with types only. Each detail row then
                // overwrites the values and re-executes the same command.
                if (incl_trazabilidad)
                {
                    cmd.Parameters.Add("@cod_entrega", SqlDbType.Decimal);
                    cmd.Parameters.Add("@cod_producto", SqlDbType.Decimal);
                    cmd.Parameters.Add("@cantidad", SqlDbType.Decimal);
                    cmd.Parameters.Add("@marca", SqlDbType.VarChar);
                    cmd.Parameters.Add("@INCL_TRAZABILIDAD", SqlDbType.Bit);
                    cmd.Parameters.Add("@COD_ROTULACION", SqlDbType.Decimal);
                    cmd.Parameters.Add("@FECHA_RECEPCION", SqlDbType.DateTime);
                    cmd.Parameters.Add("@FECHA_VENCIMIENTO", SqlDbType.DateTime);
                    cmd.Parameters.Add("@NUMERO_LOTE", SqlDbType.VarChar);
                    cmd.Parameters.Add("@NUMERO_GUIA", SqlDbType.Decimal);
                    cmd.Parameters.Add("@NUMERO_FACTURA", SqlDbType.Decimal);
                    cmd.Parameters.Add("@PROVEEDOR", SqlDbType.VarChar);
                    cmd.Parameters.Add("@RUT_PROVEEDOR", SqlDbType.Int);
                    cmd.Parameters.Add("@DV_PROVEEDOR", SqlDbType.VarChar);
                    cmd.Parameters.Add("@PESO_NETO", SqlDbType.Decimal);
                    cmd.Parameters.Add("@ROTULO", SqlDbType.Bit);
                    cmd.Parameters.Add("@ENVASE", SqlDbType.Bit);
                    cmd.Parameters.Add("@ESPECIFICACIONES_TECNICAS", SqlDbType.Bit);
                    cmd.Parameters.Add("@CONDICIONES_TRANSPORTE", SqlDbType.Bit);
                    cmd.Parameters.Add("@PH", SqlDbType.Decimal);
                    cmd.Parameters.Add("@TEMPERATURA_PRODUCTO", SqlDbType.Decimal);
                    cmd.Parameters.Add("@TEMPERATURA_VEHICULO", SqlDbType.Decimal);
                    cmd.Parameters.Add("@NOMBRE_CHOFER", SqlDbType.VarChar);
                    cmd.Parameters.Add("@PATENTE", SqlDbType.VarChar);
                    cmd.Parameters.Add("@OBSERVACION", SqlDbType.VarChar);
                    cmd.Parameters.Add("@ESTADO_ACEPTACION", SqlDbType.VarChar);
                    cmd.Parameters.Add("@CANTIDAD_MUESTREADA",SqlDbType.Decimal);
                    cmd.Parameters.Add("@MEDIDA_MUESTRA",SqlDbType.VarChar);
                    cmd.Parameters.Add("@EVALUACION",SqlDbType.Decimal);
                    cmd.Parameters.Add("@VERIFICACION",SqlDbType.Bit);
                    // When there is no detail table, only the header is written and then
                    // committed.
                    if (oe.DetalleEntrega != null)
                    {
                        foreach (DataRow dr1 in oe.DetalleEntrega.Rows)
                        {
                            // Values are read by display column name, such as "Código Producto". A
                            // table missing any of these columns throws, which lands in the
                            // general catch before Commit.
                            Obj_Producto p = new Obj_Producto(false);
                            Obj_Entrega d1 = new Obj_Entrega();
                            p.Cod_Producto = dr1["Código Producto"];
                            d1.Cantidad = dr1["Cantidad"];
                            p.Marca = dr1["Marca"];
                            Obj_Produccion.Obj_Rotulacion r = new Obj_Produccion.Obj_Rotulacion(true);
                            r.CodRotulacion = dr1["Código Rotulación"];
                            r.FechaRecepcion = dr1["Fecha Recepción"];
                            r.FechaVencimiento = dr1["Fecha Vencimiento"];
                            r.NumeroLote = dr1["Lote"];
                            r.Rotulo = dr1["Rótulo"];
                            r.Envase = dr1["Envase"];
                            r.EspecificacionesTecnicas = dr1["Especificaciones Técnicas"];
                            r.CondicionesTransporte = dr1["Condiciones Transporte"];
                            r.PH = dr1["PH"];
                            r.TemperaturaProducto = dr1["Temperatura Producto"];
                            r.TemperaturaVehiculo = dr1["Temperatura Vehículo"];
                            r.NombreChofer = dr1["Nombre Chofer"];
                            r.Patente = dr1["Patente"];
                            r.EstadoAceptacion = dr1["Estado"];
                            r.Observacion = dr1["Observación"];
                            r.PesoNeto = dr1["Total Kilos"];
                            r.CantidadMuestreada = dr1["Cantidad Muestreada"];
                            r.UnidadMedidaMuestra = dr1["Medida Muestra"];
                            r.Evaluacion = dr1["Evaluación"];
                            r.Verificacion = dr1["Verificación Calidad"];
                            // Every detail row is linked to the key returned by the header
                            // procedure, not to oe.Cod_Entrega.
                            cmd.Parameters["@cod_entrega"].Value = cod_entrega;
                            cmd.Parameters["@cod_producto"].Value = p.Cod_Producto;
                            cmd.Parameters["@cantidad"].Value = d1.Cantidad;
                            cmd.Parameters["@marca"].Value = p.Marca;
                            // This value is always true in this branch.
                            cmd.Parameters["@INCL_TRAZABILIDAD"].Value = incl_trazabilidad;
                            cmd.Parameters["@COD_ROTULACION"].Value = r.CodRotulacion;
                            cmd.Parameters["@FECHA_RECEPCION"].Value = r.FechaRecepcion;
                            cmd.Parameters["@FECHA_VENCIMIENTO"].Value = r.FechaVencimiento;
                            cmd.Parameters["@NUMERO_LOTE"].Value = r.NumeroLote;
                            // The guide, invoice and supplier values come from the header objects
                            // and are the same for every row. @PROVEEDOR takes Razon_Social,
                            // whereas the header sends Cod_Proveedor.
                            cmd.Parameters["@NUMERO_GUIA"].Value = oe.NumeroGuia;
                            cmd.Parameters["@NUMERO_FACTURA"].Value = oe.NumeroFactura;
                            cmd.Parameters["@PROVEEDOR"].Value = pv.Razon_Social;
                            cmd.Parameters["@RUT_PROVEEDOR"].Value = pv.RUT;
                            cmd.Parameters["@DV_PROVEEDOR"].Value = pv.DV;
                            cmd.Parameters["@PESO_NETO"].Value = r.PesoNeto;
                            cmd.Parameters["@ROTULO"].Value = r.Rotulo;
                            cmd.Parameters["@ENVASE"].Value = r.Envase;
                            cmd.Parameters["@ESPECIFICACIONES_TECNICAS"].Value = r.EspecificacionesTecnicas;
                            cmd.Parameters["@CONDICIONES_TRANSPORTE"].Value = r.CondicionesTransporte;
                            cmd.Parameters["@PH"].Value = r.PH;
                            cmd.Parameters["@TEMPERATURA_PRODUCTO"].Value = r.TemperaturaProducto;
                            cmd.Parameters["@TEMPERATURA_VEHICULO"].Value = r.TemperaturaVehiculo;
                            cmd.Parameters["@NOMBRE_CHOFER"].Value = r.NombreChofer;
                            cmd.Parameters["@PATENTE"].Value = r.Patente;
                            cmd.Parameters["@OBSERVACION"].Value = r.Observacion;
                            cmd.Parameters["@ESTADO_ACEPTACION"].Value = r.EstadoAceptacion;
                            cmd.Parameters["@CANTIDAD_MUESTREADA"].Value = r.CantidadMuestreada;
                            cmd.Parameters["@MEDIDA_MUESTRA"].Value = r.UnidadMedidaMuestra;
                            cmd.Parameters["@EVALUACION"].Value = r.Evaluacion;
                            cmd.Parameters["@VERIFICACION"].Value = r.Verificacion;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    cmd.Parameters.Add("@cod_entrega", SqlDbType.Decimal);
                    cmd.Parameters.Add("@cod_producto", SqlDbType.Decimal);
                    cmd.Parameters.Add("@cantidad", SqlDbType.Decimal);
                    cmd.Parameters.Add("@marca", SqlDbType.VarChar);
                    cmd.Parameters.Add("@INCL_TRAZABILIDAD", SqlDbType.Bit);
                    if (oe.DetalleEntrega != null)
                    {
                        foreach (DataRow dr1 in oe.DetalleEntrega.Rows)
                        {
                            Obj_Entrega d1 = new Obj_Entrega();
                            Obj_Producto p = new Obj_Producto(false);
                            // Unlike the traceability branch, the product code is converted to
                            // text here. The Decimal-typed parameter converts it back when the
                            // command runs.
                            p.Cod_Producto = dr1["Código Producto"].ToString();
                            d1.Cantidad = dr1["Cantidad"];
                            p.Marca = dr1["Marca"];
                            cmd.Parameters["@cod_entrega"].Value = cod_entrega;
                            cmd.Parameters["@cod_producto"].Value = p.Cod_Producto;
                            cmd.Parameters["@cantidad"].Value = d1.Cantidad;
                            cmd.Parameters["@marca"].Value = p.Marca;
                            // This value is always false in this branch.
                            cmd.Parameters["@INCL_TRAZABILIDAD"].Value = incl_trazabilidad;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // The commit is reached only after the header and every detail row have executed
                // without throwing.
                trans.Commit();
            }
            catch (SqlException sqlex)
            {
                // Each caught exception is written to the console before being wrapped and
                // rethrown.
                Console.WriteLine(sqlex.Message);

                // SQL Server reports a unique-key violation as 2627, which is shown as "already
                // exists". Number 50000 is what RAISERROR uses for ad-hoc messages, so the
                // procedure's own text is passed through. Any other number gets a generic message.
                if (sqlex.Number == 2627)
                    throw new Exception("El ingreso de bodega ya existe!", sqlex);
                else if (sqlex.Number == 50000)
                    throw new Exception(sqlex.Message, sqlex);
                else
                    throw new Exception("Error al guardar el ingreso de bodega", sqlex);
            }
            catch (Exception ex)
            {
                // Non-SQL failures, such as a missing column in the detail table, are wrapped with
                // the generic message and keep the original as the inner exception.
                Console.WriteLine(ex.Message);
                throw new Exception("Error al guardar el ingreso de bodega", ex);

            }
            finally
            {
                // Closing a connection with an uncommitted transaction rolls that transaction
                // back, so any failure before Commit discards the header and all detail rows.
                if (con != null)
                    con.Close();
            }
            // Returns the key read from the header procedure. It is already text, because the read
            // loop stores dr[0].ToString().
            return cod_entrega.ToString();
        }
        /// <summary>
        /// Retorna detalles de la entrega solicitada
        /// </summary>
        /// <param name="filtroValor">Dato a buscar</param>
        /// <param name="columna">Campo de filtrado</param>
        /// <param name="filtroAdicional">Dato adicional a buscar</param>
        /// <param name="orderby">Orden de la visualización</param>
        /// <returns>Tabla con la información solicitada</returns>
        public DataTable getDetalleEntrega(String filtroValor, String columna, String filtroAdicional, String orderby)
        {
            // Delegates to the generic column search over the getDetalleEntrega source, with
            // "Código Entrega" as the key column and an execute-as clause as an extra argument.
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, String.Empty, filtroAdicional, orderby, "getDetalleEntrega", "Código Entrega", false," execute as user='operador'", S_ConexionBD.getConexion());
        }
        /// <summary>
        /// Retorna la cantidad de los productos de la orden de compra
        /// </summary>
        /// <param name="cod_orden">Código orden de compra</param>
        /// <returns>Tabla con el detalle de la entregas </returns>
        public DataTable getDetalleProductos(String cod_orden)
        {

            // The order code is sent as a parameter. A null code becomes DBNull, and because "=
            // NULL" is never true in SQL, no rows come back.
            SqlCommand cmd = new SqlCommand("select * from dbo.getDetalleProductosOCIngreso where [Código Orden]=@cod_orden", S_ConexionBD.getConexion());
            cmd.Parameters.AddWithValue("@cod_orden", (object)cod_orden ?? DBNull.Value);
            // The command carries its own connection, and GetTabla runs the query and returns the
            // result as a DataTable.
            return new S_ConsultasGenericas().GetTabla(cmd);
        }
        /// <summary>
        /// Retorna los códigos de entrega asociados a la orden de compra
        /// </summary>
        /// <param name="Cod_Orden">Código orden de compra</param>
        /// <returns>Lista códigos de entrega </returns>
        public ArrayList getCodigosEntrega(String Cod_Orden)
        {
            // The input is parsed and reformatted as an invariant decimal before being placed in
            // the query text, for example "1,250" becomes "1250". Text that is not numeric throws
            // a FormatException before any query runs.
            String cod_orden = Decimal.Parse(Cod_Orden, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            // Returns the cod_entrega values of every delivery for that order, as a
            // one-dimensional list.
            return (new S_ConsultasGenericas()).Consultas_1_Dimension(S_ConexionBD.getConexion(), " select cod_entrega from entrega where cod_orden=" + cod_orden);
        }
        /// <summary>
        /// Consulta por entregas
        /// </summary>
        /// <param name="filtroValor">Dato a buscar</param>
        /// <param name="columna">Campo de filtrado</param>
        /// <param name="filtroAdicional">Dato adicional a buscar</param>
        /// <param name="primeros200">¿Primeros registros?</param>
        /// <param name="orderBy">Orden de la visualización</param>
        /// <returns>Tabla con resultado de consulta</returns>
        public DataTable getEntregas(String filtroValor, String columna, String filtroAdicional, Boolean primeros200, String orderBy)
        {
            // Same delegation pattern as getDetalleEntrega, but with null as the third argument
            // and the row limit controlled by primeros200.
            return (new S_ConsultasGenericas()).BuscarCualquierColumna(columna, filtroValor, null, filtroAdicional, orderBy, "getEntregas", "Código Ingreso", primeros200, S_ConexionBD.getConexion());
        }
        /// <summary>
        /// Obtiene las entregas pendientes y excedentes segun el filtro aplicado
        /// </summary>
        /// <param name="empresa">Empresa asociado a las entregas</param>
        /// <param name="direccion">Dirección asociada a las entregas</param>
        /// <param name="fecha_desde">Parametro fecha inicial</param>
        /// <param name="fecha_hasta">Parametro fecha final</param>
        /// <param name="columna">Campo de filtrado</param>
        /// <param name="filtro_valor">Dato a buscar</param>
        /// <param name="primeros200">¿Primeros registros?</param>
        /// <returns>Tabla con las entregas pendientes</returns>
        public DataTable getPendientesExcedentes(String empresa, String direccion, DateTime fecha_desde, DateTime fecha_hasta, String columna, String filtro_valor, Boolean primeros200)
        {
            // Company and address are quote-escaped and compared with LIKE, so a % inside them
            // acts as a wildcard. The dates are formatted as yyyyMMdd, and the end bound gets
            // 23:59:59 appended, so the whole final day is included whatever time fecha_hasta
            // carries.
            String adicional = " and [Empresa] like '" + escaparComillas(empresa) + "' and [Dirección] like '" + escaparComillas(direccion) + "' and [Fecha Entrega] between '" + fecha_desde.ToString("yyyyMMdd", CultureInfo.InvariantCulture)+"' and '" + fecha_hasta.ToString("yyyyMMdd", CultureInfo.InvariantCulture)+" 23:59:59'";
            // Results are ordered by "Producto", with "[Código Orden]" as the key column.
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtro_valor, String.Empty, adicional, "Producto", "getPendientesEntrega", "[Código Orden]", primeros200, S_ConexionBD.getConexion());
        }
        /// <summary>
        /// Anula la entrega
        /// </summary>
        /// <param name="oe">Entrega a anular</param>
        public void anularEntrega(Obj_Entrega oe)
        {
            SqlConnection con = null;
            try{
                con = S_ConexionBD.getConexion();
                con.Open();

                // The procedure is called with named parameters, so the values never become part
                // of the SQL text.
                String query = "exec dbo.setAnularEntrega @cod_entrega, @observacion";

                SqlCommand comando = new SqlCommand(query, con);
                // A null delivery code is sent as DBNull.
                comando.Parameters.AddWithValue("@cod_entrega", (object)oe.Cod_Entrega ?? DBNull.Value);
                comando.Parameters.AddWithValue("@observacion", Convert.ToString(oe.Observacion));
                comando.ExecuteNonQuery();
            }
            catch (SqlException sqlex)
            {
                // A RAISERROR message (50000) is shown to the user as it stands. Any other SQL
                // error is replaced by a fixed message, and the original SqlException is not kept.
                if (sqlex.Number == 50000)
                    throw new S_ComprasExcepcion("E", sqlex.Message);
                else
                    throw new S_ComprasExcepcion("E", "No se puede anular el ingreso de productos"); 
            }
            catch
            {
                // Non-SQL failures, such as the connection failing to open, end in the same kind
                // of exception. Their message carries a trailing period.
                throw new S_ComprasExcepcion("E", "No se puede anular el ingreso de productos.");
            }
            finally
            {
                if (con != null)
                    con.Close();
            }

        }
        /// <summary>
        /// Metodo para aprobar una entrega (ingreso de bodega)
        /// </summary>
        /// <param name="e">Entrega a aprobar</param>
        public void aprobarEntrega(Obj_Entrega e)
        {
            SqlConnection con = null;
            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();
                // The procedure's second argument is always null.
                SqlCommand comando = new SqlCommand("exec dbo.aprobarEntregaDespacho @cod_entrega,null", con);
                comando.Parameters.AddWithValue("@cod_entrega", (object)e.Cod_Entrega ?? DBNull.Value);
                comando.ExecuteNonQuery();
            }
            catch (SqlException sqlex)
            {
                // This initial instance is always replaced by one of the two branches below, and
                // both keep sqlex as the inner exception.
                Exception ex = new Exception();
                if (sqlex.Number == 50000)
                    ex=new Exception(sqlex.Message, sqlex);
                else
                    ex=new Exception("No se puede aprobar el ingreso de productos", sqlex);

                throw ex;
            }
            catch (Exception ex)
            {
                // An exception thrown inside the SqlException catch is not caught again here,
                // because sibling catch clauses do not catch each other's throws.
                throw new Exception("No se puede aprobar el ingreso de productos.", ex);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
        }
        /// <summary>
        /// Metodo para desbloquear una entrega
        /// </summary>
        /// <param name="e">Entrega a desbloquear</param>
        internal void desbloquearEntrega(Obj_Entrega e)
        {
            SqlConnection con = null;
            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();
                // Removing the approval row returns the delivery to the not-approved state. When
                // no such row exists, the delete affects nothing and raises no error.
                SqlCommand comando = new SqlCommand("delete from aprobada_entrega where cod_entrega=@cod_entrega", con);
                // The code is sent as text, and SQL Server converts it to compare it against
                // cod_entrega.
                comando.Parameters.AddWithValue("@cod_entrega", e.Cod_Entrega.ToString());
                comando.ExecuteNonQuery();
            }
            catch (Util.S_Excepcion)
            {
            }
            catch (S_ComprasExcepcion) { }
            catch(Exception ex)
            {
                // Any other failure is rethrown with the same message and the original kept as the
                // inner exception.
                throw(new Exception(ex.Message, ex));
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
        }
        /// <summary>
        /// Metodo para obtener las entregas aprobadas
        /// </summary>
        /// <param name="filtroValor">Valor de busqueda</param>
        /// <param name="columna">Columna de consulta</param>
        /// <param name="filtroAdicional">Filtro adicional</param>
        /// <returns>Tabla con las entregas aprobadas</returns>
        public DataTable getEntregasAprobadas(String filtroValor, String columna, String filtroAdicional)
        {
            if (filtroAdicional == null) filtroAdicional = "";
            // There are three filter modes. "Cualquiera" runs a substring search over five
            // columns. "Avanzado" appends the caller's text after a space, so that text must begin
            // with its own "and". Any other value filters one column, with "]" doubled so a column
            // named a]b becomes [a]]b].
            if (columna.Equals("Cualquiera")) { filtroValor = escaparComillas(filtroValor); filtroValor = " and ([Código Ingreso] like '%"+filtroValor+"%' or [Código Orden] like '%"+filtroValor+"%' or [Recibido Por] like '%"+filtroValor+"%' or  Fecha like '%"+filtroValor+"%' or Anulada like '%"+filtroValor+"%')"; }
            else if (columna.Equals("Avanzado")) filtroValor = " " + filtroValor;
            else filtroValor = " and [" + columna.Replace("]", "]]") +"] like '"+ escaparComillas(filtroValor) +"'";
            // By default, results are limited to warehouses that the current SQL login
            // (system_user) is authorized for.
            String cod_bodegas = " and [Código Bodega] in (select cod_bodega from autorizado_bodega where nombre_usuario=system_user) ";
            // A permission row whose "Código Permiso" is "9" removes the warehouse restriction.
            // The scan stops at the first such row, and a null permission table keeps the
            // restriction.
            if (SICHelper.PermisosUsuario != null)
            {
                foreach (DataRow dr in SICHelper.PermisosUsuario.Rows)
                    if (dr["Código Permiso"].ToString() == "9")
                    { cod_bodegas = ""; break; }
            }
            // The always-true "[Código Ingreso]=[Código Ingreso]" gives every following " and ..."
            // fragment a clause to attach to. It is false for NULL values, so rows with a null
            // code are left out.
            return (new S_ConsultasGenericas()).Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(), " select [Código Ingreso], [Código Orden], [Recibido Por], Fecha, Anulada  from dbo.getEntregasAprobadas where [Código Ingreso]=[Código Ingreso] "+ cod_bodegas + filtroValor+filtroAdicional);
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a T-SQL string literal, for example a'b
        /// becomes a''b. A null input returns null, which string concatenation turns into empty
        /// text.
        /// </summary>
        private static String escaparComillas(String valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

    }
}
