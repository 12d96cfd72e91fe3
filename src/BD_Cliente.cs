/*
 * Looks up client records with the generic column search over getClienteSucursal, keyed on 'Código
 * Cliente', run as a restricted user on the main connection.
 */
namespace SIC
{
    using System.Data.SqlClient;

    public class BD_Cliente
    {


        internal System.Data.DataTable getClientes(string columna, string filtroValor, string filtroAdicional, string orderBy, bool top200)
        {

            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, string.Empty, filtroAdicional, orderBy, "getClienteSucursal", "Código Cliente", top200, "execute as user='usuario_consulta'", S_ConexionBD.getConexion());

        }

    }
}
