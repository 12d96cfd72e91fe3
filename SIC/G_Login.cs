/*
 * Collects server, user and password and tries to connect with them through BD_Conectar. Conectado
 * starts false and becomes true only after a connection succeeds, and the window then closes
 * itself, so once it is closed the flag tells whether a connection was made. Closing with Cancelar
 * or Escape leaves it false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SIC
{
    /// <summary>
    /// Ventana de inicio de sesion: servidor, usuario y contraseña (los datos de Obj_Conectar).
    /// </summary>
    public class G_Login : Form
    {
        private TextBox textBox_servidor = new TextBox();
        private TextBox textBox_usuario = new TextBox();
        private TextBox textBox_contrasena = new TextBox();
        private Button button_aceptar = new Button();
        private Button button_cancelar = new Button();

        public bool Conectado { get; private set; }

        public G_Login()
        {
            Name = "G_Login";
            Text = "Sistema de Compras - Iniciar sesión";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 150);
            string[] etiquetas = { "Servidor:", "Usuario:", "Contraseña:" };
            TextBox[] cajas = { textBox_servidor, textBox_usuario, textBox_contrasena };
            // Lays out the three rows 30 pixels apart; the third (i = 2) puts its label at y 75
            // and its box at y 72, three pixels higher so the text lines up.
            for (int i = 0; i < 3; i++)
            {
                Controls.Add(new Label { Text = etiquetas[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
                cajas[i].SetBounds(100, 12 + i * 30, 185, 20);
                Controls.Add(cajas[i]);
            }
            textBox_contrasena.UseSystemPasswordChar = true;
            button_aceptar.Text = "Aceptar";
            button_aceptar.SetBounds(120, 110, 80, 25);
            button_aceptar.Click += button_aceptar_Click;
            button_cancelar.Text = "Cancelar";
            button_cancelar.SetBounds(205, 110, 80, 25);
            button_cancelar.Click += (s, e) => Close();
            Controls.Add(button_aceptar);
            Controls.Add(button_cancelar);
            // Enter presses Aceptar and Escape presses Cancelar.
            AcceptButton = button_aceptar;
            CancelButton = button_cancelar;
        }

        private void button_aceptar_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Obj_Conectar con = new Obj_Conectar();
                con.Servidor = textBox_servidor.Text;
                con.Nombre_Usuario = textBox_usuario.Text;
                con.Contrasena = textBox_contrasena.Text;
                // Conectado is set only if Conectar returns without throwing; an
                // S_ComprasExcepcion is swallowed, leaving the window open with Conectado false so
                // the user can try again, while other exceptions propagate after the cursor is
                // restored.
                new BD_Conectar().Conectar(con);
                Conectado = true;
                Close();
            }
            catch (S_ComprasExcepcion) { }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
