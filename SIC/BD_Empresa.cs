/*
 * Reads the buying companies. getEmpresas returns a filtered list through
 * S_ConsultasGenericas.BuscarCualquierColumna, and getLogo returns a company's logo bytes from a
 * direct query. Both methods fetch a connection from S_ConexionBD on first use and keep it in the
 * field for later calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SIC
{
    /// <summary>
    /// Consultas de las empresas que compran.
    /// </summary>
    public class BD_Empresa
    {
        /// <summary>
        /// Given by the constructor or filled lazily; once set, every later call reuses it.
        /// </summary>
        private SqlConnection con = null;

        public BD_Empresa() { }
        public BD_Empresa(SqlConnection con)
        {
            this.con = con;
        }

        public DataTable getEmpresas(string filtroValor, string columna, string filtroAdicional, bool vigente, string orderBy)
        {
            if (con == null)
                con = S_ConexionBD.getConexion();
            // When vigente is true the column name "Vigente" is passed, otherwise an empty string.
            // A null filter or order is also sent as an empty string.
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, vigente ? "Vigente" : "", filtroAdicional ?? "", orderBy ?? "", "dbo.getEmpresas", "Código Empresa", false, con);
        }

        //Logo de la empresa; null si no tiene
        public byte[] getLogo(string codEmpresa)
        {
            if (con == null)
                con = S_ConexionBD.getConexion();
            SqlCommand cmd = new SqlCommand("select logo from empresa where cod_empresa=@cod_empresa", con);
            decimal cod;
            // A code that is not a number becomes DBNull, and "= NULL" matches no row under
            // default settings, so the method returns null.
            cmd.Parameters.AddWithValue("@cod_empresa", decimal.TryParse(codEmpresa, out cod) ? (object)cod : DBNull.Value);
            DataTable dt = new S_ConsultasGenericas().GetTabla(cmd);
            // A missing row and a NULL logo column both give null.
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
                return null;
            return (byte[])dt.Rows[0][0];
        }
    }
}
