/*
 * Its fields cover both a document header (number, dates, net, IVA, total, DTE XML, payment state,
 * order link) and a single line (item text, unit, price, discount and surcharge, reference
 * values), so one type serves both roles. Lines travel as a DataTable shaped by
 * getDTDetalleOtrosDocumentos. The goods receipt is an Obj_Recibos created together with the
 * object, so it is present from the start.
 */
using System.Data;

namespace Obj_Compras
{
    /// <summary>
    /// Otro documento tributario recibido (cabecera) o una de sus líneas.
    /// </summary>
    public class Obj_OtrosDocumentos : Obj_Base
    {
        /// <summary>
        /// Only constructor, so every instance must state permitirVacios, which goes straight to
        /// the base.
        /// </summary>
        public Obj_OtrosDocumentos(bool permitirVacios) : base(permitirVacios) { }

        public object Anulado { get { return Get(); } set { Set(value); } }
        public object Cantidad { get { return Get(); } set { Set(value); } }
        public object CantidadReferencia { get { return Get(); } set { Set(value); } }
        public object Cod_Documento { get { return Get(); } set { Set(value); } }
        public object CodEnvioDTE { get { return Get(); } set { Set(value); } }
        public object CodOrden { get { return Get(); } set { Set(value); } }
        public object DescripcionAdicionalItem { get { return Get(); } set { Set(value); } }
        public object DescripcionItem { get { return Get(); } set { Set(value); } }
        public object DescuentoPorcentaje { get { return Get(); } set { Set(value); } }
        public object DescuentoValor { get { return Get(); } set { Set(value); } }
        public object DTE { get { return Get(); } set { Set(value); } }
        public object ExentoItem { get { return Get(); } set { Set(value); } }
        public object Fecha_Documento { get { return Get(); } set { Set(value); } }
        public object Fecha_Recepcion { get { return Get(); } set { Set(value); } }
        public object FechaElaboracion { get { return Get(); } set { Set(value); } }
        public object FechaPago { get { return Get(); } set { Set(value); } }
        public object FechaVencimiento { get { return Get(); } set { Set(value); } }
        public object ID_DTE { get { return Get(); } set { Set(value); } }
        public object IVA { get { return Get(); } set { Set(value); } }
        public object Neto { get { return Get(); } set { Set(value); } }
        public object Numero_Documento { get { return Get(); } set { Set(value); } }
        public object Observacion { get { return Get(); } set { Set(value); } }
        public object OtrosImpuestos { get { return Get(); } set { Set(value); } }
        public object Pagado { get { return Get(); } set { Set(value); } }
        public object PrecioReferencia { get { return Get(); } set { Set(value); } }
        public object PrecioUnitarioItem { get { return Get(); } set { Set(value); } }
        public object RecargoPorcentaje { get { return Get(); } set { Set(value); } }
        public object RecargoValor { get { return Get(); } set { Set(value); } }
        public object TipoDocumento { get { return Get(); } set { Set(value); } }
        public object Total { get { return Get(); } set { Set(value); } }
        public object TotalUnitario { get { return Get(); } set { Set(value); } }
        public object UnidadMedida { get { return Get(); } set { Set(value); } }
        public object UnidadMedidaReferencia { get { return Get(); } set { Set(value); } }
        /// <summary>
        /// Recomputed from DTE through the inherited SinDeclaracion on each read, so assigning DTE
        /// changes it too.
        /// </summary>
        public object DTE_SinDeclaracion { get { return SinDeclaracion(DTE); } }
        /// <summary>
        /// Plain auto-property outside Get and Set; it stays null until a caller assigns a table.
        /// </summary>
        public DataTable DetalleOtrosDocumentos { get; set; }
        /// <summary>
        /// Created with the object and never null unless a caller assigns null.
        /// </summary>
        public Obj_Recibos ReciboMercaderias { get; set; } = new Obj_Recibos();

        /// <summary>
        /// Tabla vacía de las líneas, con las columnas que lee setDocumento.
        /// </summary>
        public DataTable getDTDetalleOtrosDocumentos()
        {
            // A new table on every call, so a caller may fill it without touching any other
            // document's lines.
            DataTable dt = new DataTable();
            // Columns.Add with only a name makes string columns, so numbers and dates go in as
            // text and must be parsed by whoever reads them. Names must match the reader's lookups
            // exactly, including accents and spaces.
            foreach (string c in new[] { "Cantidad", "Unidad Medida", "Descripción", "Descripción Adicional", "Precio Unitario", "Porcentaje Descuento", "Descuento",
                "Porcentaje Recargo", "Recargo", "Cantidad Referencia", "Unidad Medida Referencia", "Precio Referencia", "Fecha Vencimiento", "Fecha Elaboración", "Exento", "Total Unitario" })
                dt.Columns.Add(c);
            // Returned with no rows and 16 columns, in the order listed.
            return dt;
        }
    }
}
