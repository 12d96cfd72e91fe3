/*
 * Reads purchase orders, their detail lines, approvals and blank order templates from SQL Server
 * views and functions, and writes orders through stored procedures that create, approve, annul or
 * re-date them. Each method gets its own connection from S_ConexionBD, so nothing is shared
 * between calls. The write methods close the connection in finally and turn a SqlException into a
 * domain exception. A procedure's RAISERROR text reaches the user as is, while any other failure
 * becomes a fixed Spanish message. setOrdenCompra writes the order header and then its detail
 * lines inside one transaction, and the e-mail method runs on its own thread.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Obj_Compras;
using Util;
using static SIC.SICHelper;
using System.Collections.Generic;
using System.Threading;
using System.Net.Mail;

namespace SIC
{
    /// <summary>
    /// Has no fields, so an instance carries no state between calls.
    /// </summary>
    public class BD_Orden
    {
        /// <summary>
        /// Each true flag adds one more AND condition to the same select. If aprobada and
        /// NOaprobada are both true, the approved-order code would have to be null and not null at
        /// once, so no row is returned. solo_vigente keeps only rows whose Anulada is 0.
        /// </summary>
        public DataTable getOrdenCompra(string cod_orden, bool aprobada, bool solo_vigente, bool imprimir, bool NOaprobada)
        {
            string consulta = "";
            // The print mark is the first statement of the same batch. It runs before the select,
            // so the order is flagged as printed even when the filters then return no rows.
            if (imprimir)
                consulta += "update orden_compra set impresa=1 where cod_orden=@cod_orden;";

            consulta += "select *  from dbo.getOrdenesCompraPrint where [Código Orden]=@cod_orden";

            if (aprobada)
                consulta += " and [Código Orden Aprobada] is not null ";

            if (NOaprobada)
                consulta += " and [Código Orden Aprobada] is null ";

            if (solo_vigente)
                consulta += " and Anulada = 0 ";

            SqlCommand cmd = new SqlCommand(consulta, S_ConexionBD.getConexion());
            // A null order code is sent as DBNull.Value instead of leaving the parameter without a
            // value.
            cmd.Parameters.AddWithValue("@cod_orden", (object)cod_orden ?? DBNull.Value);

            return new S_ConsultasGenericas().GetTabla(cmd);
        }

        public DataTable getDetalleOrden(string cod_orden)
        {
            // The detail lines come from the getDetallesOrdenesPrint source, matched on "Código
            // Orden" and ordered by Producto. The false argument is the one that
            // getDetallesOrdenes fills from its primeros200 flag.
            return new S_ConsultasGenericas().BuscarCualquierColumna("Código Orden", cod_orden, string.Empty, string.Empty, "Producto", "getDetallesOrdenesPrint", "Código Orden", false, S_ConexionBD.getConexion());
        }

        /// <summary>
        /// Annuls every order in the list in one round trip. The loop builds a single command text
        /// with one exec statement and one numbered parameter per order.
        /// </summary>
        public void anularOrden(ArrayList lista)
        {
            SqlConnection con = null;
            SqlCommand cmd = new SqlCommand("");
            foreach (object nro in lista)
            {
                // Each pass adds exactly one parameter, so the count before adding gives a unique
                // suffix. For three orders this yields @cod_orden0, @cod_orden1 and @cod_orden2,
                // each in its own exec.
                int i = cmd.Parameters.Count;
                cmd.CommandText += "exec dbo.setAnularOrden @cod_orden" + i + ";";
                cmd.Parameters.AddWithValue("@cod_orden" + i, nro);
            }
            try
            {
                // An empty list leaves CommandText empty, so ExecuteNonQuery throws an
                // InvalidOperationException. The general catch then turns it into the fixed
                // message.
                con = S_ConexionBD.getConexion();
                con.Open();
                cmd.Connection = con;
                cmd.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                // SQL Server gives number 50000 to errors raised with a message string by
                // RAISERROR. The procedure's own wording therefore reaches the user, while any
                // other SQL error becomes the fixed message.
                if (e.Number == 50000)
                    throw new S_ComprasExcepcion("E", e.Message);
                else
                    throw new S_ComprasExcepcion("E", "No se puede(n) anular la(s) orden(es) de compra");
            }
            catch
            {
                throw new S_ComprasExcepcion("E", "No se puede(n) anular la(s) orden(es) de compra");
            }
            finally
            {
                // con stays null when getConexion throws, so this check keeps Close from being
                // called on null.
                if (con != null)
                    con.Close();
            }
        }

        /// <summary>
        /// Annuls one order and also passes the approval observation. A null observation is sent as
        /// an empty string, not NULL.
        /// </summary>
        public void anularOrden(Obj_Orden o)
        {
            SqlConnection con = null;
            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();
                SqlCommand command = new SqlCommand("exec dbo.setAnularOrden @cod_orden, @observacion", con);
                command.Parameters.AddWithValue("@cod_orden", (object)o.Cod_Orden ?? DBNull.Value);
                command.Parameters.AddWithValue("@observacion", (object)o.Observacion_Aprobacion ?? string.Empty);
                command.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                if (e.Number == 50000)
                    throw new S_ComprasExcepcion("E", e.Message);
                else
                    throw new S_ComprasExcepcion("E", "No se puede anular la orden de compra");
            }
            catch
            {
                throw new S_ComprasExcepcion("E", "No se puede anular la orden de compra");
            }
            finally
            {
                if (con != null)
                    con.Close();
            }

        }

        /// <summary>
        /// Approves every row of the table in one batch. Column 0 is read as the order code and
        /// column 1 as the observation, by position and not by name.
        /// </summary>
        public void apruebaOrden(DataTable dt)
        {
            SqlConnection con = null;
            SqlCommand cmd = new SqlCommand("");
            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();
                foreach (DataRow row in dt.Rows)
                {
                    // Each row adds two parameters, so the suffix goes up by two. The first row
                    // uses @cod_orden0 and @observacion0, and the second uses @cod_orden2 and
                    // @observacion2, so no name repeats.
                    int i = cmd.Parameters.Count;
                    cmd.CommandText += "exec dbo.aprobarOrden @cod_orden" + i + ",@observacion" + i + ";";
                    cmd.Parameters.AddWithValue("@cod_orden" + i, row[0]);
                    // ToString turns a DBNull observation into an empty string.
                    cmd.Parameters.AddWithValue("@observacion" + i, row[1].ToString());
                }
                cmd.Connection = con;
                // An empty table leaves CommandText empty, and the general catch below reports
                // that as a failed approval.
                cmd.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                if (e.Number == 50000)
                    throw new S_ComprasExcepcion("E", e.Message);
                else
                    throw new S_ComprasExcepcion("E", "Ocurrió un error al tratar de aprobar la orden de compra");
            }
            catch
            {
                throw new S_ComprasExcepcion("E", "No se puede(n) aprobar la(s) orden(es) de compra");
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
        }

        /// <summary>
        /// Unlike the batch version, this one throws S_ApruebaException. Callers of the
        /// single-order approval must catch that type instead of S_ComprasExcepcion.
        /// </summary>
        public void apruebaOrden(Obj_Orden o)
        {
            SqlConnection con = null;
            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();
                SqlCommand command = new SqlCommand("exec dbo.aprobarOrden @cod_orden, @observacion", con);
                command.Parameters.AddWithValue("@cod_orden", (object)o.Cod_Orden ?? DBNull.Value);
                command.Parameters.AddWithValue("@observacion", (object)o.Observacion_Aprobacion ?? string.Empty);
                command.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                if (e.Number == 50000)
                    throw new S_ApruebaException(e.Message);
                else
                    throw new S_ApruebaException("Ocurrió un error al tratar de aprobar la orden de compra");
            }
            catch
            {
                throw new S_ApruebaException("Ocurrió un error al tratar de aprobar la orden de compra");
            }
            finally
            {
                if (con != null)
                    con.Close();
            }

        }

        /// <summary>
        /// Saves an order in three steps on one transaction: the header through setOrdenCompra,
        /// then a delete of all its detail lines, then one setDetalleOrden call per row of dt.
        /// Commit is the last statement of the try, so any exception skips it. Returns the order
        /// code the lines were saved under.
        /// </summary>
        public string setOrdenCompra(Obj_Orden o, Obj_Empresa e, Obj_Direccion d, Obj_Proveedor p, DataTable dt, OpcionBD opcion, System.Windows.Forms.Form parent)
        {
            string codigo = null;
            SqlConnection con = null;
            SqlTransaction transaction = null;            

            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();
                // Every later command runs on e_Command, which carries this transaction. This is
                // what keeps the header and the detail lines together.
                transaction = con.BeginTransaction();

                SqlCommand e_Command = new SqlCommand();            
                e_Command.Connection = con;
                e_Command.Transaction = transaction;
                e_Command.CommandType = CommandType.StoredProcedure;                
                e_Command.CommandText = "setOrdenCompra";
                e_Command.Parameters.Add("@empresa", SqlDbType.VarChar).Value = e.Nombre_Fantasia;
                e_Command.Parameters.Add("@direccion", SqlDbType.VarChar).Value = d.Direccion;
                e_Command.Parameters.Add("@cod_proveedor", SqlDbType.Decimal).Value = p.Cod_Proveedor;
                e_Command.Parameters.Add("@fecha_compra", SqlDbType.DateTime).Value = o.Fecha_Compra;
                e_Command.Parameters.Add("@fecha_pago", SqlDbType.DateTime).Value = o.Fecha_Pago;
                e_Command.Parameters.Add("@fecha_entrega", SqlDbType.DateTime).Value = o.Fecha_Entrega;
                e_Command.Parameters.Add("@subtotal", SqlDbType.BigInt).Value = o.SubTotal;
                e_Command.Parameters.Add("@iva", SqlDbType.BigInt).Value = o.IVA;
                e_Command.Parameters.Add("@total", SqlDbType.BigInt).Value = o.Total;
                e_Command.Parameters.Add("@anular", SqlDbType.Bit).Value = o.Anulada;
                // For a new order this holds whatever the caller left in Cod_Orden. The code to
                // use is read back from the procedure's result below.
                e_Command.Parameters.Add("@cod_orden", SqlDbType.Decimal).Value = o.Cod_Orden;
                e_Command.Parameters.Add("@impuesto", SqlDbType.Int).Value = o.Impuesto;
                e_Command.Parameters.Add("@observacion", SqlDbType.VarChar).Value = o.Observacion;
                e_Command.Parameters.Add("@NOMBRE_FECHA_ENTREGA", SqlDbType.VarChar).Value = o.Nombre_Fecha_Entrega;
                e_Command.Parameters.Add("@observacion_interna", SqlDbType.VarChar).Value = o.Observacion_Interna;
                e_Command.Parameters.Add("@direccion_proveedor", SqlDbType.VarChar).Value = p.Direccion_Alternativa;
                e_Command.Parameters.Add("@RUT_PROVEEDOR", SqlDbType.Int).Value = p.RUT;
                e_Command.Parameters.Add("@DV_PROVEEDOR", SqlDbType.VarChar).Value = p.DV;
                e_Command.Parameters.Add("@RAZON_SOCIAL_PROVEEDOR", SqlDbType.VarChar).Value = p.Razon_Social;
                e_Command.Parameters.Add("@opcion", SqlDbType.VarChar).Value = opcion;                

                SqlDataReader reader = e_Command.ExecuteReader();

                // Only the first column of the last row read is kept. If the procedure returns no
                // rows, codigo stays null.
                while (reader.Read())
                    codigo = reader[0].ToString();

                reader.Close();

                // A non-empty Cod_Orden wins over the returned value. An edited order keeps its
                // code, while a new order takes the code the procedure produced.
                if (o.Cod_Orden.ToString() != string.Empty)
                    codigo = o.Cod_Orden.ToString();

                // The same command object is reused so the delete stays inside the transaction.
                // Its CommandType must be switched to Text for the plain statement and back to
                // StoredProcedure afterwards.
                e_Command.CommandType = CommandType.Text;
                // Removing every existing line first makes a save replace the whole line set
                // instead of merging with it. For a new order nothing is deleted. A null codigo
                // leaves the statement incomplete, so the server rejects it and the generic save
                // error is thrown.
                e_Command.CommandText = " delete from detalle_pedido where cod_orden=" + codigo;
                e_Command.ExecuteNonQuery();
                e_Command.CommandType = CommandType.StoredProcedure;                
                e_Command.CommandText = "setDetalleOrden";

                // The header parameters are cleared, and the detail parameters are declared once
                // with their SQL types. Each row then only sets their values.
                e_Command.Parameters.Clear();
                e_Command.Parameters.Add("@COD_ORDEN", SqlDbType.Decimal);
                e_Command.Parameters.Add("@COD_PRODUCTO", SqlDbType.Decimal);
                e_Command.Parameters.Add("@MARCA", SqlDbType.VarChar);                
                e_Command.Parameters.Add("@CANTIDAD", SqlDbType.Decimal);                  
                e_Command.Parameters.Add("@PRECIO_UNITARIO", SqlDbType.Decimal);
                e_Command.Parameters.Add("@TOTAL_UNITARIO", SqlDbType.Decimal);
                e_Command.Parameters.Add("@EMBALAJE", SqlDbType.VarChar);
                e_Command.Parameters.Add("@UNIDADES_EMBALAJE", SqlDbType.Int);                
                e_Command.Parameters.Add("@PRECIO_GRANEL", SqlDbType.Decimal);
                e_Command.Parameters.Add("@CANTIDAD_GRANEL", SqlDbType.Decimal);

                foreach (DataRow fila in dt.Rows)
                {
                    // Rows are read by the grid's DGV column names, so dt must contain all nine
                    // columns. A missing column throws, and that becomes the generic save error.
                    Obj_Orden orden = new Obj_Orden();
                    Obj_Producto producto = new Obj_Producto(false);
                    producto.Cod_Producto = fila["DGVCodProducto"].ToString();
                    producto.Marca = fila["DGVDescripcion"].ToString();
                    orden.Cantidad = fila["DGVCantidad"].ToString();
                    orden.PrecioUnitario = fila["DGVPrecioUnitario"].ToString();
                    orden.TotalUnitario = fila["DGVTotalPrecio"].ToString();
                    producto.Embalaje = fila["DGVEmbalaje"].ToString();
                    producto.UnidadesEmbalaje = fila["DGVUnidadesEmbalaje"].ToString();
                    producto.PrecioGranel = fila["DGVPrecioGranel"].ToString();
                    producto.CantidadGranel = fila["DGVCantidadGranel"].ToString();


                    // Every line is tied to the code chosen above, whether it was just produced or
                    // already existed.
                    e_Command.Parameters["@COD_ORDEN"].Value = codigo;
                    e_Command.Parameters["@COD_PRODUCTO"].Value = producto.Cod_Producto;
                    e_Command.Parameters["@MARCA"].Value = producto.Marca;
                    e_Command.Parameters["@CANTIDAD"].Value = orden.Cantidad;
                    e_Command.Parameters["@PRECIO_UNITARIO"].Value = orden.PrecioUnitario;
                    e_Command.Parameters["@TOTAL_UNITARIO"].Value = orden.TotalUnitario;
                    e_Command.Parameters["@EMBALAJE"].Value = producto.Embalaje;
                    e_Command.Parameters["@UNIDADES_EMBALAJE"].Value = producto.UnidadesEmbalaje;
                    e_Command.Parameters["@PRECIO_GRANEL"].Value = producto.PrecioGranel;
                    e_Command.Parameters["@CANTIDAD_GRANEL"].Value = producto.CantidadGranel;

                    // One round trip per detail line, all still inside the open transaction.
                    e_Command.ExecuteNonQuery();
                }

                transaction.Commit();
            }
            catch (SqlException sqlEx)
            {
                Console.WriteLine(sqlEx.Message);
                // 2627 is SQL Server's unique-key violation. It is shown as an alert, with the
                // server text and the parent form, saying the order already exists. Every other
                // SQL error gets the generic save message.
                if (sqlEx.Number == 2627)
                    throw new S_Excepcion(TipoMensaje.Alerta, "La orden de compra ya existe!", sqlEx.Message, parent);                
                else
                    throw new S_Excepcion("E", "Error al guardar la orden de compra");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw new S_Excepcion("E", "Error al guardar la orden de compra");
            }
            finally
            {
                if (con != null)
                    con.Close();
            }


            return codigo;
        }

        /// <summary>
        /// Changes only the payment date, delivery date and internal note of an order. It reuses
        /// the setOrdenCompra procedure with the literal option 'Fecha'.
        /// </summary>
        public void actualizarFechaOrdenCompra(Obj_Orden o)
        {
            SqlConnection con = null;
            try
            {
                con = S_ConexionBD.getConexion();
                con.Open();
                // The arguments are positional and must keep the order in which setOrdenCompra
                // adds its parameters. @fecha_pago is 5th, @fecha_entrega 6th, @cod_orden 11th and
                // @observacion_interna 15th, with 'Fecha' last in position 20. All other positions
                // are null.
                SqlCommand command = new SqlCommand("exec dbo.setOrdenCompra null,null,null,null,@fecha_pago" +
                    ",@fecha_entrega,null,null,null,null,@cod_orden,null" +
                    ",null,null,@observacion_interna,null,null,null,null,'Fecha'"
                    , con);
                // A null date or note is sent as an empty string rather than NULL. Only a null
                // order code becomes DBNull.
                command.Parameters.AddWithValue("@fecha_pago", (object)o.Fecha_Pago ?? string.Empty);
                command.Parameters.AddWithValue("@fecha_entrega", (object)o.Fecha_Entrega ?? string.Empty);
                command.Parameters.AddWithValue("@cod_orden", (object)o.Cod_Orden ?? DBNull.Value);
                command.Parameters.AddWithValue("@observacion_interna", (object)o.Observacion_Interna ?? string.Empty);
                command.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                Console.WriteLine(e.Message);
                if (e.Number == 50000)
                    throw new S_ComprasExcepcion("E", e.Message);
                else
                    throw new S_ComprasExcepcion("E", "No se puede actualizar la fecha de entrega");
            }
            catch
            {
                throw new S_ComprasExcepcion("E", "No se puede actualizar la fecha de entrega");
            }
            finally
            {
                if (con != null)
                    con.Close();
            }

        }

        /// <summary>
        /// Returns the provider code of one order as text. A NULL provider gives an empty string,
        /// because DBNull.ToString returns one. If no order matches, the table has no rows and
        /// indexing row 0 throws.
        /// </summary>
        public string getCodigoProveedor(string cod_orden)
        {
            SqlCommand cmd = new SqlCommand("select cod_proveedor from orden_compra where cod_orden=@cod_orden", S_ConexionBD.getConexion());
            cmd.Parameters.AddWithValue("@cod_orden", (object)cod_orden ?? DBNull.Value);
            return new S_ConsultasGenericas().GetTabla(cmd).Rows[0][0].ToString();
        }

        /// <summary>
        /// columna chooses one of three filter modes. "Cualquiera" does a substring match across
        /// every listed column, "Avanzado" appends filtroValor as a ready SQL fragment, and any
        /// other value matches that single column with like. A null columna throws on the first
        /// Equals call.
        /// </summary>
        public DataTable getAprobaciones(string filtroValor, string columna, string filtroAdicional, bool primeros200)
        {            

            string top200 = "";

            if (primeros200)
                top200 = " top 200 ";
            
            //cambio filtros
            if(filtroAdicional==null)
                filtroAdicional = "";
            // Doubling single quotes keeps a value like O'Hara a single literal, O''Hara. Avanzado
            // text is passed through unchanged.
            if (!columna.Equals("Avanzado") && filtroValor != null)
                filtroValor = filtroValor.Replace("'", "''");
            // In "Cualquiera" mode a null filtroValor concatenates as empty text, which gives '%%'
            // and matches every non-null value.
            if (columna.Equals("Cualquiera"))
                filtroValor = " and ([Código de Orden] like '%" + filtroValor + "%' or [Aprobada por] like '%" + filtroValor + "%' or [Aprobada el] like '%" + filtroValor + "%' or  Observación like '%" + filtroValor + "%' or [Generada por] like '%" + filtroValor + "%' or [Por un monto de (c/iva)] like '%" + filtroValor + "%' or  Impresa like '%" + filtroValor + "%' or Anulada  like '%" + filtroValor + "%')";
            else if (columna.Equals("Avanzado"))
                filtroValor = " " + filtroValor;
            else
                filtroValor = " and [" + columna.Replace("]", "]]") + "] like '" + filtroValor + "'";

            // The always-true condition [Código de Orden]=[Código de Orden] lets every filter
            // begin with " and". filtroAdicional is appended as is, so it must also start with a
            // connector. With primeros200 set, only 200 rows come back, and this query has no
            // order by.
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT
                (S_ConexionBD.getConexion(), " select " + top200 + " [Código de Orden], [Aprobada por], [Aprobada el], Observación, [Generada por], [Por un monto de (c/iva)], Impresa, Anulada " +
                " from dbo.getAprobaciones where [Código de Orden]=[Código de Orden] " + filtroValor + filtroAdicional);
            
        }

        /// <summary>
        /// Lists only approved orders, by joining to aprobada, whose payment date falls in the
        /// range. Any company name other than "Cualquiera" adds a subquery that keeps orders whose
        /// address belongs to that company.
        /// </summary>
        public DataSet getOrdenes(string desde, string hasta, string empresa)
        {
            if (empresa.Equals("Cualquiera"))
                empresa = "";
            else
                empresa = "and o.cod_direccion in (select d.cod_direccion from direccion d, empresa e where e.cod_empresa=d.cod_empresa and e.nombre_fantasia='" + empresa.Replace("'", "''") + "')";

            SqlCommand cmd = new SqlCommand("select o.cod_orden as 'Código Orden', SubTotal,impuesto as 'Impuesto', IVA,Total from " +
                "orden_compra o, aprobada a where o.cod_orden=a.cod_orden and fecha_pago between @desde and @hasta " + empresa, S_ConexionBD.getConexion());
            cmd.Parameters.AddWithValue("@desde", (object)desde ?? DBNull.Value);
            // The end value gets the last second of its day appended, so orders paid at any time
            // on the final day are included.
            cmd.Parameters.AddWithValue("@hasta", hasta + " 23:59:59");
            DataSet ds = new DataSet();
            // The single result table is wrapped in a new DataSet for callers that expect one.
            ds.Tables.Add(new S_ConsultasGenericas().GetTabla(cmd));
            return ds;
            
        }

        /// <summary>
        /// Lists the orders tied to one delivery. Orders without a provider code show their own
        /// RAZON_SOCIAL_PROVEEDOR, the others the provider's fantasy name. Style 105 formats the
        /// purchase date as dd-mm-yyyy.
        /// </summary>
        public DataTable getOrdenes(Obj_Entrega e)
        {
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT
                (S_ConexionBD.getConexion(), "select o.COD_ORDEN as 'Código Orden', (case when o.COD_PROVEEDOR is null then o.RAZON_SOCIAL_PROVEEDOR else p.NOMBRE_FANTASIA end ) as 'Proveedor', "+
                " convert(varchar,o.FECHA_COMPRA,105) as 'Fecha Compra', o.TOTAL as 'Total' from ORDEN_COMPRA o full outer join PROVEEDOR p on o.COD_PROVEEDOR=p.COD_PROVEEDOR, ENTREGA e "+
                " where o.COD_ORDEN=e.COD_ORDEN and e.COD_ENTREGA=" + e.Cod_Entrega);
        }

        /// <summary>
        /// Uses the same three filter modes and quote handling as getAprobaciones, over the order
        /// list columns. Results are sorted newest purchase date first, so with primeros200 the 200
        /// most recent orders are returned.
        /// </summary>
        public DataTable getOrdenesCompra(string filtroValor, string columna, string filtroAdicional, bool primeros200)
        {            
            string top200 = "";

            if (primeros200)
                top200 = " top 200 ";
            
            //cambio filtros
            if(filtroAdicional==null)
                filtroAdicional = "";
            if (!columna.Equals("Avanzado") && filtroValor != null)
                filtroValor = filtroValor.Replace("'", "''");
            if (columna.Equals("Cualquiera"))
                filtroValor = " and ([Código Orden] like '%" + filtroValor + "%' or  Empresa like '%" + filtroValor + "%' or  Dirección like '%" + filtroValor + "%' or  Proveedor like '%" + filtroValor + "%' or  [Fecha de Compra] like '%" + filtroValor + 
                    "%' or  [Fecha de Pago] like '%" + filtroValor + "%' or  [Fecha de Entrega] like '%" + filtroValor + 
                    "%' or  SubTotal like '%" + filtroValor + "%' or  Iva like '%" + filtroValor + "%' or  Total like '%" + filtroValor + 
                    "%' or  [Generada por] like '%" + filtroValor + "%' or  Impresa like '%" + filtroValor + "%' or  Anulada like '%" + filtroValor + 
                    "%' or  Observación  like '%" + filtroValor + "%' or  [Observación Interna] like '%" + filtroValor + 
                    "%' or  [Generada por] like '%" + filtroValor + "%' or  [Aprobada por] like '%" + filtroValor + 
                    "%' or  [Fecha de Aprobación] like '%" + filtroValor + "%' or  [Código Factura] like '%" + filtroValor + "%' )";
            else if (columna.Equals("Avanzado"))
                filtroValor = " " + filtroValor;
            else
                filtroValor = " and [" + columna.Replace("]", "]]") + "] like '" + filtroValor + "'";

            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT
                (S_ConexionBD.getConexion(), " select " + top200 + " [Código Orden],  Empresa,  Dirección,  Proveedor,  [Fecha de Compra],  [Fecha de Pago],  [Fecha de Entrega],  SubTotal,  Iva,  Total, Impresa,  Anulada,  Observación, [Observación Interna],  [Generada por],  [Aprobada por], [Fecha de Aprobación],  [Código Factura] " +
                " from dbo.getOrdenesCompra where [Código Orden]=[Código Orden] " + filtroValor + filtroAdicional + " order by [Fecha de Compra] desc");

        }

        /// <summary>
        /// Searches the getDetallesOrdenes source by the chosen column and value. It orders by
        /// purchase date, newest first, then by product, and passes primeros200 straight through.
        /// </summary>
        public DataTable getDetallesOrdenes(string filtroValor, string columna, string filtroAdicional, bool primeros200)
        {
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, string.Empty, filtroAdicional, "[Fecha de Compra] desc, Producto", "getDetallesOrdenes", "Código Orden", primeros200, S_ConexionBD.getConexion());
        }

        /// <summary>
        /// Builds a blank order from what one provider offers, keeping only products marked
        /// vigente. Cantidad and Total Precio come back as empty strings for the user to fill in.
        /// The price, packaging and units come from the offer.
        /// </summary>
        public DataSet getPlantilla(string cod_proveedor, string empresa, string direccion)
        {
            SqlCommand cmd = new SqlCommand(
                "select  " +
                "o.cod_producto as [Código Producto], " +
                "p.producto as [Producto], " +
                "o.marca as [Descripción], " +
                "p.tamano as [Tamaño], " +
                "p.unidad_medida as [Unidad Medida], " +
                "'' as [Cantidad], " +
                "o.precio as Precio, " +
                "'' as [Total Precio], " +
                "p.impuesto as Impuesto, " +
                "o.embalaje as Embalaje, " +
                "o.unidades_embalaje as [Unidades Embalaje] " +
                "from ofrece o, producto p where o.cod_producto=p.cod_producto and p.vigente=1 and o.cod_proveedor=@cod_proveedor", S_ConexionBD.getConexion());
            cmd.Parameters.AddWithValue("@cod_proveedor", (object)cod_proveedor ?? DBNull.Value);
            DataSet ds = new DataSet();
            ds.Tables.Add(new S_ConsultasGenericas().GetTabla(cmd));
            return ds;
        }

        /// <summary>
        /// codFormatos is inserted inside IN (...) as a list of product codes. The result holds
        /// price rows whose material and derivative both belong to those products, for the given
        /// address. An empty list gives "in ()", which the server rejects, and that SqlException is
        /// not caught here.
        /// </summary>
        internal DataTable getUltimosPreciosGranel(string codFormatos, Obj_Direccion d)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = S_ConexionBD.getConexion();
            cmd.CommandType = CommandType.Text;
            // The set ansi_nulls statement runs in the same batch, just before the select, and
            // changes how NULL comparisons in that select are evaluated.
            cmd.CommandText = "set ansi_nulls off select * from dbo.getUltimosPreciosGranel where " +
                "[Código Material] in (select COD_MATERIAL from PRODUCTO where COD_PRODUCTO in (" + codFormatos + ")) and " +
                "[Código Derivado] in (select COD_DERIVADO from PRODUCTO where COD_PRODUCTO in (" + codFormatos + ")) and " +
                "[Código Dirección]=" + d.Cod_Direccion;            
            return new S_ConsultasGenericas().GetTabla(cmd);
        }

        /// <summary>
        /// Alerts the purchasing head by e-mail that an order has out-of-range prices, with one
        /// product per line. The work runs on a new thread and this method returns at once. Any
        /// failure is only written to the console, so the caller never learns whether the mail was
        /// sent.
        /// </summary>
        internal void EnviarEmailJefeCompras(Email eml, Obj_Orden o, List<string> productos)
        {
            // The lambda captures o, productos and eml. They are read when the thread runs, so
            // changes the caller makes after Start can show up in the message.
            Thread t = new Thread(() =>
                    {
                        try
                        {                            
                            EmailMensaje mensaje = new EmailMensaje();
                            mensaje.De = new MailAddress(eml.EmailConfig.UsuarioMail, "Sistema de Compras");
                            // An empty or malformed address in Obj_Parametros.EmailJefeCompras
                            // makes MailAddress throw, and the catch below swallows it.
                            mensaje.Para = new List<MailAddress>() { new MailAddress(Obj_Parametros.EmailJefeCompras) };
                            mensaje.Asunto = "Orden de compra N°" + o.Cod_Orden + " con precios fuera de rango";
                            string mensajeTmp = "El usuario " + S_NivelAcceso.Usuario.NombreCompleto + " ha generado la orden de compra N°" + o.Cod_Orden + " que contiene productos con precios posiblemente incorrectos:\n\n";
                            foreach (string s in productos)
                            {
                                mensajeTmp += s + "\n";
                            }
                            mensajeTmp += "\nSe recomienda revisar la orden de compra y en caso de que este incorrecta y aprobada anularla.";
                            mensajeTmp += "\nComuníquese con el usuario para que no vuelva a cometer el error, recuerde que los precios unitarios son de acuerdo al formato que se esta comprando y que el precio granel es el precio por kilo, litro o unidad según corresponda.";
                            mensajeTmp += "\n\n\nEste es un mensaje generado automáticamente por el sistema, por favor no lo responda";
                            mensaje.Mensaje = mensajeTmp;                            
                            eml.EnviarEmail(mensaje);
                        }
                        catch (Exception exx)
                        {
                            Console.WriteLine(exx.Message);
                        }

                    });
            // A Thread created this way is a foreground thread by default, so the process waits
            // for the send to finish before it exits.
            t.Start();
        } 

    }
}
