/*
 * Checks the connection settings object and the login routine. Each setter rejects a bad value by
 * throwing and showing one message. Connecting with a wrong password fails and leaves no
 * connection, and the shared session then reconnects.
 */
using System.Collections.Generic;
using Xunit;

namespace SIC.Tests
{
    public class ObjConectarTests
    {
        [Fact]
        public void RechazaUsuarioYContrasenaVaciosOLargos()
        {
            Obj_Conectar con = new Obj_Conectar();
            List<string> mensajes = Dialogos.Capturar(() =>
            {
                Assert.Throws<S_ComprasExcepcion>(() => con.Nombre_Usuario = "");
                // 31 characters is one past the 30-character limit.
                Assert.Throws<S_ComprasExcepcion>(() => con.Nombre_Usuario = new string('a', 31));
                Assert.Throws<S_ComprasExcepcion>(() => con.Contrasena = null);
                Assert.Throws<S_ComprasExcepcion>(() => con.Servidor = "");
            });
            Assert.Contains(mensajes, m => m.Contains("El nombre de usuario no debe estar vacío"));
            Assert.Contains(mensajes, m => m.Contains("no puede tener más de 30 caracteres"));
            Assert.Contains(mensajes, m => m.Contains("La contraseña no debe estar vacía"));
            // Four failing setters give four messages; the text for the empty server is not
            // checked.
            Assert.Equal(4, mensajes.Count);
        }

        [Fact]
        public void DuplicaComillasYAgregaInstancia()
        {
            Obj_Conectar con = new Obj_Conectar();
            con.Nombre_Usuario = new string('\'', 30);
            con.Servidor = "127.0.0.1";
            // Each quote is doubled when stored, so 30 become 60; the length limit therefore
            // applies before the doubling.
            Assert.Equal(60, con.Nombre_Usuario.Length);
            Assert.Equal("127.0.0.1\\SQLEXPRESS", con.Servidor);
        }
    }
}

namespace SIC.Tests
{
    public class BDConectarTests
    {
        [Fact]
        public void ConectaConUsuarioDeLaBaseYRechazaContrasenaErronea()
        {
            Obj_Conectar mala = new Obj_Conectar();
            mala.Servidor = Sesion.Servidor;
            mala.Nombre_Usuario = Sesion.Usuario;
            mala.Contrasena = "incorrecta";
            List<string> mensajes = Dialogos.Capturar(() =>
                Assert.Throws<S_ComprasExcepcion>(() => new BD_Conectar().Conectar(mala)));
            Assert.Single(mensajes);
            Assert.Contains("No se pudo conectar", mensajes[0]);
            // The failed attempt leaves no open connection behind.
            Assert.Null(S_ConexionBD.getConexion());

            Sesion.Iniciar();
            Assert.NotNull(S_ConexionBD.getConexion());
            Assert.Equal(Sesion.Usuario, S_NivelAcceso.Usuario.NombreUsuario.ToString());
            // Running Sesion.Iniciar again restores a working session whose stored server carries
            // the instance suffix.
            Assert.Equal(Sesion.Servidor + "\\SQLEXPRESS", SICHelper.DatosConexion.Servidor);
        }
    }
}
