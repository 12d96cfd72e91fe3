/*
 * Builds a read-only detail view of one product format from its code. The constructor creates the
 * controls, blanks every value label, then loads all data before it returns. setData reads the
 * product row first and takes its material code and derived code from that row. It uses them to
 * query the material and derived tables, then binds two grids: who offers the format and its past
 * order lines. In each grid it hides or renames columns by name. Every query runs inside one try
 * block, so the first failure stops the rest of the loading.
 */
using System.Windows.Forms;
using Obj_Compras;
using Util;

namespace SIC
{
    /// <summary>
    /// Formulario que permite visualizar el detalle de un producto.
    /// </summary>
    public partial class G_DetalleProducto : Form
    {
        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        /// <param name="codProducto">Codigo formato producto.</param>
        public G_DetalleProducto(string codProducto)
        {
            // Must come first: limpiar and setData write to labels that InitializeComponent
            // creates, and before this call those fields are still null.
            InitializeComponent();
            // Replaces the designer placeholder texts such as "label7". Fields that setData never
            // reaches then show blank instead of a placeholder, as with the derived group when no
            // derived row exists.
            limpiar();
            setData(codProducto);
        }

        /// <summary>
        /// Mehotodo que limpia las etiquetas del formulario.
        /// </summary>
        private void limpiar()
        {
            // Only the value labels are cleared here; caption labels such as "Producto:" keep
            // their designer text.
            this.label_codProducto.Text = string.Empty;
            this.label_producto.Text = string.Empty;
            this.label_descripcionAdicional.Text = string.Empty;
            this.label_tamano.Text = string.Empty;
            this.label_sinonimos1.Text = string.Empty;
            this.label_sinonimos2.Text = string.Empty;
            this.label_tipoProducto.Text = string.Empty;
            this.label_pesoBruto.Text = string.Empty;
            this.label_impuesto.Text = string.Empty;
            this.label_codCookchill.Text = string.Empty;
            this.label_esalimento.Text = string.Empty;
            this.label_vigente.Text = string.Empty;
            this.label_codMaterial.Text = string.Empty;
            this.label_nombreMaterial.Text = string.Empty;
            this.label_descripcionMaterial.Text = string.Empty;
            this.label_sinonimo1Material.Text = string.Empty;
            this.label_sinonimo2Material.Text = string.Empty;
            this.label_tipoProductoMaterial.Text = string.Empty;
            this.label_esAlimentoMaterial.Text = string.Empty;
            this.label_impuestoMaterial.Text = string.Empty;
            this.label_vigenteMaterial.Text = string.Empty;
            this.label_codDerivado.Text = string.Empty;
            this.label_nombreDerivado.Text = string.Empty;
            this.label_descripcionDerivado.Text = string.Empty;
            this.label_sinonimo1Derivado.Text = string.Empty;
            this.label_sinonimo2Derivado.Text = string.Empty;
            this.label_tipoProductoDerivado.Text = string.Empty;
            this.label_impuestoDerivado.Text = string.Empty;
            this.label_vigenteDerivado.Text = string.Empty;
        }

