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
    }
}
