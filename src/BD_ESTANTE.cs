/*
 * Reads and writes shelves (estante) and their containers (contenedor) in SQL Server. Read methods
 * build SQL text, pass any caller strings through Texto, and hand the query with a connection from
 * S_ConexionBD to S_ConsultasGenericas. Write methods call stored procedures with parameters and
 * open and close their own connection. The name lists return only rows with vigente=1, while the
 * grid queries return every row. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Obj_Compras;
using Util;

namespace SIC
{
    public class BD_Estante
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Higgins
        /// becomes O''Higgins.
        /// </summary>
        private static string Texto(object valor)
        {
            return Convert.ToString(valor).Replace("'", "''");
        }
        public DataTable getEstantes()
        {
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(),"select  e.cod_estante as 'Código Estante', em.NOMBRE_FANTASIA as 'Empresa', d.DIRECCION as 'Dirección', e.descripcion as 'Descripción', e.Vigente from estante e, DIRECCION d, EMPRESA em where e.cod_direccion=d.COD_DIRECCION and d.COD_EMPRESA=em.COD_EMPRESA");
        }
        public ArrayList getNombresEstantes(string cod_estante, bool todos)
        {
            if(!todos && !cod_estante.Equals(""))
                cod_estante = " and e.cod_estante='"+Texto(cod_estante)+"'";
            else
                cod_estante = "";
            return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(),"select descripcion from estante e where vigente=1 "+cod_estante+" order by descripcion");
        }
        /// <summary>
        /// Looks up shelves by the company's trade name and the address text rather than by their
        /// codes.
        /// </summary>
        public ArrayList getNombresEstantes(Obj_Empresa e, Obj_Direccion d)
        {
            return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(),"select descripcion from ESTANTE e,DIRECCION d, EMPRESA em where e.COD_DIRECCION=d.COD_DIRECCION and d.COD_EMPRESA=em.COD_EMPRESA and em.NOMBRE_FANTASIA='"+Texto(e.Nombre_Fantasia)+"' and d.DIRECCION='"+Texto(d.Direccion)+"' and e.vigente=1 order by descripcion");
        }
        /// <summary>
        /// Next free code is the highest existing code plus one, e.g. max 7 gives 8; isnull yields
        /// 1 when the table is empty. True picks shelves, false picks containers.
        /// </summary>
        public ArrayList getCodigoDisponible(bool estante)
        {
		    if(estante) return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(),"select isnull((select max(cod_estante)+1 from estante),1)");
	
		    else return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion(),"select isnull((select max(cod_contenedor)+1 from contenedor),1)");
        }
        public void setEstante(Obj_Estante oe, Obj_Direccion d, Obj_Empresa em)
        {
            SqlConnection cn = null;
            try
            {
                // Each call gets and opens its own connection, and the finally block closes it.
                cn = S_ConexionBD.getConexion();
                cn.Open();
                SqlCommand cmd = new SqlCommand("exec dbo.setEstante @cod_estante,@empresa,@direccion,@descripcion,@vigente",cn);
                // The null-coalescing maps null fields to DBNull.Value, because ADO.NET sends no
                // parameter value for a plain null.
                cmd.Parameters.AddWithValue("@cod_estante",(object)oe.Cod_Estante ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@empresa",(object)em.Nombre_Fantasia ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@direccion",(object)d.Direccion ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@descripcion",(object)oe.Descripcion_Estante ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@vigente",(object)oe.Vigente_Estante ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // Any failure, whether opening the connection or running the procedure, is
                // replaced by this exception, so the original exception is not passed on.
                throw new S_ComprasExcepcion("E","No se puede guardar la factura");
            }
            finally
            {
                if(cn!=null) cn.Close();
            }
        }
        public DataTable getContenedores()
        {
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(),"select c.cod_contenedor as 'Código Contenedor', e.descripcion as 'Estante', c.Mes, c.anio as 'Año', c.descripcion as 'Descripción', c.Vigente from contenedor c, estante e where c.cod_estante=e.cod_estante");
        }
        public void setContenedor(Obj_Estante oe, Obj_Tiempo t)
        {
            SqlConnection cn = null;
            try
            {
                cn = S_ConexionBD.getConexion();
                cn.Open();
                SqlCommand cmd = new SqlCommand("exec dbo.setContenedor @cod_contenedor,@estante,@descripcion,@mes,@anio,@vigente",cn);
                cmd.Parameters.AddWithValue("@cod_contenedor",(object)oe.Cod_Contenedor ?? DBNull.Value);
                // The shelf is passed by its description, not its code, so the procedure receives
                // only that text to identify it.
                cmd.Parameters.AddWithValue("@estante",(object)oe.Descripcion_Estante ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@descripcion",(object)oe.Descripcion_Contenedor ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@mes",(object)t.Mes ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@anio",(object)t.Anio ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@vigente",(object)oe.Vigente_Contenedor ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
            catch
            {
                throw new S_ComprasExcepcion("E","No se puede guardar la factura");
            }
            finally
            {
                if(cn!=null) cn.Close();
            }
        }
        public ArrayList getNombresContenedores(string nombre_estante)
        {
            // A null name drops the shelf filter and lists active containers on every active
            // shelf.
            if(nombre_estante!=null)
                nombre_estante = " and e.descripcion='"+Texto(nombre_estante)+"'";
            else
                nombre_estante = "";
            return new S_ConsultasGenericas().Consultas_1_Dimension(S_ConexionBD.getConexion()," select c.descripcion from contenedor c, estante e where c.cod_estante=e.cod_estante "+nombre_estante+" and e.vigente=1 and c.vigente=1 order by c.descripcion");
        }
        public string[,] getMesAnioContableContenedor(string nombre_estante, string nombre_contenedor)
        {
            // The month and year come back as a two-dimensional string array, matched by both
            // descriptions, with the shelf and the container both active.
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_Array(S_ConexionBD.getConexion(),"select c.MES,c.ANIO from CONTENEDOR c, ESTANTE e where c.COD_ESTANTE=e.COD_ESTANTE and c.DESCRIPCION='"+Texto(nombre_contenedor)+"' and e.DESCRIPCION='"+Texto(nombre_estante)+"' and e.vigente=1 and c.vigente=1");
        }
    }
}
