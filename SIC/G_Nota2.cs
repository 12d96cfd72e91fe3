using System.Windows.Forms;

namespace SIC
{
    /// <summary>
    /// Muestra la nota de crédito o débito recibida en un envío DTE y la guarda con setNotaDTE.
    /// </summary>
    public class G_Nota2 : G_DocumentoDTE
    {
        public G_Nota2(dte.DTE documento, string codEnvioDTE) : base(documento, codEnvioDTE, "Nota")
        {
            Name = "G_Nota2";
            Button guardar = new Button { Text = "Guardar", Dock = DockStyle.Bottom };
            guardar.Click += (s, a) =>
            {
                try
                {
                    new BD_Nota().setNotaDTE(documento, new Obj_Compras.Obj_EnvioDTE { CodEnvioDTE = codEnvioDTE }, new BD_Empresa().getEmpresas("", "Cualquiera", "", false, ""));
                    Close();
                }
                catch (System.Exception ex) { new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, this); }
            };
            Controls.Add(guardar);
        }
    }
}
