using System;
using System.Windows.Forms;

namespace SIC
{
    /// <summary>
    /// Excepcion del sistema de compras que muestra su mensaje al crearse. El tipo es "E" (error),
    /// "A" (advertencia) o "I" (informacion). Sin mensaje no muestra nada.
    /// </summary>
    public class S_ComprasExcepcion : Exception
    {
        public S_ComprasExcepcion()
        {
        }

        public S_ComprasExcepcion(string tipo, string mensaje) : base(mensaje)
        {
            MessageBox.Show(mensaje, Titulo(tipo), MessageBoxButtons.OK, Icono(tipo));
        }

        public DialogResult Pregunta(string mensaje, string titulo)
        {
            return MessageBox.Show(mensaje, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        internal static string Titulo(string tipo)
        {
            switch (tipo)
            {
                case "A": return "Advertencia";
                case "I": return "Información";
                default: return "Error";
            }
        }

        internal static MessageBoxIcon Icono(string tipo)
        {
            switch (tipo)
            {
                case "A": return MessageBoxIcon.Warning;
                case "I": return MessageBoxIcon.Information;
                default: return MessageBoxIcon.Error;
            }
        }
    }

    /// <summary>
    /// Rechazo de una aprobacion; quien la captura decide como mostrarlo.
    /// </summary>
    public class S_ApruebaException : Exception
    {
        public S_ApruebaException(string mensaje) : base(mensaje)
        {
        }
    }
}
