namespace SIC
{
    /// <summary>
    /// Muestra la factura recibida en un envío DTE.
    /// </summary>
    public class G_Factura3 : G_DocumentoDTE
    {
        public G_Factura3(dte.DTE documento, string codEnvioDTE) : base(documento, codEnvioDTE, "Factura")
        {
            Name = "G_Factura3";
        }
    }
}
