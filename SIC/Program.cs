/*
 * Runs the login form in its own message loop and, only when it closes with Conectado set, opens
 * the main form in a second loop.
 */
using System;
using System.Windows.Forms;

namespace SIC
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            G_Login login = new G_Login();
            Application.Run(login);
            if (login.Conectado)
                Application.Run(new G_Principal());
        }
    }
}
