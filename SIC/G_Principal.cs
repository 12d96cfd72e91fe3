using System;
using System.Drawing;
using System.Windows.Forms;

namespace SIC
{
    /// <summary>
    /// Ventana principal: su menu abre las pantallas del sistema.
    /// </summary>
    public class G_Principal : Form
    {
        private MenuStrip menuStrip = new MenuStrip();

        public G_Principal()
        {
            Name = "G_Principal";
            Text = "Sistema de Compras - " + S_NivelAcceso.Usuario.NombreCompleto;
            ClientSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterScreen;
            MainMenuStrip = menuStrip;
            Controls.Add(menuStrip);
        }

        private void Agregar(string texto, Func<Form> pantalla)
        {
            menuStrip.Items.Add(new ToolStripMenuItem(texto, null, (s, e) => pantalla().Show(this)));
        }
    }
}
