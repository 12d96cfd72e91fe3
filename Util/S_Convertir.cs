using System;
using System.Data;
using System.Windows.Forms;

namespace Util
{
    public class S_Convertir
    {
        /// <summary>
        /// Copia las filas de la grilla (sin la fila nueva) a una tabla con una columna por
        /// columna de la grilla, nombrada por su encabezado. Una celda vacía queda DBNull.
        /// </summary>
        public DataTable DataGridView_a_DataTable(DataGridView dgv)
        {
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn c in dgv.Columns)
                dt.Columns.Add(dt.Columns.Contains(c.HeaderText) ? c.Name : c.HeaderText, typeof(object));
            foreach (DataGridViewRow r in dgv.Rows)
            {
                if (r.IsNewRow) continue;
                DataRow dr = dt.NewRow();
                for (int i = 0; i < dgv.Columns.Count; i++)
                    dr[i] = r.Cells[i].Value ?? DBNull.Value;
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
