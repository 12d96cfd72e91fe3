using System.Data;

namespace SIC
{
    public class BD_Bodega
    {
        /// <summary>
        /// Bodegas que el usuario conectado puede ver (autorizado_bodega), con su dirección y
        /// empresa. vigente deja solo las vigentes.
        /// </summary>
        public DataTable getBodegas(string columna, string filtroValor, bool vigente, string filtroAdicional, string orderBy)
        {
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, vigente ? "Vigente" : string.Empty,
                " and [Código Bodega] in (select cod_bodega from autorizado_bodega where nombre_usuario=system_user)" + filtroAdicional,
                orderBy, "getBodegas", "Código Bodega", false, S_ConexionBD.getConexion());
        }
    }
}
