/*
 * Holds a user name, password and server for a connection, and checks each value as it is set.
 * Each setter throws S_ComprasExcepcion with code "E" on null or empty input, and it stores the
 * text with every single quote doubled. Each getter returns that altered text, or null until its
 * setter has run.
 */
using System;

namespace SIC
{
  public class Obj_Conectar
    {
     private string nombre_usuario;
        public string Nombre_Usuario
        {
            set
            {
                if (value == null || value.Equals(""))
                    throw new S_ComprasExcepcion("E", "El nombre de usuario no debe estar vacío");
                // The 30-character limit is checked before quotes are doubled, so the stored name
                // can be longer: "o'b" becomes "o''b".
                if (value.Length > 30)
                    throw new S_ComprasExcepcion("E", "El nombre de usuario no puede tener más de 30 caracteres");
                nombre_usuario = value.Replace("'", "''");
            }
            get
            {
                return nombre_usuario;
            }
        }

        private string contrasena;
        public string Contrasena
        {
            set
            {
                if (value == null || value.Equals(""))
                    throw new S_ComprasExcepcion("E","La contraseña no debe estar vacía");
                if (value.Length > 30)
                    throw new S_ComprasExcepcion("E", "La contraseña no puede tener más de 30 caracteres");
                contrasena = value.Replace("'", "''");
            }
            get
            {
                return contrasena;
            }
        }

        private string server;
        public string Servidor {
            set {

                // Unlike the other two setters, this one sets no length limit.
                if (value == null || value.Equals(""))
                    throw new S_ComprasExcepcion("E", "El nombre o dirección IP del servidor no debe estar vacío");
                // With the Internet setting on, "srv" becomes "srv\SQLEXPRESS,1433"; otherwise it
                // becomes "srv\SQLEXPRESS".
                if (Properties.Settings.Default.Internet)
                    server = value.Replace("'", "''")+"\\SQLEXPRESS,1433";
                else
                server = value.Replace("'", "''")+"\\SQLEXPRESS";
            }
            get { return server;            
            }
        }


    }
}
