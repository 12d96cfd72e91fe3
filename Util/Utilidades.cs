using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Util
{
    public static class Utilidades
    {
        /// <summary>
        /// Ajusta las columnas de la grilla: con fill ocupan todo el ancho, si no se ajustan a su
        /// contenido.
        /// </summary>
        public static void FillAllCells(DataGridView dgv, bool fill)
        {
            dgv.AutoSizeColumnsMode = fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Tamaño de un formato en su unidad a granel (kilo, litro o unidad), según la tabla de
        /// conversiones (columnas Desde, Hasta, Operando, Factor): 800 GR con "/" 1000 da 0,8. Una
        /// unidad sin conversión ya es a granel y deja el tamaño igual; un tamaño que no es número
        /// vale 0.
        /// </summary>
        public static decimal GetTamanoGranel(DataTable conversion, string tamano, string unidadMedida)
        {
            decimal t;
            if (!decimal.TryParse(tamano, NumberStyles.Number, CultureInfo.CurrentCulture, out t)) return 0;
            DataRow c = GetConversion(conversion, unidadMedida);
            if (c == null) return t;
            decimal factor = decimal.Parse(c["Factor"].ToString(), CultureInfo.CurrentCulture);
            switch (c["Operando"].ToString().Trim())
            {
                case "*": return t * factor;
                case "/": return factor == 0 ? 0 : t / factor;
                default: return t;
            }
        }

        /// <summary>
        /// Unidad a granel de una unidad de medida (GR da KG); sin conversión es la misma unidad.
        /// </summary>
        public static string GetUnidadMedidaGranel(DataTable conversion, string unidadMedida)
        {
            DataRow c = GetConversion(conversion, unidadMedida);
            return c == null ? unidadMedida : c["Hasta"].ToString();
        }

        public static void GuardarBytesEnArchivo(string ruta, byte[] bytes)
        {
            System.IO.File.WriteAllBytes(ruta, bytes);
        }

        // Los XML del SII van en ISO-8859-1: texto y bytes de un archivo o adjunto se convierten con esa codificación
        public static byte[] GetBytesDesdeString(this string texto)
        {
            return System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(texto);
        }

        public static string GetStringDesdeBytes(byte[] bytes)
        {
            return System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(bytes);
        }

        private static DataRow GetConversion(DataTable conversion, string unidadMedida)
        {
            if (conversion == null || unidadMedida == null) return null;
            foreach (DataRow r in conversion.Rows)
                if (string.Equals(r["Desde"].ToString().Trim(), unidadMedida.Trim(), System.StringComparison.OrdinalIgnoreCase)) return r;
            return null;
        }
    }
}
