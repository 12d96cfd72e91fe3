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

        /// <summary>
        /// Guarda la nota de un envío DTE (cabecera y líneas).
        /// </summary>
        internal void setNotaDTE(dte.DTE documento, Obj_EnvioDTE envio, DataTable empresas)
        {
            BD_Factura.setDocumentoDTE(con, "nota", documento, envio, empresas);
        }
    }
}
