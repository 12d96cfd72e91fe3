/*
 * A fixed-size dialog that asks for one text value, starting from the given initial text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SIC
{
    /// <summary>
    /// Pide un valor al usuario: título, etiqueta y valor inicial; Aceptar deja el texto en Resultado.
    /// </summary>
    public class MensajeEntrada : Form
    {
        private TextBox textBox_valor = new TextBox();

        public string Resultado { get; set; }

        public MensajeEntrada(string titulo, string etiqueta, string valorInicial)
        {
            Text = titulo;
            ClientSize = new Size(380, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            textBox_valor.SetBounds(90, 12, 278, 20);
            textBox_valor.Text = valorInicial;
            // Their DialogResult values close the window when it is shown modally, OK for Aceptar
            // and Cancel for Cancelar, and Enter and Escape press them.
            Button aceptar = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Bounds = new Rectangle(206, 45, 78, 25) };
            Button cancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(290, 45, 78, 25) };
            // Resultado is written only on Aceptar, so after a cancel it keeps whatever it held
            // before.
            aceptar.Click += (s, e) => Resultado = textBox_valor.Text;
            Controls.AddRange(new Control[] { new Label { Text = etiqueta, Location = new Point(12, 15), AutoSize = true }, textBox_valor, aceptar, cancelar });
            AcceptButton = aceptar;
            CancelButton = cancelar;
        }
    }
}
