using System.Data;
using System.Data.SqlClient;

namespace SIC
{
    /// <summary>
    /// Consultas de productos (material, derivado, formato) y de lo que ofrecen los proveedores.
    /// </summary>
    public class BD_Producto
    {
        private SqlConnection con = null;

        public BD_Producto() { }

        private DataTable Buscar(string vista, string columnaCodigo, string columna, string filtroValor, bool vigente, string filtroAdicional, string orderBy, bool top200)
        {
            if (con == null)
                con = S_ConexionBD.getConexion();
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, vigente ? "Vigente" : "", filtroAdicional ?? "", orderBy ?? "", vista, columnaCodigo, top200, con);
        }

        //Formatos de producto con su material y derivado
        public DataTable getProductoMaterialDerivadoFormato(string columna, string filtroValor, bool vigente, string filtroAdicional, string orderBy, bool top200)
        {
            return Buscar("dbo.getProductoMaterialDerivadoFormato", "Código Formato", columna, filtroValor, vigente, filtroAdicional, orderBy, top200);
        }

        //Formatos de producto con los proveedores que los ofrecen (proveedor nulo si nadie lo ofrece)
        public DataTable getProductoMaterialDerivadoFormatoOfrece(string columna, string filtroValor, bool vigente, string filtroAdicional, string orderBy, bool top200)
        {
            return Buscar("dbo.getProductoMaterialDerivadoFormatoOfrece", "Código Formato", columna, filtroValor, vigente, filtroAdicional, orderBy, top200);
        }

        public DataTable getProductoMaterial(string columna, string filtroValor, bool vigente, string filtroAdicional, string orderBy, bool top200)
        {
            return Buscar("dbo.getProductoMaterial", "Código Material", columna, filtroValor, vigente, filtroAdicional, orderBy, top200);
        }

        public DataTable getProductoDerivado(string columna, string filtroValor, bool vigente, string filtroAdicional, string orderBy, bool top200)
        {
            return Buscar("dbo.getProductoDerivado", "Código Derivado", columna, filtroValor, vigente, filtroAdicional, orderBy, top200);
        }

        //Productos que ofrecen los proveedores (ojo: valor antes que columna)
        public DataTable getOfrece(string filtroValor, string columna, string filtroAdicional, string orderBy, bool top200)
        {
            return Buscar("dbo.getOfrece", "Código Formato", columna, filtroValor, false, filtroAdicional, orderBy, top200);
        }
    }
}
