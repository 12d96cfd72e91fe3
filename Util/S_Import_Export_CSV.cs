using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Util
{
    /// <summary>
    /// Exporta tablas y grillas a archivos de texto; el nombre del archivo lo elige el usuario.
    /// </summary>
    public class S_Import_Export_CSV
    {
        /// <summary>
        /// Una línea por fila, con sus campos en el orden de las columnas separados por tabulación.
        /// </summary>
        public void ExportarTXT(DataTable dt)
        {
            Guardar("Texto (*.txt)|*.txt", dt.Rows.Cast<DataRow>().Select(r => string.Join("\t", r.ItemArray)));
        }

        /// <summary>
        /// Una línea con los títulos de las columnas y una por fila; un valor con el separador, las
        /// comillas o un salto de línea va entre comillas, con sus comillas duplicadas.
        /// </summary>
        public void ExportarCSV(DataGridView dgv, string separador, string comillas)
        {
            Func<object, string> campo = v =>
            {
                string s = Convert.ToString(v);
                return s.Contains(separador) || s.Contains(comillas) || s.Contains("\n") ? comillas + s.Replace(comillas, comillas + comillas) + comillas : s;
            };
            List<string> lineas = new List<string> { string.Join(separador, dgv.Columns.Cast<DataGridViewColumn>().Select(c => campo(c.HeaderText))) };
            foreach (DataGridViewRow r in dgv.Rows)
                if (!r.IsNewRow)
                    lineas.Add(string.Join(separador, r.Cells.Cast<DataGridViewCell>().Select(c => campo(c.Value))));
            Guardar("CSV (*.csv)|*.csv", lineas);
        }

        private static void Guardar(string filtro, IEnumerable<string> lineas)
        {
            using (SaveFileDialog dialogo = new SaveFileDialog { Filter = filtro })
                if (dialogo.ShowDialog() == DialogResult.OK)
                    File.WriteAllLines(dialogo.FileName, lineas);
        }
    }
}
