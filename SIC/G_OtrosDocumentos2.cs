namespace SIC
{
    /// <summary>
    /// Muestra el otro documento tributario recibido en un envío DTE.
    /// </summary>
    public class G_OtrosDocumentos2 : G_DocumentoDTE
    {
        public G_OtrosDocumentos2(dte.DTE documento, string codEnvioDTE) : base(documento, codEnvioDTE, "Documento")
        {
            Name = "G_OtrosDocumentos2";
        }
    }
}
