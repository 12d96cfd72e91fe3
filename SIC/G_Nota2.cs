namespace SIC
{
    /// <summary>
    /// Muestra la nota de crédito o débito recibida en un envío DTE.
    /// </summary>
    public class G_Nota2 : G_DocumentoDTE
    {
        public G_Nota2(dte.DTE documento, string codEnvioDTE) : base(documento, codEnvioDTE, "Nota")
        {
            Name = "G_Nota2";
        }
    }
}
