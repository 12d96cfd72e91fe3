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
            ClientSize = new Size(1024, 600);
            StartPosition = FormStartPosition.CenterScreen;
            MainMenuStrip = menuStrip;
            menuStrip.LayoutStyle = ToolStripLayoutStyle.Flow;   // las entradas que no caben pasan a otra fila
            Controls.Add(menuStrip);
            // Una entrada por pantalla principal.
            Agregar("Nueva Orden de Compra", () => new G_AsistenteOrden());
            Agregar("Imprimir Órdenes de Compra", () => new G_ImprimirOrden());
            Agregar("Nuevo Egreso de Bodega", () => new G_Egreso3());
            Agregar("Imprimir Totalizado de Egresos", () => new G_ImprimeTotalizado());
            Agregar("Exportar Nómina de Pago", () => new G_ExportaPago());
            menuStrip.Items.Add(new ToolStripMenuItem("Cargar Envío DTE", null, (s, e) => new BD_EnvioDTE().cargarEnvioXML(this)));
        }

        private void Agregar(string texto, Func<Form> pantalla)
        {
            menuStrip.Items.Add(new ToolStripMenuItem(texto, null, (s, e) => pantalla().Show(this)));
        }
    }
}
