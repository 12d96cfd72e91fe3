/*
 * Builds and runs SQL Server reporting queries over purchase orders, order lines, products,
 * suppliers, approvals and inventory, returning a DataTable, a DataSet or a single string. Each
 * price report turns its filter arguments into SQL fragments, treating "Cualquiera", "Todas" and
 * the date value "  -  -" as "no filter". It appends them to a fixed join in which only orders
 * present in aprobada and with anulada=0 count. It then runs the text through S_ConsultasGenericas
 * on the connection from S_ConexionBD.getConexion. Product codes travel as SqlCommand parameters,
 * while other text values are spliced into the SQL after EscaparComillas doubles their single
 * quotes. The weighted-price reports share one formula, sum(total_unitario)/sum(cantidad), and
 * differ only in the period they group by.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Util;
using System.Data;


namespace SIC
{
    /// <summary>
    /// Clase de Estadisticas 
    /// </summary>
    public class
        BD_Estadisticas
    {
        /// <summary>
        /// Entrega el precio vs fecha de compra que corresponde a un producto.
        /// </summary>
        /// <param name="cod_producto">Código del producto.</param>
        public DataTable precioVSfechaCompra
            (
                string cod_producto,
                string marca,
                string empresa,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // Every string parameter except fecha2 is overwritten below with the SQL fragment it
            // produces, so afterwards marca, empresa, direccion, fecha1 and cod_producto hold "
            // and ..." clauses or empty text. Calling Equals on a null marca, empresa, direccion,
            // fecha1 or fecha2 throws NullReferenceException.
            string sql = "";
            string filtro_top = "";
            // With top 200 the server keeps the first 200 rows of the final order by, here the
            // first groups by product name and then purchase date.
            if (primeros200) filtro_top = " top 200 ";
            // "Cualquiera" means no brand filter; any other value becomes an equality test on
            // d.marca.
            if (!marca.Equals("Cualquiera"))
                marca = " and d.marca='" + EscaparComillas(marca) + "'";
            else
                marca = "";
            // The empresa sentinel is "Todas" while marca and direccion use "Cualquiera". The
            // fragment uses alias e, which must match the alias given to empresa in this method's
            // from list.
            if (!empresa.Equals("Todas"))
                empresa = " and e.nombre_fantasia='" + EscaparComillas(empresa) + "' ";
            else
                empresa = "";
            // The address filter compares the stored text of di.direccion, so the value must be
            // written exactly as stored.
            if (!direccion.Equals("Cualquiera"))
                direccion = " and di.direccion='" + EscaparComillas(direccion) + "' ";
            else
                direccion = "";
            // A date range is applied only when neither bound is "Cualquiera" or "  -  -". If
            // either bound is missing, no date filter is added at all rather than a one-sided
            // range. The end bound gets " 23:59:59" appended so purchases made during the last day
            // still fall inside between.
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                    fecha1 = " and o.fecha_compra" + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'";
                else
                    fecha1 = "";
            else
                fecha1 = "";
            // The command is created before the SQL text exists because the product parameter has
            // to be attached to it; CommandText is assigned just before execution.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            // A null or empty cod_producto means every product. Any other value is bound as
            // @cod_producto instead of being spliced into the text.
            if(cod_producto == null) cod_producto = "";
            else if (!cod_producto.Equals(""))
            {
                cmd.Parameters.AddWithValue("@cod_producto", cod_producto);
                cod_producto = " and d.cod_producto=@cod_producto";
            }
            
            // Rows are grouped per purchase datetime, product and order, so the average covers
            // that product's lines within one order: two lines at 100 and 200 give a 'Precio
            // Unitario' of 150. Style 105 renders the date as dd-mm-yyyy text for display, while
            // order by still uses the datetime column. dbo.getPrecioGranel receives the averaged
            // price together with the product's size and unit.
            sql = "select " + filtro_top + " convert(numeric(10,0),avg(d.precio_unitario)) " +
                    //0
                  "as 'Precio Unitario', " +
                    //1
                  "convert(varchar,o.fecha_compra,105) as 'Tiempo', " +
                    //2
                  " d.cod_producto as [Código Producto], p.producto as Producto, p.tamano as [Tamaño],  " + 
                  "p.unidad_medida as [Unidad Medida], o.cod_orden as [Código Orden], " +
                  //7
                  "dbo.getPrecioGranel(convert(numeric(10,0),avg(d.precio_unitario)),p.TAMANO,p.UNIDAD_MEDIDA) as [Precio Granel] " +
                  "from detalle_pedido d, orden_compra o, aprobada a, direccion di, empresa e, producto p where d.cod_orden=o.cod_orden and o.cod_orden=a.cod_orden and o.anulada=0 " +
                  cod_producto + marca + " and d.cod_producto=p.cod_producto " +
                  "and di.cod_empresa=e.cod_empresa and o.cod_direccion=di.cod_direccion" +
                  empresa + direccion +
                  fecha1 +
                  " group by fecha_compra, d.cod_producto,p.producto, p.tamano,p.unidad_medida,o.cod_orden order by p.producto, o.fecha_compra";
            // GetTabla executes the parameterized command on the connection passed to the
            // SqlCommand constructor above.
            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            cmd.CommandText = sql;
            return cg.GetTabla(cmd);

        }//fin precioVSfechaCompra

        /// <summary>
        /// Entrega el gasto vs tiempo que corresponde a un proveedor determinado.
        /// </summary>
        /// <param name="nombre_fantasia">El nombre de fantasía que representa a la empresa proveedora.</param>
        /// <param name="direccion">La dirección que corresponde a la empresa proveedora.</param>
        public DataTable pagosVStiempo(
                string nombre_fantasia,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // This report builds no SqlCommand. The whole query, including the supplier name, is
            // plain text run through Consultas_2_Dimensiones_DT.
            string sql = "";
            string filtro_top = "";
            // Combined with the order by below, top 200 keeps the 200 earliest payment groups.
            if (primeros200) filtro_top = " top 200 ";
            // Here the "no filter" value for direccion is "Todas", not "Cualquiera" as in the
            // product reports. Alias d in this query is the direccion table.
            if (direccion.Equals("Todas"))
                direccion = "";
            else
                direccion = " and d.direccion='" + EscaparComillas(direccion) + "'";

            // The range is tested against o.fecha_pago, not fecha_compra. As elsewhere, both
            // bounds must be given or no date clause is added.
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                    fecha1 = " and o.fecha_pago" + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'";
                else
                    fecha1 = "";
            else
                fecha1 = "";
            
            // The supplier name is always filtered, with no sentinel value. Totals are grouped on
            // the full fecha_pago value: orders of 300 and 200 with the same fecha_pago give one
            // row of 500. Rows with the same day but different time parts form separate groups
            // that share the same dd-mm-yyyy label.
            sql = "select" + filtro_top + " sum(o.total) as 'Pagos Totales', convert(varchar,o.fecha_pago,105) as 'Fecha del Pago' from orden_compra o," +
                  " direccion d, empresa e, aprobada a where o.cod_direccion=d.cod_direccion and o.cod_orden=a.cod_orden and d.cod_empresa=e.cod_empresa" +
                  " and e.nombre_fantasia='" + EscaparComillas(nombre_fantasia) + "'" + direccion +
                  fecha1 +
                  " and o.anulada=0 group by o.fecha_pago order by o.fecha_pago";

            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            return cg.Consultas_2_Dimensiones_DT(SIC.S_ConexionBD.getConexion(), sql);
        }//fin pagosVStiempo

        /// <summary>
        /// Lista precios vs cantidad de un producto en particular.
        /// </summary>
        /// <param name="cod_producto">El código del producto que se quiere inspeccionar</param>
        /// <param name="marca">La marca del producto</param>
        /// <param name="primeros200">Indica si se quiere listar sólo los primeros 200</param>
        public DataTable precioVScantidad
            (
                string cod_producto,
                string marca,
                string empresa,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // Filters are built exactly as in precioVSfechaCompra, with the same sentinels and
            // alias e for empresa.
            string sql = "";
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";
            if (!marca.Equals("Cualquiera"))
                marca = " and d.marca='" + EscaparComillas(marca) + "'";
            else
                marca = "";
            if (!empresa.Equals("Todas"))
                empresa = " and e.nombre_fantasia='" + EscaparComillas(empresa) + "' ";
            else
                empresa = "";
            if (!direccion.Equals("Cualquiera"))
                direccion = " and di.direccion='" + EscaparComillas(direccion) + "' ";
            else
                direccion = "";
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                fecha1 = " and o.fecha_compra"
                 + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'";
                else
                    fecha1 = "";
            else
                fecha1 = "";
            // As in the other product reports, only the product code is sent as a parameter.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            if(cod_producto == null) cod_producto = "";
            else if (!cod_producto.Equals(""))
            {
                cmd.Parameters.AddWithValue("@cod_producto", cod_producto);
                cod_producto = " and d.cod_producto=@cod_producto";
            }

           // No aggregate appears in the select list, so the group by over every selected column
           // only merges identical rows. For example, one order holding the same product twice at
           // the same price and quantity shows once. Ordering by code and then cantidad lays out
           // each product's price against increasing quantity. Here the anulada test sits after
           // the date clause instead of inside the fixed join, which makes no difference to the
           // result.
           sql = " select" + filtro_top + " convert(numeric(10,0),d.precio_unitario) " +
                    //0
                  "as 'Precio Unitario', d.cantidad as Cantidad," +
                    //1
                  " d.cod_producto as [Código Producto], p.producto as Producto, o.cod_orden as [Código Orden] from  detalle_pedido d, orden_compra o, aprobada a, direccion di, empresa e, producto p where d.cod_orden=o.cod_orden and o.cod_orden=a.cod_orden " +
                  cod_producto + marca +
                  fecha1 + " and anulada=0 and di.cod_empresa=e.cod_empresa and o.cod_direccion=di.cod_direccion" +
                  empresa + direccion + " and d.cod_producto=p.cod_producto " +
                  " group by d.precio_unitario, d.cantidad, d.cod_producto, p.producto, o.cod_orden " +
                  " order by d.cod_producto, d.cantidad";

            // GetTabla runs the command that carries the optional @cod_producto parameter.
            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            cmd.CommandText = sql;
            return cg.GetTabla(cmd);
        }//fin precioVScantidad


        /// <summary>
        /// Entrega el precio ponderado vs año que corresponde a un producto determinado.
        /// </summary>
        /// <param name="cod_producto">El código del producto que se quiere inspeccionar</param>
        /// <param name="marca">La marca del producto</param>
        /// <param name="empresa">El nombre de fantasía que representa a la empresa</param>
        /// <param name="direccion">La dirección de la empresa</param>
        /// <param name="fecha1">Fecha Inicio</param>
        /// <param name="fecha2">Fecha Hasta</param>
        /// <param name="primeros200">Indica si se quiere listar sólo los primeros 200</param>
        public DataTable precioVSanio
            (
                string cod_producto,
                string marca,
                string empresa,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // Same filter construction as the earlier reports, but the empresa fragment uses alias
            // em, matching "empresa em" in this query's from list. Fragments copied between
            // methods must keep the alias of the query they join.
            string sql = "";
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";
            if (!marca.Equals("Cualquiera"))
                marca = " and d.marca='" + EscaparComillas(marca) + "'";
            else
                marca = "";
            if (!empresa.Equals("Todas"))
                empresa = " and em.nombre_fantasia='" + EscaparComillas(empresa) + "' ";
            else
                empresa = "";
            if (!direccion.Equals("Cualquiera"))
                direccion = " and di.direccion='" + EscaparComillas(direccion) + "' ";
            else
                direccion = "";
            // The date clause again targets o.fecha_compra and extends the end bound to the last
            // second of its day.
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                fecha1 = " and o.fecha_compra"
                 + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'";
                else
                fecha1 = "";
            else
                fecha1 = "";
            // The parameterized product filter is built the same way in every weighted-price
            // report.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            if(cod_producto == null) cod_producto = "";
            else if (!cod_producto.Equals(""))
            {
                cmd.Parameters.AddWithValue("@cod_producto", cod_producto);
                cod_producto = " and d.cod_producto=@cod_producto";
            }
            // The weighted price divides summed line totals by summed quantities for each product
            // and year. For example, lines with total_unitario 1000 and 400 and cantidad 10 and 2
            // give 1400/12, against 150 for a plain average of 100 and 200. A group whose cantidad
            // sum is 0 makes the division raise a divide-by-zero error. The expression is repeated
            // inside dbo.getPrecioGranel because a select-list alias cannot be reused in the same
            // select.
            sql = "select " + filtro_top + " convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)) as 'Precio Ponderado', " +
                    //0
                  "datepart(YEAR,o.fecha_compra) as 'Año', " +
                    //1
                  "d.cod_producto as [Código Producto], p.producto as [Producto], p.TAMANO as [Tamaño], p.UNIDAD_MEDIDA as [Unidad Medida], " +
                  //6
                  "dbo.getPrecioGranel(convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)),p.TAMANO,p.UNIDAD_MEDIDA) as [Precio Granel Ponderado] " +
                  " from detalle_pedido d, orden_compra o," +
                  " aprobada a, direccion di, empresa em, producto p where d.cod_orden=o.cod_orden and o.cod_orden=a.cod_orden and o.anulada=0 and o.COD_DIRECCION=di.COD_DIRECCION " +
                  " and di.COD_EMPRESA=em.COD_EMPRESA and d.cod_producto=p.cod_producto " +
                  cod_producto + marca +
                  fecha1 +
                  empresa + direccion +
                  " group by d.cod_producto, p.producto,datepart(YEAR,o.fecha_compra), p.tamano, p.unidad_medida order by d.cod_producto, datepart(YEAR,o.fecha_compra)";

            // The result has one row per product per calendar year, ordered by product code and
            // then year.
            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            cmd.CommandText = sql;
            return cg.GetTabla(cmd);
        }//fin precioVSanio


        /// <summary>
        /// Entrega el precio ponderado vs semestre que corresponde a un producto determinado.
        /// </summary>
        /// <param name="cod_producto">El código del producto que se quiere inspeccionar</param>
        /// <param name="marca">La marca del producto</param>
        /// <param name="empresa">El nombre de fantasía que representa a la empresa</param>
        /// <param name="direccion">La dirección de la empresa</param>
        /// <param name="fecha1">Fecha Inicio</param>
        /// <param name="fecha2">Fecha Hasta</param>
        /// <param name="primeros200">Indica si se quiere listar sólo los primeros 200</param>
        public DataTable precioVSsemestre
            (
                string cod_producto,
                string marca,
                string empresa,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // Filters are built as in precioVSanio, with em as the empresa alias.
            string sql = "";
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";
            if (!marca.Equals("Cualquiera"))
                marca = " and d.marca='" + EscaparComillas(marca) + "'";
            else
                marca = "";
            if (!empresa.Equals("Todas"))
                empresa = " and em.nombre_fantasia='" + EscaparComillas(empresa) + "' ";
            else
                empresa = "";
            if (!direccion.Equals("Cualquiera"))
                direccion = " and di.direccion='" + EscaparComillas(direccion) + "' ";
            else
                direccion = "";
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                    fecha1 = " and o.fecha_compra"
                     + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'";
                else
                    fecha1 = "";
            else
                fecha1 = "";
            // The product code is bound as @cod_producto only when a non-empty code was given.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            if(cod_producto == null) cod_producto = "";
            else if (!cod_producto.Equals(""))
            {
                cmd.Parameters.AddWithValue("@cod_producto", cod_producto);
                cod_producto = " and d.cod_producto=@cod_producto";
            }
            // The semester label is the year plus 1 for quarters 1 and 2, and 2 for quarters 3 and
            // 4: a purchase in August of year Y is in quarter 3 and gives 'Y-2'. Because the label
            // is a computed expression, group by and order by repeat it in full, and all three
            // copies must stay identical. Text ordering works because the suffix is always a
            // single digit.
            sql = "select " + filtro_top + " convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)) as 'Precio Ponderado', " +
		            //0 
                  "convert(varchar,datepart(year,o.fecha_compra)) + '-' + convert(varchar,case when datepart(QUARTER,o.fecha_compra) <=2 then 1 else 2 end) as 'Semestre', " +
		            //1 
                  "d.cod_producto as [Código Producto], p.producto as [Producto], p.TAMANO as [Tamaño], p.UNIDAD_MEDIDA as [Unidad Medida], " +
                  //6
                  "dbo.getPrecioGranel(convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)),p.TAMANO,p.UNIDAD_MEDIDA) as [Precio Granel Ponderado] " +
                  " from detalle_pedido d, orden_compra o," +
                  " aprobada a, direccion di, empresa em, producto p where d.cod_orden=o.cod_orden and o.cod_orden=a.cod_orden and o.anulada=0 and o.COD_DIRECCION=di.COD_DIRECCION " +
                  " and di.COD_EMPRESA=em.COD_EMPRESA and d.cod_producto=p.cod_producto " +
                  cod_producto + marca + 
                  fecha1 +
                  empresa + direccion + 
		" group by d.cod_producto, p.producto,  convert(varchar,datepart(year,o.fecha_compra)) + '-' + convert(varchar,case when datepart(QUARTER,o.fecha_compra) <=2 then 1 else 2 end), "+
				"p.tamano, p.unidad_medida  order by d.cod_producto, convert(varchar,datepart(year,o.fecha_compra))  + '-' + convert(varchar,case when datepart(QUARTER,o.fecha_compra) <=2 then 1 else 2 end) ";

            // Same execution path as the other weighted reports: GetTabla on the prepared command.
            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            cmd.CommandText = sql;
            return cg.GetTabla(cmd);
        }//fin precioVSsemestre


        /// <summary>
        /// Entrega el precio ponderado vs cuatrimestre que corresponde a un producto determinado.
        /// </summary>
        /// <param name="cod_producto">El código del producto que se quiere inspeccionar</param>
        /// <param name="marca">La marca del producto</param>
        /// <param name="empresa">El nombre de fantasía que representa a la empresa</param>
        /// <param name="direccion">La dirección de la empresa</param>
        /// <param name="fecha1">Fecha Inicio</param>
        /// <param name="fecha2">Fecha Hasta</param>
        /// <param name="primeros200">Indica si se quiere listar sólo los primeros 200</param>
        public DataTable precioVScuatrimestre
            (
                string cod_producto,
                string marca,
                string empresa,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // Filter fragments follow the same rules as the year and semester reports.
            string sql = "";
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";
            if (!marca.Equals("Cualquiera"))
                marca = " and d.marca='" + EscaparComillas(marca) + "'";
            else
                marca = "";
            if (!empresa.Equals("Todas"))
                empresa = " and em.nombre_fantasia='" + EscaparComillas(empresa) + "' ";
            else
                empresa = "";
            if (!direccion.Equals("Cualquiera"))
                direccion = " and di.direccion='" + EscaparComillas(direccion) + "' ";
            else
                direccion = "";
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                    fecha1 = " and o.fecha_compra"
                     + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'";
                else
                    fecha1 = "";
            else
                fecha1 = "";
            // A null cod_producto is turned into empty text so it can be concatenated below
            // without a product filter.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            if(cod_producto == null) cod_producto = "";
            else if (!cod_producto.Equals(""))
            {
                cmd.Parameters.AddWithValue("@cod_producto", cod_producto);
                cod_producto = " and d.cod_producto=@cod_producto";
            }
            // Months 1 to 4 give period 1, months 5 to 8 give 2 and months 9 to 12 give 3.
            // right('00'+n,2) pads the period to two digits, so May of year Y gives 'Y-02'. The
            // expression appears in the select, the group by and the order by, and the three must
            // match or SQL Server rejects the query.
            sql = "select " + filtro_top + " convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)) as 'Precio Ponderado', " +
		            //0 
                  "convert(varchar,datepart(year,o.fecha_compra)) + '-' + right('00'+convert(varchar,case when datepart(month,o.fecha_compra) <=4 then 1 when datepart(month,o.fecha_compra) between 5 and 8 then 2 else 3 end ),2) as 'Cuatrimestre', " +
		            //1 
                  "d.cod_producto as [Código Producto], p.producto as [Producto], p.TAMANO as [Tamaño], p.UNIDAD_MEDIDA as [Unidad Medida], " +
                  //6
                  "dbo.getPrecioGranel(convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)),p.TAMANO,p.UNIDAD_MEDIDA) as [Precio Granel Ponderado] " +
                  " from detalle_pedido d, orden_compra o," +
                  " aprobada a, direccion di, empresa em, producto p where d.cod_orden=o.cod_orden and o.cod_orden=a.cod_orden and o.anulada=0 and o.COD_DIRECCION=di.COD_DIRECCION " +
                  " and di.COD_EMPRESA=em.COD_EMPRESA and d.cod_producto=p.cod_producto " +
                  cod_producto + marca + 
                  fecha1 +
                  empresa + direccion + 
		" group by d.cod_producto, p.producto,  convert(varchar,datepart(year,o.fecha_compra)) + '-' + right('00'+convert(varchar,case when datepart(month,o.fecha_compra)  <=4 then 1 when datepart(month,o.fecha_compra) between 5 and 8 then 2 else 3 end ),2), "+
				"p.tamano, p.unidad_medida order by d.cod_producto, convert(varchar,datepart(year,o.fecha_compra)) + '-' + right('00'+convert(varchar,case when datepart(month,o.fecha_compra) <=4 then 1 when datepart(month,o.fecha_compra) between 5 and 8 then 2 else 3 end ),2)";

            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            cmd.CommandText = sql;
            return cg.GetTabla(cmd);
        }//fin precioVScuatrimestre


        /// <summary>
        /// Entrega el precio ponderado vs trimestre que corresponde a un producto determinado.
        /// </summary>
        /// <param name="cod_producto">El código del producto que se quiere inspeccionar</param>
        /// <param name="marca">La marca del producto</param>
        /// <param name="empresa">El nombre de fantasía que representa a la empresa</param>
        /// <param name="direccion">La dirección de la empresa</param>
        /// <param name="fecha1">Fecha Inicio</param>
        /// <param name="fecha2">Fecha Hasta</param>
        /// <param name="primeros200">Indica si se quiere listar sólo los primeros 200</param>
        public DataTable precioVStrimestre
            (
                string cod_producto,
                string marca,
                string empresa,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // Filters again use the em alias and the same sentinel values.
            string sql = "";
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";
            if (!marca.Equals("Cualquiera"))
                marca = " and d.marca='" + EscaparComillas(marca) + "'";
            else
                marca = "";
            if (!empresa.Equals("Todas"))
                empresa = " and em.nombre_fantasia='" + EscaparComillas(empresa) + "' ";
            else
                empresa = "";
            if (!direccion.Equals("Cualquiera"))
                direccion = " and di.direccion='" + EscaparComillas(direccion) + "' ";
            else
                direccion = "";
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                fecha1 = " and o.fecha_compra"
                 + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'";
                else
                fecha1 = "";
            else
                fecha1 = "";
            // The command gets its text only after the product parameter is attached.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            if(cod_producto == null) cod_producto = "";
            else if (!cod_producto.Equals(""))
            {
                cmd.Parameters.AddWithValue("@cod_producto", cod_producto);
                cod_producto = " and d.cod_producto=@cod_producto";
            }
            // The label is the year, a dash and datepart(QUARTER), unpadded since quarters run 1
            // to 4: a purchase in November of year Y gives 'Y-4'. As in the other period reports,
            // the label expression is repeated in the group by and the order by.
            sql = "select " + filtro_top + " convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)) as 'Precio Ponderado', " +
		            //0 
                  "convert(varchar,datepart(year,o.fecha_compra)) + '-' + convert(varchar,datepart(QUARTER,o.fecha_compra)) as 'Trimestre', " +
		            //1 
                  "d.cod_producto as [Código Producto], p.producto as [Producto], p.TAMANO as [Tamaño], p.UNIDAD_MEDIDA as [Unidad Medida], " +
                  //6
                  "dbo.getPrecioGranel(convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)),p.TAMANO,p.UNIDAD_MEDIDA) as [Precio Granel Ponderado] " +
                  " from detalle_pedido d, orden_compra o," +
                  " aprobada a, direccion di, empresa em, producto p where d.cod_orden=o.cod_orden and o.cod_orden=a.cod_orden and o.anulada=0 and o.COD_DIRECCION=di.COD_DIRECCION " +
                  " and di.COD_EMPRESA=em.COD_EMPRESA and d.cod_producto=p.cod_producto " +
                  cod_producto + marca +
                  fecha1 +
                  empresa + direccion +
		" group by d.cod_producto, p.producto, "+
                    "convert(varchar,datepart(year,o.fecha_compra)) + '-' + convert(varchar,datepart(QUARTER,o.fecha_compra)), " +
				"p.tamano, p.unidad_medida  order by d.cod_producto, convert(varchar,datepart(year,o.fecha_compra)) + '-' + convert(varchar,datepart(QUARTER,o.fecha_compra))";

            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            cmd.CommandText = sql;
            return cg.GetTabla(cmd);
        }//fin precioVStrimestre
                            
       			  
        /// <summary>
        /// Entrega el precio ponderado vs mes que corresponde a un producto determinado.
        /// </summary>
        /// <param name="cod_producto">El código del producto que se quiere inspeccionar</param>
        /// <param name="marca">La marca del producto</param>
        /// <param name="empresa">El nombre de fantasía que representa a la empresa</param>
        /// <param name="direccion">La dirección de la empresa</param>
        /// <param name="fecha1">Fecha Inicio</param>
        /// <param name="fecha2">Fecha Hasta</param>
        /// <param name="primeros200">Indica si se quiere listar sólo los primeros 200</param>
        public DataTable precioVSmes
            (
                string cod_producto,
                string marca,
                string empresa,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // Filters are built as in the other period reports.
            string sql = "";
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";
            if (!marca.Equals("Cualquiera"))
                marca = " and d.marca='" + EscaparComillas(marca) + "'";
            else
                marca = "";
            if (!empresa.Equals("Todas"))
                empresa = " and em.nombre_fantasia='" + EscaparComillas(empresa) + "' ";
            else
                empresa = "";
            if (!direccion.Equals("Cualquiera"))
                direccion = " and di.direccion='" + EscaparComillas(direccion) + "' ";
            else
                direccion = "";
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                fecha1 = " and o.fecha_compra"
                 + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'";
                else
                fecha1 = "";
            else
                fecha1 = "";
            // The optional product parameter is prepared exactly as in the quarter report.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            if(cod_producto == null) cod_producto = "";
            else if (!cod_producto.Equals(""))
            {
                cmd.Parameters.AddWithValue("@cod_producto", cod_producto);
                cod_producto = " and d.cod_producto=@cod_producto";
            }
            // The month is padded to two digits with right('00'+...,2), so July of year Y gives
            // 'Y-07'. The padding keeps text order equal to calendar order, placing 'Y-10' after
            // 'Y-09' instead of before 'Y-2'.
            sql = "select " + filtro_top + " convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)) as 'Precio Ponderado', " +
		            //0 
                  "convert(varchar,datepart(year,o.fecha_compra)) +  '-' + right('00'+convert(varchar,datepart(month,o.fecha_compra)),2) as 'Mes', " +
		            //1 
                  "d.cod_producto as [Código Producto], p.producto as [Producto], p.TAMANO as [Tamaño], p.UNIDAD_MEDIDA as [Unidad Medida], " +
                  //6
                  "dbo.getPrecioGranel(convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)),p.TAMANO,p.UNIDAD_MEDIDA) as [Precio Granel Ponderado] " +
                  " from detalle_pedido d, orden_compra o," +
                  " aprobada a, direccion di, empresa em, producto p where d.cod_orden=o.cod_orden and o.cod_orden=a.cod_orden and o.anulada=0 and o.COD_DIRECCION=di.COD_DIRECCION " +
                  " and di.COD_EMPRESA=em.COD_EMPRESA and d.cod_producto=p.cod_producto " +
                  cod_producto + marca + 
                  fecha1 +
                  empresa + direccion + 
					" group by d.cod_producto, p.producto, convert(varchar,datepart(year,o.fecha_compra)) + '-' + right('00'+convert(varchar,datepart(month,o.fecha_compra)),2), p.TAMANO,p.UNIDAD_MEDIDA "+
				 " order by d.cod_producto, convert(varchar,datepart(year,o.fecha_compra)) + '-' + right('00'+convert(varchar,datepart(month,o.fecha_compra)),2)";

            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            cmd.CommandText = sql;
            return cg.GetTabla(cmd);
        }//fin precioVSmes


        /// <summary>
        /// Entrega el precio ponderado que corresponde a un producto determinado.
        /// </summary>
        /// <param name="cod_producto">El código del producto que se quiere inspeccionar</param>
        /// <param name="marca">La marca del producto</param>
        /// <param name="empresa">El nombre de fantasía que representa a la empresa</param>
        /// <param name="direccion">La dirección de la empresa</param>
        /// <param name="fecha1">Fecha Inicio</param>
        /// <param name="fecha2">Fecha Hasta</param>
        /// <param name="primeros200">Indica si se quiere listar sólo los primeros 200</param>
        public DataTable precioPonderado
            (
                string cod_producto,
                string marca,
                string empresa,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // Filtering mirrors the period reports; only the grouping differs.
            string sql = "";
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";
            
            if (!marca.Equals("Cualquiera"))
                marca = " and d.marca='" + EscaparComillas(marca) + "'";
            else
                marca = "";
            if (!empresa.Equals("Todas"))
                empresa = " and em.nombre_fantasia='" + EscaparComillas(empresa) + "' ";
            else
                empresa = "";
            if (!direccion.Equals("Cualquiera"))
                direccion = " and di.direccion='" + EscaparComillas(direccion) + "' ";
            else
                direccion = "";
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                    fecha1 = " and o.fecha_compra"
                     + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'";
                else
                    fecha1 = "";
            else
                fecha1 = "";
            // A non-empty product code becomes the @cod_producto parameter.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            if(cod_producto == null) cod_producto = "";
            else if (!cod_producto.Equals(""))
            {
                cmd.Parameters.AddWithValue("@cod_producto", cod_producto);
                cod_producto = " and d.cod_producto=@cod_producto";
            }
            // With no period column, each product gets one weighted price over the whole filtered
            // range, ordered by product name, followed by the bulk price that dbo.getPrecioGranel
            // derives from it. The product code and name come first so the two prices sit at the
            // end of each row.
            sql = " select" + filtro_top + " d.COD_PRODUCTO as [Código Producto], p.PRODUCTO as Producto, p.TAMANO as [Tamaño], p.UNIDAD_MEDIDA as [Unidad Medida], " +
                  //4
                  "convert(numeric(10,0),sum(d.TOTAL_UNITARIO)/sum(d.CANTIDAD)) as [Precio Ponderado], " +
                  //5
                  "dbo.getPrecioGranel(convert(numeric(10,0),sum(d.TOTAL_UNITARIO)/sum(d.CANTIDAD)),p.TAMANO,p.UNIDAD_MEDIDA) as [Precio Granel Ponderado] " +
                  " from " +
                  "DETALLE_PEDIDO d, ORDEN_COMPRA o, APROBADA a, DIRECCION di, EMPRESA em, PRODUCTO p " +
                  "where d.COD_ORDEN=o.COD_ORDEN and o.COD_ORDEN=a.COD_ORDEN and o.ANULADA=0 " +
                  " and o.COD_DIRECCION=di.COD_DIRECCION and di.COD_EMPRESA=em.COD_EMPRESA and d.COD_PRODUCTO=p.COD_PRODUCTO" +
                  cod_producto + marca + 
                  fecha1 +
                  empresa + direccion + 
                  " group by d.COD_PRODUCTO, p.PRODUCTO, p.TAMANO,p.UNIDAD_MEDIDA  order by p.PRODUCTO";

            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            cmd.CommandText = sql;
            return cg.GetTabla(cmd);
        }//fin precioPonderado


        /// <summary>
        /// Entrega el precio ponderado vs proveedor que corresponde a un producto determinado.
        /// </summary>
        /// <param name="cod_producto">El código del producto que se quiere inspeccionar</param>
        /// <param name="marca">La marca del producto</param>
        /// <param name="empresa">El nombre de fantasía que representa a la empresa</param>
        /// <param name="direccion">La dirección de la empresa</param>
        /// <param name="fecha1">Fecha Inicio</param>
        /// <param name="fecha2">Fecha Hasta</param>
        /// <param name="primeros200">Indica si se quiere listar sólo los primeros 200</param>
        public DataSet precioVSproveedor
            (
                string cod_producto,
                string marca,
                string empresa,
                string direccion,
                string fecha1,
		        string fecha2,
                bool primeros200
            )
        {
            // Filters are built as in precioVSfechaCompra, using alias e for empresa.
            string sql = "";
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";
            
            if (!marca.Equals("Cualquiera"))
                marca = " and d.marca='" + EscaparComillas(marca) + "'";
            else
                marca = "";
            // In this query e is the buying company while p is proveedor and pd is producto. So
            // e.nombre_fantasia filters the buyer, and p.nombre_fantasia is the supplier shown in
            // the results.
            if (!empresa.Equals("Todas"))
                empresa = " and e.nombre_fantasia='" + EscaparComillas(empresa) + "' ";
            else
                empresa = "";
            if (!direccion.Equals("Cualquiera"))
                direccion = " and di.direccion='" + EscaparComillas(direccion) + "' ";
            else
                direccion = "";
            if (!fecha1.Equals("Cualquiera") && !fecha2.Equals("Cualquiera"))
                if (!fecha1.Equals("  -  -") && !fecha2.Equals("  -  -"))
                    fecha1 = " and o.fecha_compra"
                     + " between '" + EscaparComillas(fecha1) + "' and '" + EscaparComillas(fecha2) + " 23:59:59'"; 
                else
                    fecha1 = "";
            else
                fecha1 = "";
            // The product parameter is attached before the SQL text is assigned, as in the other
            // reports.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            if(cod_producto == null) cod_producto = "";
            else if (!cod_producto.Equals(""))
            {
                cmd.Parameters.AddWithValue("@cod_producto", cod_producto);
                cod_producto = " and d.cod_producto=@cod_producto";
            }
            // Grouping by supplier name and product yields one weighted price per supplier per
            // product. Ordering by product, then by that price ascending, lists the lowest-priced
            // supplier first within each product, with the supplier name as the final tie-break.
            sql="select" + filtro_top + " convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)) as 'Precio Ponderado', " +
                //0
                "p.nombre_fantasia as 'Proveedor', d.cod_producto as [Código Producto], pd.producto as Producto " +
                //1
                " from orden_compra o, detalle_pedido d, proveedor p, aprobada a, direccion di, empresa e, producto pd " +
                "where o.cod_proveedor=p.cod_proveedor and o.cod_orden=d.cod_orden and o.anulada=0 and o.cod_orden=a.cod_orden " +
                "and di.cod_empresa=e.cod_empresa and o.cod_direccion=di.cod_direccion and d.cod_producto=pd.cod_producto" +
                cod_producto + marca + empresa + direccion +
                fecha1 +
                " group by p.nombre_fantasia, d.cod_producto, pd.producto order by d.cod_producto, convert(numeric(10,0),sum(d.total_unitario)/sum(d.cantidad)),p.nombre_fantasia "; 

            S_ConsultasGenericas cg = new S_ConsultasGenericas();
            cmd.CommandText = sql;
            // The single result table is wrapped in a new DataSet, so callers read it as
            // Tables[0].
            DataSet ds = new DataSet();
            ds.Tables.Add(cg.GetTabla(cmd));
            return ds;
        }//fin precioVSproveedor

        /// <summary>
        /// Returns, as text, the remaining purchase allowance for the current month of the database
        /// login running the session, at one company address.
        /// </summary>
        public string miSaldo(string empresa, string direccion)
        {
            // The batch first stores the session login's monto_autorizado and cod_direccion for
            // the address found from empresa and direccion. It then subtracts the total of that
            // user's approved, non-cancelled orders for that address in the current month and
            // year. With 500000 authorized and orders of 120000 and 80000 the result is 300000.
            // With no autorizado row, @usuario stays NULL, no orders match, and isnull makes the
            // result 0. If the address lookup returns more than one row, SQL Server raises an
            // error.
            string sql = " declare @usuario varchar(30), @cod_direccion smallint,@monto int, @saldo int; "
                    + " select @usuario=nombre_usuario,@monto=monto_autorizado,@cod_direccion=cod_direccion "
                    + " from autorizado where nombre_usuario=system_user "
                    + " and cod_direccion =  (select cod_direccion from direccion,empresa where empresa.cod_empresa=direccion.cod_empresa and nombre_fantasia='"+EscaparComillas(empresa)+"' and direccion='"+EscaparComillas(direccion)+"') "
                    + "select isnull(@monto,0)-isnull(sum(o.total),0) from orden_compra o, aprobada a "
                    + " where o.cod_orden=a.cod_orden "
                    + " and o.anulada=0 and a.nombre_usuario=@usuario and o.cod_direccion=@cod_direccion "
                    + " and datepart(month,getdate())=datepart(month,o.fecha_compra) "
                    + " and datepart(year,getdate())=datepart(year,o.fecha_compra)";
            // The first value of the one-column result is returned as text; all arithmetic happens
            // on the server.
            return new S_ConsultasGenericas().Consultas_1_Dimension(SIC.S_ConexionBD.getConexion(), sql).ToArray().GetValue(0).ToString();
        }//fin saldo

        /// <summary>
        /// Computes the same allowance as miSaldo for the user whose usuario.NOMBRE_COMPLETO equals
        /// nombre_completo, instead of the session login.
        /// </summary>
        public string getSaldo(string empresa, string direccion,string nombre_completo)
        {
            // Orders are matched by joining aprobada to usuario on the full name rather than by
            // @usuario. Only purchases whose month and year both equal those of getdate() are
            // subtracted.
            string sql = " declare @usuario varchar(30), @cod_direccion smallint,@monto int, @saldo int; "
                    + " select @usuario=usuario.nombre_usuario,@monto=monto_autorizado,@cod_direccion=cod_direccion "
                    + " from autorizado, usuario where autorizado.NOMBRE_USUARIO =USUARIO.NOMBRE_USUARIO and USUARIO.NOMBRE_COMPLETO='" + EscaparComillas(nombre_completo) + "' "
                    + " and cod_direccion =  (select cod_direccion from direccion,empresa where empresa.cod_empresa=direccion.cod_empresa and nombre_fantasia='"+EscaparComillas(empresa)+"' and direccion='"+EscaparComillas(direccion)+"') "
                    + "select isnull(@monto,0)-isnull(sum(o.total),0) from orden_compra o, aprobada a, usuario u "
                    + " where o.cod_orden=a.cod_orden "
                    + " and o.anulada=0 and a.NOMBRE_USUARIO=u.NOMBRE_USUARIO and u.NOMBRE_COMPLETO='" + EscaparComillas(nombre_completo) + "' and o.cod_direccion=@cod_direccion "
                    + " and datepart(month,getdate())=datepart(month,o.fecha_compra) "
                    + " and datepart(year,getdate())=datepart(year,o.fecha_compra)";
            // The first value returned by Consultas_1_Dimension is converted to text and returned.
            return new S_ConsultasGenericas().Consultas_1_Dimension(SIC.S_ConexionBD.getConexion(), sql).ToArray().GetValue(0).ToString();
        }//fin saldo

        /// <summary>
        /// Lists the session login's approved, non-cancelled purchases at one address for the
        /// current month, totalled per day.
        /// </summary>
        public DataTable misCompras(string empresa, string direccion)
        {
            // Grouping and ordering use the dd-mm-yyyy text, which sorts correctly here because
            // every row shares the same month and year. If empresa and direccion match no address,
            // the subquery yields NULL and no rows come back.
            string sql = " select sum(total) as 'Total Compras',convert(varchar,fecha_compra,105) as 'Fecha' "
                    + " from orden_compra o, aprobada a where o.cod_orden=a.cod_orden and o.anulada=0 and a.nombre_usuario=system_user "
                    + " and datepart(month,fecha_compra)=datepart(month,getdate()) and datepart(year,fecha_compra)=datepart(year,getdate()) "
                    + " and o.cod_direccion=(select cod_direccion from direccion,empresa where direccion.cod_empresa=empresa.cod_empresa and empresa.nombre_fantasia='"+EscaparComillas(empresa)+"' and direccion.direccion='"+EscaparComillas(direccion)+"') "
                    + " group by convert(varchar,fecha_compra,105) order by convert(varchar,fecha_compra,105)";
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(SIC.S_ConexionBD.getConexion(), sql);
        }

        /// <summary>
        /// Passes the search through to BuscarCualquierColumna, which receives the column, the
        /// value, the extra filter, the top-200 flag and the connection.
        /// </summary>
        public DataTable getListadoPrecios(string filtroValor, string columna, string filtroAdicional,
            bool primeros200)
        {
            // This method only supplies the fixed source name "getListadoPrecios", the "Código
            // Orden" column name and the order text, passed as written.
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna,
                                    filtroValor, string.Empty,
                                    filtroAdicional, "Producto, [Fecha de Compra] desc",
                                    "getListadoPrecios", "Código Orden", primeros200,
                                    S_ConexionBD.getConexion());
        }//fin getListadoPrecios

        /// <summary>
        /// Same delegation as getListadoPrecios with different fixed arguments.
        /// </summary>
        public DataTable getListadoPrecios2(string filtroValor, string columna, string filtroAdicional,
            bool primeros200)
        {
            // Differs from getListadoPrecios in the source name, the "Código Formato" column and
            // an order text that here includes its own "order by" prefix.
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna,
                                    filtroValor, string.Empty,
                                    filtroAdicional, "order by [Producto],[Identificación o Marca],[Proveedor],[Fecha desde]",
                                    "getListadoPrecios2", "Código Formato", primeros200,
                                    S_ConexionBD.getConexion());
        }//fin getListadoPrecios2

        /// <summary>
        /// Lists order-tracking rows from dbo.getControlOC, filtered on one column, on all columns
        /// or by a caller-written condition.
        /// </summary>
        public DataTable getControlOC(
            string filtroValor, 
            string columna, 
            string filtroAdicional,
            bool primeros200)
        {
            // Without an order by below, top 200 leaves the choice of rows to the server.
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";
            // A null filtroAdicional becomes empty text. Any other value is appended verbatim
            // after the column filter, so it must start with its own " and ".
            if(filtroAdicional == null) filtroAdicional = "";
            // Three modes: "Cualquiera" searches the value as a substring in all nine columns, and
            // "Avanzado" appends filtroValor as written after one space, so it must be a complete
            // condition starting with "and". Any other column name is bracket-quoted, with "]"
            // doubled, and compared with like against the value as given. In that last mode no %
            // is added, so the caller supplies any wildcards.
            if (columna.Equals("Cualquiera"))
            {
                // Quotes are doubled once here, before the value is inserted nine times; a value
                // of 12 matches a row when any column's text contains "12".
                filtroValor = EscaparComillas(filtroValor);
                filtroValor = " and ([Código Orden] like '%" + filtroValor + "%' "
                            + "or [Razón Social] like '%" + filtroValor + "%' "
                            + "or [Fecha de Compra] like '%" + filtroValor + "%' "
                            + "or  [Fecha de Egreso] like '%" + filtroValor + "%' "
                            + "or [Fecha de Ingreso de Productos] like '%" + filtroValor + "%' "
                            + "or [Días Atraso Entrega] like '%" + filtroValor + "%' "
                            + "or  [Fecha de Pago Orden] like '%" + filtroValor + "%' "
                            + "or [Fecha de Recepción Factura] like '%" + filtroValor + "%' "
                            + "or [Fecha del Documento de Pago] like '%" + filtroValor + "%')";
            }
            else if (columna.Equals("Avanzado"))
                filtroValor = " " + filtroValor;
            else
                filtroValor = " and ["+columna.Replace("]", "]]")+"] like '"+EscaparComillas(filtroValor)+"'";

            // The where clause starts with [Código Orden]=[Código Orden] so every optional filter
            // can begin with " and ". That comparison holds for every row whose order code is not
            // NULL.
            string sql = " select " + filtro_top + " [Código Orden], [Razón Social], [Fecha de Compra], [Fecha de Egreso], "
                       + "[Fecha de Ingreso de Productos], [Días Atraso Entrega], "
                       + " [Fecha de Pago Orden], [Fecha de Recepción Factura], [Fecha del Documento de Pago] "
                       + " from dbo.getControlOC where [Código Orden]=[Código Orden] "
                       + filtroValor + filtroAdicional;

            // The query text is run directly, with no parameters.
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(SIC.S_ConexionBD.getConexion(), sql);
        }//fin getControlOC

        /// <summary>
        /// Sirve para actualizar los precios en un reporte elaborado desde excel
        /// </summary>
        /// <returns>dt con los precios ponderados</returns>
        public DataTable getPreciosPonderados(
            DataTable dt_importados,
            string empresa,
            string direccion,
            string fecha_desde,
            string fecha_hasta,
            bool primeros200)
        {
            // top 200 follows the order by p.producto below, so the first 200 products by name are
            // kept.
            string filtro_top = "";
            if (primeros200) filtro_top = " top 200 ";

            // The command collects one parameter per imported row before its text is set.
            SqlCommand cmd = new SqlCommand("", SIC.S_ConexionBD.getConexion());
            string productos = "";
            // Each row's first column becomes one parameter. The name is read from
            // Parameters.Count before AddWithValue, so both uses see the same number: three rows
            // produce "@p0,@p1,@p2," and parameters @p0 to @p2.
            foreach (DataRow dr in dt_importados.Rows)
            {
                productos += "@p" + cmd.Parameters.Count + ",";
                cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, dr[0]);
            }
            // The trailing comma is removed. An empty table yields "null", and "in (null)" matches
            // no product, so the result is empty rather than a syntax error.
            if (productos.Length > 0) productos = productos.Remove(productos.Length-1, 1);
            else productos = "null";

            // Unlike the other reports, empresa, direccion and both dates are always applied, with
            // no sentinel values. The weighted price keeps one decimal through numeric(10,1), and
            // sum(d.CANTIDAD) gives the total quantity bought per product in the range.
            string sql = "select " + filtro_top + " d.cod_producto as 'Código de Producto', " +
                         //0
                         "p.producto as 'Producto', " +
                         //1
                         "convert(numeric(10,1),sum(d.total_unitario)/sum(d.cantidad)) as 'Precio Unitario Ponderado', " +
                         //2
                         "p.tamano as 'Tamaño', " +
                         //3
                         "p.unidad_medida as 'Unidad de Medida', p.tipo_producto as 'Tipo de Producto', sum(d.CANTIDAD) as 'Cantidad' " +
                         //4 5 6
                         "from detalle_pedido d, orden_compra o, producto p, aprobada a,direccion di, EMPRESA em " +
                         "where d.cod_orden=o.cod_orden and d.cod_producto=p.cod_producto and o.anulada=0 and a.cod_orden=o.cod_orden"+
                         " and o.COD_DIRECCION=di.COD_DIRECCION and di.COD_EMPRESA=em.COD_EMPRESA and " +
                         "o.FECHA_COMPRA between '"+EscaparComillas(fecha_desde)+"' and '"+EscaparComillas(fecha_hasta)+" 23:59:59' and di.DIRECCION='"+EscaparComillas(direccion)+"' and "+
                         "em.NOMBRE_FANTASIA='"+EscaparComillas(empresa)+"' and d.cod_producto in ("+productos+") group by d.cod_producto,p.producto, "+
                           "p.tamano, p.unidad_medida, p.tipo_producto order by p.producto";

            // GetTabla executes the command together with every @p parameter added above.
            cmd.CommandText = sql;
            return new S_ConsultasGenericas().GetTabla(cmd);
        }

        /// <summary>
        /// Lists products whose outflow from a warehouse over a date range is small compared with
        /// their stock plus inflow.
        /// </summary>
        internal DataTable getProductosBajaSalida(string fechaDesde, string fechaHasta)
        {
            // Both dates are quoted once here and then spliced many times into the query.
            fechaDesde = EscaparComillas(fechaDesde);
            fechaHasta = EscaparComillas(fechaHasta);
            // For each product and warehouse, ingresos are the INVENTARIO CANTIDAD for the month
            // and year of fechaDesde, or 0, plus all INGRESO in range. A month row counts when the
            // first day built from MES and ANIO lies in the range, so with a fechaDesde after the
            // 1st that month's movements are left out but its CANTIDAD is still used. The having
            // clause keeps groups with nonzero ingresos, which keeps the division defined, whose
            // egresos are under 0.2 of them. For example, 15 out against 50 plus 50 gives 15/100
            // and is listed. The subquery is written three times and all copies must agree.
            string sql = " select i.COD_PRODUCTO as [Código Producto], p.PRODUCTO as Producto,  b.DESCRIPCION as Bodega, " +
                        //0        1    2
                         " SUM(i.EGRESO) as [Total Egresos], isnull((select CANTIDAD from INVENTARIO where COD_BODEGA=b.COD_BODEGA and COD_PRODUCTO=p.COD_PRODUCTO" +
            " and MES=DATEPART(month,'" + fechaDesde + "') and ANIO=DATEPART(year,'" + fechaDesde + "') ),0) + SUM(isnull(i.INGRESO,0)) as [Total Ingresos Acum.] " +
                        //3
                         " from INVENTARIO i, PRODUCTO p, BODEGA b where i.COD_PRODUCTO=p.COD_PRODUCTO and i.COD_BODEGA=b.COD_BODEGA " +
                          " and convert(datetime,'01-'+str(i.MES)+'-'+str(i.ANIO)) between '" + fechaDesde + "' and '" + fechaHasta + " 23:59:59' " +
                          " group by i.COD_PRODUCTO, p.PRODUCTO, b.DESCRIPCION, p.COD_PRODUCTO, b.COD_BODEGA " +
                          " having (isnull((select CANTIDAD from INVENTARIO where COD_BODEGA=b.COD_BODEGA and COD_PRODUCTO=p.COD_PRODUCTO" +
            " and MES=DATEPART(month,'" + fechaDesde + "') and ANIO=DATEPART(year,'" + fechaDesde + "') ),0) + SUM(isnull(i.INGRESO,0)))<>0 " +
            " and SUM(i.EGRESO)/(isnull((select CANTIDAD from INVENTARIO where COD_BODEGA=b.COD_BODEGA and COD_PRODUCTO=p.COD_PRODUCTO" +
            " and MES=DATEPART(month,'" + fechaDesde + "') and ANIO=DATEPART(year,'" + fechaDesde + "') ),0) + SUM(isnull(i.INGRESO,0))) < 0.2 " +
                          " order by [Producto]";

            // The finished text is run without parameters through Consultas_2_Dimensiones_DT.
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(SIC.S_ConexionBD.getConexion(), sql);                        
        }//fin getProductosBajaSalida

        /// <summary>
        /// Duplica las comillas simples para usar el valor dentro de un literal SQL.
        /// </summary>
        private static string EscaparComillas(string valor)
        {
            // Only single quotes are changed, so ab'c becomes ab''c. Null comes back as null,
            // which C# string concatenation then treats as empty text.
            return valor == null ? null : valor.Replace("'", "''");
        }
    }//fin BD_Estadisticas
}
