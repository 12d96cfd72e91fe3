using System.Data;
using System.Data.SqlClient;
using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Notas de crédito y débito de proveedores.
    /// </summary>
    public class BD_Nota
    {
        private SqlConnection con = null;

        public BD_Nota() { }
        public BD_Nota(SqlConnection con)
        {
            this.con = con;
        }

        public DataTable getNotas(string filtroValor, string columna, string filtroAdicional, bool top200, string orderBy)
        {
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, "", filtroAdicional, orderBy, "getNotas", "Código Nota", top200, con ?? S_ConexionBD.getConexion());
        }

        /// <summary>
        /// Guarda la nota de un envío DTE (cabecera y líneas).
        /// </summary>
        internal void setNotaDTE(dte.DTE documento, Obj_EnvioDTE envio, DataTable empresas)
        {
            BD_Factura.setDocumentoDTE(con, "nota", documento, envio, empresas);
        }
    }
}
