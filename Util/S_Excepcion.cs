/*
 * Shows message boxes to the user. S_Excepcion and Mensaje display their text as soon as they are
 * constructed, before any throw, and both go through Mostrar, which picks the icon and title from
 * the TipoMensaje.
 */
using System;
using System.Windows.Forms;

namespace Util
{
    /// <summary>
    /// The names pair up because Mostrar compares the upper-cased name: Error and ERROR show an
    /// error, Informacion and INFORMACION show information, and Alerta and ADVERTENCIA show a
    /// warning.
    /// </summary>
    public enum TipoMensaje { Informacion, Error, Alerta, INFORMACION, ERROR, ADVERTENCIA }

    /// <summary>
    /// Excepcion que muestra su mensaje al crearse. El tipo es "E" (error), "A" (advertencia) o
    /// "I" (informacion).
    /// </summary>
    public class S_Excepcion : Exception
    {
        public S_Excepcion(string tipo, string mensaje) : base(mensaje)
        {
            // Any code other than "A" or "I", null included, is shown as an error.
            Mensaje.Mostrar(tipo == "A" ? TipoMensaje.Alerta : tipo == "I" ? TipoMensaje.Informacion : TipoMensaje.Error, mensaje, null);
        }

        public S_Excepcion(TipoMensaje tipo, string mensaje, string detalle, Form parent) : base(mensaje)
        {
            Mensaje.Mostrar(tipo, mensaje + "\n\n" + detalle, parent);
        }
    }

    /// <summary>
    /// Mensaje al usuario, que se muestra al crearse.
    /// </summary>
    public class Mensaje
    {
        public Mensaje(TipoMensaje tipo, string mensaje, Form parent)
        {
            Mostrar(tipo, mensaje, parent);
        }

        public Mensaje(TipoMensaje tipo, string mensaje, Exception ex, Form parent)
        {
            // When the text equals the exception's message it is shown once; otherwise the
            // exception's message follows after a blank line.
            Mostrar(tipo, mensaje == ex.Message ? mensaje : mensaje + "\n\n" + ex.Message, parent);
        }

        public Mensaje(string mensaje, Form parent)
        {
            Mostrar(TipoMensaje.Informacion, mensaje, parent);
        }

        internal static void Mostrar(TipoMensaje tipo, string mensaje, Form parent)
        {
            string t = tipo.ToString().ToUpper();
            MessageBoxIcon icono = t == "ERROR" ? MessageBoxIcon.Error : t == "INFORMACION" ? MessageBoxIcon.Information : MessageBoxIcon.Warning;
            string titulo = t == "ERROR" ? "Error" : t == "INFORMACION" ? "Información" : "Advertencia";
            // When a parent is given, the box is owned by that form.
            if (parent == null)
                MessageBox.Show(mensaje, titulo, MessageBoxButtons.OK, icono);
            else
                MessageBox.Show(parent, mensaje, titulo, MessageBoxButtons.OK, icono);
        }
    }
}