        /// <summary>
        /// Método que rellena el formulario
        /// </summary>
        /// <param name="codProducto">Código formato del producto.</param>
        private void setData(string codProducto)
        {
            // Any exception ends loading at that point and shows its message, for example Rows[0]
            // on an empty result or a column name missing from a table. Whatever was filled
            // before it keeps its value, and the rest stays as limpiar left it.
            try
            {
                // Detalle del producto
                System.Data.DataTable producto = new BD_Producto().getProductoMaterialDerivadoFormato("Código Formato", codProducto, false, string.Empty, string.Empty, false);

                // Shows the argument exactly as it was passed, not a column read back from the
                // query result.
                this.label_codProducto.Text = codProducto;
                this.label_producto.Text = producto.Rows[0]["Producto"].ToString();
                this.label_descripcionAdicional.Text = producto.Rows[0]["Descripción Producto"].ToString();
                // Size and unit are joined with one space, so "500" and "g" give "500 g". If both
                // are empty, the label holds a single space.
                this.label_tamano.Text = producto.Rows[0]["Tamaño"].ToString() + " " + producto.Rows[0]["Unidad Medida"].ToString();
                this.label_sinonimos1.Text = producto.Rows[0]["Sinonimo 1"].ToString();
                this.label_sinonimos2.Text = producto.Rows[0]["Sinonimo 2"].ToString();
                this.label_tipoProducto.Text = producto.Rows[0]["Tipo Producto"].ToString();
                this.label_pesoBruto.Text = producto.Rows[0]["Peso Bruto"].ToString();
                this.label_impuesto.Text = producto.Rows[0]["Impuesto"].ToString();
                this.label_codCookchill.Text = producto.Rows[0]["Código CookChill"].ToString();
                // A boolean column gives "True" or "False" from ToString, and DBNull gives an
                // empty string. So only a true value shows "Si"; null or any other text shows
                // "No". The same test is used for every Si/No label below.
                if (producto.Rows[0]["Producto Alimenticio"].ToString() == "True")
                    this.label_esalimento.Text = "Si";
                else
                    this.label_esalimento.Text = "No";
                if (producto.Rows[0]["Formato Vigente"].ToString() == "True")
                    this.label_vigente.Text = "Si";
                else
                    this.label_vigente.Text = "No";

                // Detalle del material
                System.Data.DataTable material = new BD_Producto().getProductoMaterial("Código Material", producto.Rows[0]["Código Material"].ToString(), false, string.Empty, string.Empty, false);

                // The material comes from the code in the product row. If nothing matches, Rows[0]
                // throws, so the derived group and both grids are never filled.
                this.label_codMaterial.Text = material.Rows[0]["Código Material"].ToString();
                this.label_nombreMaterial.Text = material.Rows[0]["Nombre Material"].ToString();
                this.label_descripcionMaterial.Text = material.Rows[0]["Descripción Material"].ToString();
                this.label_sinonimo1Material.Text = material.Rows[0]["Sinonimo 1 Material"].ToString();
                this.label_sinonimo2Material.Text = material.Rows[0]["Sinonimo 2 Material"].ToString();
                this.label_tipoProductoMaterial.Text = material.Rows[0]["Clasificación Material"].ToString();
                if (material.Rows[0]["Material es alimento"].ToString() == "True")
                    this.label_esAlimentoMaterial.Text = "Si";
                else
                    this.label_esAlimentoMaterial.Text = "No";
                this.label_impuestoMaterial.Text = material.Rows[0]["Impuesto Material"].ToString();
                if (material.Rows[0]["Material Vigente"].ToString() == "True")
                    this.label_vigenteMaterial.Text = "Si";
                else
                    this.label_vigenteMaterial.Text = "No";

                // Detalle del derivado
                System.Data.DataTable derivado = new BD_Producto().getProductoDerivado("Código Derivado", producto.Rows[0]["Código Derivado"].ToString(), true, string.Empty, string.Empty, false);
                // Unlike the product and material lookups, an empty derived result is allowed. The
                // derived group stays blank and loading goes on to the grids.
                if (derivado.Rows.Count > 0)
                {
                    this.label_codDerivado.Text = derivado.Rows[0]["Código Derivado"].ToString();
                    this.label_nombreDerivado.Text = derivado.Rows[0]["Nombre Derivado"].ToString();
                    this.label_descripcionDerivado.Text = derivado.Rows[0]["Descripción Derivado"].ToString();
                    this.label_sinonimo1Derivado.Text = derivado.Rows[0]["Sinonimo 1 Derivado"].ToString();
                    this.label_sinonimo2Derivado.Text = derivado.Rows[0]["Sinonimo 2 Derivado"].ToString();
                    this.label_tipoProductoDerivado.Text = derivado.Rows[0]["Clasificación Derivado"].ToString();
                    this.label_impuestoDerivado.Text = derivado.Rows[0]["Impuesto Derivado"].ToString();
                    if (derivado.Rows[0]["Derivado Vigente"].ToString() == "True")
                        this.label_vigenteDerivado.Text = "Si";
                    else
                        this.label_vigenteDerivado.Text = "No";
                }

                // Grilla ofrecido por
                this.dataGridView_ofrecido.DataSource = new BD_Producto().getOfrece(codProducto, "Código Formato", string.Empty, "Producto", false);
                // A name lookup in Columns returns null when the bound table has no such column,
                // and setting Visible on it then throws. That ends loading before the purchases
                // grid is bound.
                this.dataGridView_ofrecido.Columns["Código Formato"].Visible = false;
                this.dataGridView_ofrecido.Columns["Descripción Producto"].Visible = false;
                this.dataGridView_ofrecido.Columns["Tamaño"].Visible = false;
                this.dataGridView_ofrecido.Columns["Unidad Medida"].Visible = false;
                // After this rename the column answers only to "Marca", so any later lookup under
                // the old name in this grid would return null and throw.
                this.dataGridView_ofrecido.Columns["Identificación o Marca"].Name = "Marca";
                this.dataGridView_ofrecido.Columns["Tipo Producto"].Visible = false;
                this.dataGridView_ofrecido.Columns["Precio"].Visible = false;
                this.dataGridView_ofrecido.Columns["Impuesto"].Visible = false;
                this.dataGridView_ofrecido.Columns["Ofrecimiento Vigente"].Visible = false;
                this.dataGridView_ofrecido.Columns["Código Proveedor"].Visible = false;
                this.dataGridView_ofrecido.Columns["Dirección Proveedor"].Visible = false;
                this.dataGridView_ofrecido.Columns["Ciudad Proveedor"].Visible = false;
                this.dataGridView_ofrecido.Columns["Formato Vigente"].Visible = false;
                this.dataGridView_ofrecido.Columns["Proveedor Vigente"].Visible = false;
                // Called only after every column of this grid has been hidden or renamed, so it
                // works on the grid's final set of columns.
                Utilidades.FillAllCells(this.dataGridView_ofrecido, false);

                // Grilla últimas compras
                this.dataGridView_ultimasCompras.DataSource = new BD_Orden().getDetallesOrdenes(codProducto, "Código Formato", "", true);
                // This grid is bound only if the offers grid finished without error. The same
                // null-lookup rule holds for each column name here.
                this.dataGridView_ultimasCompras.Columns["Código Formato"].Visible = false;
                this.dataGridView_ultimasCompras.Columns["Producto"].Visible = false;
                // From here on this column is found only as "Descripción o Marca"; the old name no
                // longer matches in this grid.
                this.dataGridView_ultimasCompras.Columns["Identificación o Marca"].Name = "Descripción o Marca";
                this.dataGridView_ultimasCompras.Columns["Tamaño"].Visible = false;
                this.dataGridView_ultimasCompras.Columns["Unidad Medida"].Visible = false;
                this.dataGridView_ultimasCompras.Columns["Tipo Producto"].Visible = false;
                this.dataGridView_ultimasCompras.Columns["Total Producto"].Visible = false;
                this.dataGridView_ultimasCompras.Columns["Fecha de Pago"].Visible = false;
                this.dataGridView_ultimasCompras.Columns["Fecha de Entrega/Retiro"].Visible = false;
                this.dataGridView_ultimasCompras.Columns["Observación"].Visible = false;
                this.dataGridView_ultimasCompras.Columns["Observación Interna"].Visible = false;
                // The last step of a full load; reaching it means every label and both grids were
                // filled.
                Utilidades.FillAllCells(this.dataGridView_ultimasCompras, false);
            }
            catch (System.Exception ex)
            {
                // The exception is passed to Mensaje with this form as owner. The constructor
                // still completes, so the caller receives a partly filled form.
                new Mensaje(TipoMensaje.ERROR, "Error al obtener la información", ex, this);
            }
        }
    }
}
