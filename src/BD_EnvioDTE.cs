/*
 * Receives electronic tax document envelopes (EnvioDTE) and signed responses (RespuestaDTE) from
 * three sources: a file the user picks, the attachments of one email message, or a background
 * thread that reads the billing mailbox. Each XML is routed by its root element. RespuestaDTE goes
 * to BD_Respuesta, and EnvioDTE goes to the private cargarEnvioXML. That method matches the
 * receiver against the companies table, stores the envelope and a response record, builds and
 * signs an acknowledgement, then saves or opens each included document. enviarRespuestaDTE then
 * mails the signed acknowledgement to the supplier. The calls made on one instance share the
 * connection given to the constructor and the cached empresas table.
 */
namespace SIC
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Net.Mail;
    using System.Threading.Tasks;
    using System.Xml;
    using Obj_Compras;
    using Util;

    public class BD_EnvioDTE
    {
        /// <summary>
        /// Companies table, loaded on the first cargarEnvioXML call and kept for later envelopes on
        /// this instance; it is also passed to the per-document save methods.
        /// </summary>
        private DataTable empresas = null;

        /// <summary>
        /// Connection from the constructor. When it is null, setEnvioDTE opens a fresh one per
        /// call, while getEnvioDTE and enviarRespuestaDTE store the main connection here so it
        /// stays with the instance.
        /// </summary>
        private SqlConnection con = null;

        public BD_EnvioDTE()
        {
        }

        /// <summary>
        /// Lets the nested BD_EnvioDTE instances created inside cargarEnvioXML work on the same
        /// connection the caller chose.
        /// </summary>
        public BD_EnvioDTE(SqlConnection con)
        {
            this.con = con;
        }

        /// <summary>
        /// Sets the Helper environment to production before asking for the token, so this call also
        /// changes that setting for any later dte.Helper use.
        /// </summary>
        internal string getToken(System.Security.Cryptography.X509Certificates.X509Certificate2 certificado)
        {
            dte.Helper.AmbienteSii = dte.Tipos.AmbienteSii.Produccion;
            return dte.Helper.GetToken(certificado);
        }

        /// <summary>
        /// Inserts the envelope through the setEnvioDTE procedure inside a transaction and returns
        /// the first column of the last row it yields, or an empty string when no row comes back.
        /// The connection is closed in finally even when it came from the constructor.
        /// </summary>
        internal string setEnvioDTE(Obj_EnvioDTE envio, Obj_Respuesta resp)
        {
            SqlConnection con = null;
            SqlTransaction transaction = null;
            string id = string.Empty;
            try
            {
                // A constructor connection is opened here as well, so it must not already be open
                // when passed in, or Open throws.
                if (this.con != null) con = this.con;
                else con = S_ConexionBD.getConexion();
                con.Open();
                transaction = con.BeginTransaction();

                // Crear el comando y pasar el objeto Transaction
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.Transaction = transaction;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "setEnvioDTE";
                cmd.Parameters.Add("@COD_ENVIODTE", SqlDbType.Decimal).Value = envio.CodEnvioDTE;
                cmd.Parameters.Add("@COD_RESPUESTA", SqlDbType.Decimal).Value = resp.CodRespuestaDTE;
                cmd.Parameters.Add("@RUT_EMISOR", SqlDbType.VarChar).Value = envio.RutEmisor;
                cmd.Parameters.Add("@RUT_ENVIA", SqlDbType.VarChar).Value = envio.RutEnvia;
                cmd.Parameters.Add("@RUT_RECEPTOR", SqlDbType.VarChar).Value = envio.RutReceptor;
                cmd.Parameters.Add("@FECHA_RESOLUCION_SII", SqlDbType.DateTime).Value = envio.FechaResolucion;
                cmd.Parameters.Add("@NUMERO_RESOLUCION_SII", SqlDbType.Int).Value = envio.NumeroResolucion;
                cmd.Parameters.Add("@FECHA_ENVIO", SqlDbType.DateTime).Value = envio.FechaEnvio;
                cmd.Parameters.Add("@ENVIODTE", SqlDbType.VarChar).Value = envio.EnvioDTEXML_SinDeclaracion;
                cmd.Parameters.Add("@ID_ENVIO", SqlDbType.VarChar).Value = envio.IDEnvioDTE;
                cmd.Parameters.Add("@DIGEST", SqlDbType.VarChar).Value = envio.Digest;
                cmd.Parameters.Add("@NOMBRE_ARCHIVO", SqlDbType.VarChar).Value = envio.NombreArchivo;
                // Every row read overwrites id, so with several rows the last one wins; the reader
                // is closed before Commit runs on the same connection.
                SqlDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                    id = rd[0].ToString();
                rd.Close();
                transaction.Commit();
            }
            catch (SqlException en)
            {
                Console.WriteLine(en.Message);
                // SQL error 2627 becomes the 'already exists' message with no inner exception; any
                // other SQL error keeps the original as the inner exception.
                if (en.Number == 2627)
                { throw new Exception("El envio DTE ya existe!"); }
                throw new Exception("Error al guardar el envio DTE", en);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw new Exception("Error al guardar el envio DTE", ex);
            }
            finally
            {
                if (con != null)
                {
                    con.Close();
                }
            }

            return id;
        }

        /// <summary>
        /// Interactive path. It validates the billing mailbox login first, so a mail failure stops
        /// the load before the dialog opens. It then lets the user pick one XML file and routes it
        /// by root element. Every error ends in a single message box.
        /// </summary>
        internal void cargarEnvioXML(System.Windows.Forms.Form parentOwner)
        {
            try
            {

                // SE INICIA SESION EN EL CORREO
                Util.Email emlFac = SICHelper.GetEmailConfigFacturacion();
                // Runs the async OAuth check on the thread pool and blocks on it, so the wait does
                // not resume on the UI thread's context.
                string resultado = System.Threading.Tasks.Task.Run(async () => await emlFac.ValidarConexionOAuth()).Result;

                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                openFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop); ;
                openFileDialog1.Filter = "Archivos XML files (*.xml)|*.xml";
                openFileDialog1.RestoreDirectory = true;
                openFileDialog1.Multiselect = false;
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // archivo
                    string strFileName = openFileDialog1.FileName;
                    System.Xml.XmlDocument xmlEnvioDTE = new System.Xml.XmlDocument();
                    // Whitespace is preserved so the signed XML keeps its exact content for the
                    // signature check that leerEnvioDTEXML performs with validarFirma.
                    xmlEnvioDTE.PreserveWhitespace = true;
                    xmlEnvioDTE.Load(strFileName);
                    if (xmlEnvioDTE.DocumentElement.Name == "EnvioDTE")
                    {
                        dte.EnvioDTE envioDTE = new dte.EnvioDTE();
                        envioDTE = envioDTE.leerEnvioDTEXML(xmlEnvioDTE.OuterXml, validarFirma: true);
                        // The picked file's short name is stored as the file name. Windows open
                        // for each document, and the acknowledgement may be mailed, using the main
                        // connection.
                        cargarEnvioXML(envioDTE, openFileDialog1.SafeFileName, parentOwner, true, true, emlFac, S_ConexionBD.getConexion());
                    }
                    else if (xmlEnvioDTE.DocumentElement.Name == "RespuestaDTE")
                    {
                        dte.RespuestaDTE ro = new dte.RespuestaDTE();
                        ro = ro.leerRespuestaDTE(xmlEnvioDTE.OuterXml, validarFirma: true);

                        BD_Respuesta brt = new BD_Respuesta();
                        // Responses on this path are stored through the second connection, while
                        // envelopes use the main one.
                        brt.SetRespuestaDTERecibida(ro, S_ConexionBD.getConexion2());
                    }
                    else
                    {
                        new Mensaje(TipoMensaje.Informacion, "El archivo proporcionado no es un Envio DTE", parentOwner);
                    }
                }
            }
            catch (Exception ex)
            {
                new Mensaje(TipoMensaje.Informacion, "Ocurrio un error al cargar el xml", ex, parentOwner);
            }
        }

        /// <summary>
        /// Same routing as the file picker, applied to every attachment of one message whose name
        /// contains .xml. Each EnvioDTE found is counted.
        /// </summary>
        internal void cargarEnvioXMLEmail(Util.EmailMensaje eml, System.Windows.Forms.Form parentOwner)
        {
            try
            {

                // SE INICIA SESION EN EL CORREO
                Util.Email emlFac = SICHelper.GetEmailConfigFacturacion();
                string resultado = System.Threading.Tasks.Task.Run(async () => await emlFac.ValidarConexionOAuth()).Result;

                int encontrado = 0;
                if (eml.Adjuntos.Count > 0)
                {
                    foreach (Util.EmailAdjunto att in eml.Adjuntos)
                    {
                        // The match ignores case, so a name like 'Factura.XML' also passes.
                        if (att.NombreArchivo.ToLower().Contains(".xml"))
                        {
                            System.Xml.XmlDocument xmlEnvioDTE = new System.Xml.XmlDocument();
                            xmlEnvioDTE.PreserveWhitespace = true;
                            // Attachment bytes are turned into a string before parsing. Content
                            // that is not XML throws here and ends the whole loop through the
                            // outer catch.
                            xmlEnvioDTE.LoadXml(Util.Utilidades.GetStringDesdeBytes(att.Adjunto.ToArray()));
                            if (xmlEnvioDTE.DocumentElement.Name == "EnvioDTE")
                            {
                                encontrado += 1;
                                dte.EnvioDTE envioDTE = new dte.EnvioDTE();
                                envioDTE = envioDTE.leerEnvioDTEXML(xmlEnvioDTE.OuterXml, validarFirma: true);

                                cargarEnvioXML(envioDTE, att.NombreArchivo, parentOwner, true, true, emlFac, S_ConexionBD.getConexion());
                            }
                            else if (xmlEnvioDTE.DocumentElement.Name == "RespuestaDTE")
                            {
                                dte.RespuestaDTE ro = new dte.RespuestaDTE();
                                ro = ro.leerRespuestaDTE(xmlEnvioDTE.OuterXml, validarFirma: true);

                                BD_Respuesta brt = new BD_Respuesta();
                                brt.SetRespuestaDTERecibida(ro, S_ConexionBD.getConexion2());
                            }
                        }
                    }

                    // The count covers only EnvioDTE roots, so a message holding only RespuestaDTE
                    // files also gets this warning. A message with no attachments skips it.
                    if (encontrado == 0)
                        new Util.S_Excepcion("E", "No hay archivos adjuntos en formato XML o el archivo adjunto no es un Envio DTE");
                }
            }
            catch (Exception ex)
            {
                new Mensaje(TipoMensaje.Informacion, "Error al cargar archivo xml", ex, parentOwner);
            }
        }

        /// <summary>
        /// Unattended path. It loads both mail configurations and wakes both database connections.
        /// It then starts one background thread that checks the certificate and the time window and
        /// processes the billing inbox once.
        /// </summary>
        internal void cargarEnvioXMLAuto()
        {

            Util.Email emlFac = SICHelper.GetEmailConfigFacturacion();
            Util.Email emlSis = SICHelper.GetEmailConfigSistema();

            new BD_Util().despertarConexion(S_ConexionBD.getConexion());
            new BD_Util().despertarConexion(S_ConexionBD.getConexion2());
            // The thread has its own outer catch, so nothing it throws reaches the caller; errors
            // only reach console and debug output.
            System.Threading.Thread hilo = new System.Threading.Thread(new System.Threading.ThreadStart(delegate ()
            {
                try
                {



                    // The window is inclusive at both ends: 18:00:00 passes, while 18:00:01 does
                    // not.
                    TimeSpan horaInicio = new TimeSpan(08, 0, 0); // 08:00
                    TimeSpan horaFin = new TimeSpan(18, 0, 0);

                    // validacion de certificado vigente antes de iniciarlizar el decargador de correos:
                    // obtener certificado del usuario:

                    using(var certificado = new BD_Util(S_ConexionBD.getConexion2()).getCertificadoDigital("76006216-2"))
                    {
                    // A missing or out-of-date certificate aborts the run before any mail is read.
                    // The certificate is disposed when the using block ends.
                    if (certificado == null)
                        throw new Exception("El usuario no tiene un certificado configurado.");

                    // Verificar vigencia del certificado
                    if (certificado != null) // validacion no necesaria, solo ejemplo
                        if (DateTime.Now < certificado.NotBefore || DateTime.Now > certificado.NotAfter)
                        {
                            throw new Exception("El certificado digital está vencido o aún no es válido.");
                        }
                    }


                    // Obtener la hora actual
                    TimeSpan horaActual = DateTime.Now.TimeOfDay;

                    // Verificar si la hora actual está dentro del rango
                    if (horaActual >= horaInicio && horaActual <= horaFin)
                    {
                        
                        // SE INICIA SESION EN EL CORREO
                        emlFac.ValidarConexionOAuth().GetAwaiter().GetResult();
                        // Both mailboxes must log in: the billing one to read messages, the system
                        // one to mail error reports.
                        emlSis.ValidarConexionOAuth().GetAwaiter().GetResult();

                        // obtiene correos de forma síncrona
                        var envios =
                            Task.Run(async () => await emlFac.GetEmails()).GetAwaiter().GetResult();

                        // iterar sobre cada correo obtenido:
                        foreach (Util.EmailMensaje eml in envios)
                        {
                            if (eml.Adjuntos.Count > 0)
                            {

                                foreach (Util.EmailAdjunto att in eml.Adjuntos)
                                {
                                    if (att.NombreArchivo.ToLower().Contains(".xml"))
                                    {
                                        // Each XML attachment has its own try, so one bad file is
                                        // reported and the loop goes on with the next attachment.
                                        try
                                        {
                                            System.Xml.XmlDocument xmlEnvioDTE = new System.Xml.XmlDocument();
                                            xmlEnvioDTE.PreserveWhitespace = true;
                                            xmlEnvioDTE.LoadXml(Util.Utilidades.GetStringDesdeBytes(att.Adjunto.ToArray()));
                                            if (xmlEnvioDTE.DocumentElement.Name == "EnvioDTE")
                                            {
                                                dte.EnvioDTE envioDTE = new dte.EnvioDTE();
                                                envioDTE = envioDTE.leerEnvioDTEXML(xmlEnvioDTE.OuterXml, validarFirma: true);

                                                // No owner form and no windows: documents are saved
                                                // straight to the database through the second
                                                // connection, and the acknowledgement is still
                                                // mailed.
                                                cargarEnvioXML(envioDTE, att.NombreArchivo, null, false, true, emlFac, S_ConexionBD.getConexion2());
                                            }
                                            else if (xmlEnvioDTE.DocumentElement.Name == "RespuestaDTE")
                                            {
                                                dte.RespuestaDTE ro = new dte.RespuestaDTE();
                                                ro = ro.leerRespuestaDTE(xmlEnvioDTE.OuterXml, validarFirma: true);

                                                BD_Respuesta brt = new BD_Respuesta();
                                                brt.SetRespuestaDTERecibida(ro, S_ConexionBD.getConexion2());
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
                                            // Failures while reporting are swallowed so a mail
                                            // error cannot stop the remaining attachments.
                                            try
                                            {
                                                // ❗ Solo mandar e-mail si hay error:
                                                Util.EmailMensaje ems = new Util.EmailMensaje();
                                                ems.De = new System.Net.Mail.MailAddress("sistema@empresa.example", "Sistema de Compras");
                                                ems.Para = new List<MailAddress>()
                                                {
                                                    new System.Net.Mail.MailAddress("soporte@empresa.example")
                                                };
                                                ems.Asunto = "Error en el proceso de EnvioDTE, adjunto: " + att.NombreArchivo;
                                                // Reads the logged-in user from S_NivelAcceso, so
                                                // that session user must be set before this thread
                                                // runs.
                                                ems.Mensaje = "Usuario: " + S_NivelAcceso.Usuario.NombreUsuario + "\n" + ex.Message + "\n" + ex.StackTrace + "\n" + ex.Data;
                                                // Forwards every attachment of the source message,
                                                // not only the one that failed.
                                                ems.Adjuntos = eml.Adjuntos;
                                                emlSis.EnviarEmail(ems);
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    // trace cualquier error
                    Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
                    System.Diagnostics.Debug.WriteLine($"Error en hilo: {ex.ToString()}");
                }
            }));


            // iniciar hilo:
            hilo.Start();
        }

        /// <summary>
        /// Core of the envelope load. It decides whether the receiver is a listed company. For a
        /// company that issues electronically, it records the envelope and a response and builds an
        /// acknowledgement signed with that company's certificate. It then saves or opens each
        /// document addressed to a listed company. An unknown receiver gets a rejection signed with
        /// a fixed RUT's certificate, and the call always ends in an exception. Errors while saving
        /// documents are held back and rethrown after the acknowledgement is mailed.
        /// </summary>
        private void cargarEnvioXML(dte.EnvioDTE env, string nombreArchivo, System.Windows.Forms.Form parentOwner, bool mostrarVentana, bool enviarRespuestaEnvioDTE, Util.Email emailFacturacion, System.Data.SqlClient.SqlConnection con)
        {
            // When the server name contains localhost, no acknowledgement is mailed, whatever the
            // caller passed.
            if (S_ConexionBD.DatosConexion.Servidor.Contains("localhost")) enviarRespuestaEnvioDTE = false;
            Obj_Respuesta respEnvio = new Obj_Respuesta();
            Obj_EnvioDTE envio = new Obj_EnvioDTE();
            envio.EnvioDTEXML = env.EnvioDTEFirmado.OuterXml;
            envio.IDEnvioDTE = env.IDEnvioDTE;
            envio.Digest = env.Digest;
            envio.NombreArchivo = nombreArchivo;
            envio.FechaEnvio = env.Caratula.TimeStamp;
            envio.FechaResolucion = env.Caratula.FechaResolucion;
            envio.NumeroResolucion = env.Caratula.NumeroResolucion;
            envio.RutEmisor = env.Caratula.RutEmisor;
            envio.RutEnvia = env.Caratula.RutEnvia;
            envio.RutReceptor = env.Caratula.RutReceptor;
            envio.Vigente = true;
            // Looks for an envelope already stored with the same Digest and issuer RUT; single
            // quotes are doubled so each value fits inside its SQL literal. A match means the
            // envelope was loaded before, and it keeps its code.
            DataTable dtEnvioDTE = new BD_EnvioDTE(con).getEnvioDTE(env.Digest.ToString(), "Digest", " and [Digest] like '" + env.Digest.ToString().Replace("'", "''") + "' and [Rut Emisor]='" + (env.Caratula.RutEmisor + "").Replace("'", "''") + "'");
            if (dtEnvioDTE.Rows.Count > 0)
                envio.CodEnvioDTE = dtEnvioDTE.Rows[0]["Código EnvioDTE"].ToString();

            //               buscar Rut Completo | Facturadora Electrónica
            // comparar con: Rut Empresa        | Facturadora
            bool esMiFacturadora = false;
            bool facturadoElectronica = false;
            // Loaded on first use and kept in the field, so later envelopes on this instance see
            // the same company list.
            if (empresas == null) empresas = new BD_Empresa(con).getEmpresas("", "Cualquiera", "", false, "");
            // The first match wins. The header receiver is compared as text with 'Rut Completo',
            // and a 'Facturadora Electrónica' value that does not parse leaves the flag false.
            foreach (DataRow dw in empresas.Rows)
                if (env.Caratula.RutReceptor.ToString() == dw["Rut Completo"].ToString())
                {
                    esMiFacturadora = true;
                    bool.TryParse(dw["Facturadora Electrónica"].ToString(), out facturadoElectronica);
                    break;
                }

            // Fallback: when the header receiver is unknown, the first document's receiver is
            // tried. On a match the header RUT is overwritten, so the acknowledgement goes out
            // from that company. With no documents the envelope stays unmatched.
            if (!esMiFacturadora)
                if (env.DTEincluidos.Count > 0)
                {
                    foreach (DataRow dw in empresas.Rows)
                        if (env.DTEincluidos[0].EncabezadoDocumento.RutReceptor.ToString() == dw["Rut Completo"].ToString())
                        {
                            esMiFacturadora = true;
                            bool.TryParse(dw["Facturadora Electrónica"].ToString(), out facturadoElectronica);

                            // corrige el rut si es que esta la empresa:
                            env.Caratula.RutReceptor = env.DTEincluidos[0].EncabezadoDocumento.RutReceptor.ToString();
                            break;
                        }
                }

            // declaracion de respuesta:
            dte.RespuestaDTE respuesta = null;
            dte.RespuestaDTE_Caratula caratula = null;
            dte.RespuestaDTE_RespuestaEnvios rEnvio = null;
            System.Security.Cryptography.X509Certificates.X509Certificate2 certDigital = null;

            string emailFacturacionRecibe = string.Empty;

            List<dte.DTE> dtes = new List<dte.DTE>();
            Exception errorDTE = null;

            // obtener el email de facturacion del proveedor:
            try
            {
                // A missing supplier email is not an error here; any failure of the lookup leaves
                // the address empty.
                DataTable proveedorInfo = new BD_Proveedor(con).getEmailFacturacionDTE(env.Caratula.RutEmisor.ToString());
                if (proveedorInfo.Rows.Count > 0)
                    emailFacturacionRecibe = proveedorInfo.Rows[0]["Email Intercambio"].ToString();
            }
            catch { }

            // Acknowledgement parts are prepared only for electronic issuers. The caratula swaps
            // the envelope's RUTs so the receiving company answers the sender.
            if (facturadoElectronica)
            {
                // crea respuesta DTE:
                caratula = new dte.RespuestaDTE_Caratula();
                caratula.RutEmisor = env.Caratula.RutReceptor;
                caratula.RutReceptor = env.Caratula.RutEmisor;

                // Provisional ID: '1' for a new envelope, otherwise the stored code. It is
                // replaced by the new code once setEnvioDTE succeeds.
                if (envio.CodEnvioDTE.ToString() == string.Empty)
                    caratula.IDRespuesta = "1";
                else
                    caratula.IDRespuesta = envio.CodEnvioDTE;

                caratula.NumeroDetalles = 1;
                caratula.Contacto = S_NivelAcceso.Usuario.NombreCompleto;
                caratula.TelefonoContacto = S_NivelAcceso.Usuario.Telefono;
                caratula.EmailContacto = S_NivelAcceso.Usuario.Email;
                caratula.FechaRespuesta = DateTime.Now;
                // Signed with the certificate of the receiving company, looked up by
                // caratula.RutEmisor.
                certDigital = new BD_Util(con).getCertificadoDigital(caratula.RutEmisor.ToString());
                rEnvio = new dte.RespuestaDTE_RespuestaEnvios();
                rEnvio.NombreArchivo = envio.NombreArchivo;
                rEnvio.FechaRecepcionEnvio = DateTime.Now;
                rEnvio.CodigoEnvio = "0";
                rEnvio.IDEnvio = env.IDEnvioDTE;
                rEnvio.Digest = env.Digest;
                rEnvio.RutEmisor = env.Caratula.RutEmisor;
                rEnvio.RutReceptor = env.Caratula.RutReceptor;
                // Starts as rejected with code '0'. It switches to received-OK only after the
                // envelope is stored below.
                rEnvio.EstadoRecepcionEnvio = dte.Tipos.EstadoRecepcionEnvio.EnvioRechazado;
                rEnvio.GlosaEstadoRecepcion = "";

                // Only in interactive use: with no supplier email on file, the user is asked for
                // one. Cancelling throws into the catch, which shows a warning, and the load goes
                // on with an empty address.
                try
                {
                    // si tiene que mostrar ventana le pide al usuario:
                    if (mostrarVentana)
                        if (emailFacturacionRecibe == string.Empty)
                        {
                            // pedir al usuario el email:
                            MensajeEntrada emailTXT = new MensajeEntrada("Ingrese email del proveedor", "Email: ", "");

                            if (emailTXT.ShowDialog(parentOwner) == System.Windows.Forms.DialogResult.OK)
                                emailFacturacionRecibe = emailTXT.Resultado;
                            else throw new Exception();
                        }
                }
                catch
                {
                    if (mostrarVentana)
                        new S_Excepcion("A", "No se encuentra el email del proveedor para enviar el " + "\n" +
                            "acuse de recibo del envio DTE que se esta cargando." + "\n" +
                            "\n" +
                            "Debe conseguir el email de facturación del proveedor." + "\n" +
                            "Luego inténtelo nuevamente.");
                }
            }

            // Splits the included documents. Those addressed to a listed company are kept for
            // saving; the rest become rejected entries in the acknowledgement.
            if (esMiFacturadora)
            {
                // encontrar los DTE en forma de lista:
                List<dte.TablaDocumentosIncluidosEnvio> recepcionDTEs = new List<dte.TablaDocumentosIncluidosEnvio>();
                bool esMiEmpresa = false;
                foreach (dte.DTE dt in env.DTEincluidos)
                {
                    // Reset for each document so an earlier match does not carry over.
                    esMiEmpresa = false;
                    foreach (DataRow dw in empresas.Rows)
                        if (dt.EncabezadoDocumento.RutReceptor.ToString() == dw["Rut Completo"].ToString())
                        {
                            esMiEmpresa = true; break;
                        }
                    if (!esMiEmpresa)
                        recepcionDTEs.Add(new dte.TablaDocumentosIncluidosEnvio { TipoDocumento = dt.EncabezadoDocumento.TipoDTE, Folio = dt.EncabezadoDocumento.Folio, FechaDocumento = dt.EncabezadoDocumento.Fecha, RutEmisor = dt.EncabezadoDocumento.RutEmisor, RutReceptor = dt.EncabezadoDocumento.RutReceptor, MontoTotal = dt.EncabezadoDocumento.MontoTotal, EstadoDocumento = dte.Tipos.EstadoRecepcionDocumento.DocumentoRechazadoSII, GlosaEstadoRecepcionDocumento = string.Empty });
                    else
                        dtes.Add(dt);
                }
                // ----
                if (facturadoElectronica)
                {
                    // New envelopes only. A stored envelope just reuses its code, and no new
                    // response record or acknowledgement mail is produced for it.
                    if (dtEnvioDTE.Rows.Count == 0)
                    {
                        try
                        {
                            // IMPORTANTE: PRIMERO GRABAR LA RESPUESTA; Y LUEGO VER DE GRABAR SUS DTE!!! 
                            respEnvio.CodRespuestaDTE = new BD_Respuesta(con).SetRespuestaDTEEnviada(respEnvio, null);

                            // sacar el codigo del envio
                            envio.CodEnvioDTE = new BD_EnvioDTE(con).setEnvioDTE(envio, respEnvio);
                            caratula.IDRespuesta = envio.CodEnvioDTE;
                            rEnvio.CodigoEnvio = envio.CodEnvioDTE;
                            rEnvio.EstadoRecepcionEnvio = dte.Tipos.EstadoRecepcionEnvio.EnvioRecibidoOk; // no se puede saber todavia asi que envio esto.
                            rEnvio.GlosaEstadoRecepcion = "";
                            // NumeroDocumentos is set only when some documents were rejected;
                            // RecepcionDTE may be an empty list.
                            if (recepcionDTEs.Count > 0)
                                rEnvio.NumeroDocumentos = recepcionDTEs.Count;
                            rEnvio.RecepcionDTE = recepcionDTEs;
                            List<dte.RespuestaDTE_RespuestaEnvios> listaEnvios = new List<dte.RespuestaDTE_RespuestaEnvios>() { rEnvio };

                            // aqui en este punto estoy listo para crear la Respuesta DTE
                            respuesta = new dte.RespuestaDTE();
                            // The result ID is built from the response code: code 57 gives
                            // 'Codigo57'.
                            respuesta.IDResultado = "Codigo" + respEnvio.CodRespuestaDTE;
                            respuesta.Caratula = caratula;
                            respuesta.RespuestasEnvios = listaEnvios;
                            // Signs with the receiving company's certificate; RespuestaXML is read
                            // from this object afterwards for storage and mailing.
                            respuesta.crearRespuestaDTE(respuesta, certDigital);

                            // Crear el obj de la respuesta:
                            respEnvio.Contacto = S_NivelAcceso.Usuario.NombreCompleto;
                            respEnvio.CorreoContacto = S_NivelAcceso.Usuario.Email;
                            if (emailFacturacionRecibe != string.Empty)
                                respEnvio.EmailRecibe = emailFacturacionRecibe;
                            respEnvio.Enviada = false;
                            respEnvio.Estado = rEnvio.EstadoRecepcionEnvio;
                            respEnvio.Fecha = DateTime.Now;
                            respEnvio.GlosaEstado = rEnvio.GlosaEstadoRecepcion;
                            respEnvio.NumeroDetalles = recepcionDTEs.Count;
                            respEnvio.RespuestaDTE = respuesta;
                            respEnvio.RespuestaXML = respuesta.RespuestaXML;
                            respEnvio.RutRecibe = caratula.RutReceptor;
                            respEnvio.RutResponde = caratula.RutEmisor;
                            respEnvio.TelefonoContacto = S_NivelAcceso.Usuario.Telefono;

                            // Second save under the same response code, now with the signed XML,
                            // the state and the recipient email.
                            new BD_Respuesta(con).SetRespuestaDTEEnviada(respEnvio, null);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
                            // Rethrown unchanged, so a failure here stops the load before any
                            // document is saved.
                            throw;
                        }
                    }
                    else
                    {
                        envio.CodEnvioDTE = dtEnvioDTE.Rows[0]["Código EnvioDTE"].ToString();
                    }
                }
                // grabar cada DTE (sin ventanas, el primer error se avisa al final, después del acuse):
                foreach (dte.DTE dte in dtes)
                {
                    // Interactive mode only opens an editing form for each document type, with the
                    // envelope code, and leaves saving to that form; unattended mode saves
                    // directly. In both modes, types outside the three subsets are ignored.
                    if (mostrarVentana)
                    {
                        try
                        {
                            // The DTE type is matched as text against the subset lists from
                            // SICHelper.
                            if (SICHelper.TipoDT_SubconjuntoFactura().Contains(dte.EncabezadoDocumento.TipoDTE.ToString()))
                                new G_Factura3(dte, envio.CodEnvioDTE.ToString()).Show(parentOwner);
                            else if (SICHelper.TipoDT_SubconjuntoNota().Contains(dte.EncabezadoDocumento.TipoDTE.ToString()))
                                new G_Nota2(dte, envio.CodEnvioDTE.ToString()).Show(parentOwner);
                            else if (SICHelper.TipoDT_SubconjuntoOtrosDT().Contains(dte.EncabezadoDocumento.TipoDTE.ToString()))
                                new G_OtrosDocumentos2(dte, envio.CodEnvioDTE.ToString()).Show(parentOwner);
                        }
                        catch (ObjectDisposedException) { }
                    }
                    else
                    {
                        try
                        {
                            if (SICHelper.TipoDT_SubconjuntoFactura().Contains(dte.EncabezadoDocumento.TipoDTE.ToString()))
                                new BD_Factura(con).setFacturaDTE(dte, envio, empresas);
                            else if (SICHelper.TipoDT_SubconjuntoNota().Contains(dte.EncabezadoDocumento.TipoDTE.ToString()))
                                new BD_Nota(con).setNotaDTE(dte, envio, empresas);
                            else if (SICHelper.TipoDT_SubconjuntoOtrosDT().Contains(dte.EncabezadoDocumento.TipoDTE.ToString()))
                                new BD_OtrosDocumentos(con).setDocumentoDTE(dte, envio, empresas);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.StackTrace);
                            // Only the first failure is kept; the remaining documents are still
                            // attempted.
                            errorDTE = errorDTE ?? ex;
                        }
                    }
                }
            }
            else
            {
                // crea respuesta DTE:
                rEnvio = new dte.RespuestaDTE_RespuestaEnvios();
                rEnvio.NombreArchivo = envio.NombreArchivo;
                rEnvio.FechaRecepcionEnvio = DateTime.Now;
                rEnvio.CodigoEnvio = "0";
                rEnvio.IDEnvio = env.IDEnvioDTE;
                rEnvio.Digest = env.Digest;
                rEnvio.RutEmisor = env.Caratula.RutEmisor;
                rEnvio.RutReceptor = env.Caratula.RutReceptor;
                // Unknown receiver: a RutReceptorNoCorresponde rejection is built and issued under
                // a fixed RUT instead of the envelope's receiver.
                rEnvio.EstadoRecepcionEnvio = dte.Tipos.EstadoRecepcionEnvio.RutReceptorNoCorresponde;
                rEnvio.GlosaEstadoRecepcion = "";
                caratula = new dte.RespuestaDTE_Caratula();
                caratula.RutEmisor = "96549220-8";
                caratula.RutReceptor = env.Caratula.RutEmisor;
                if (envio.CodEnvioDTE.ToString() == string.Empty)
                    caratula.IDRespuesta = "1";
                else
                    caratula.IDRespuesta = envio.CodEnvioDTE;

                caratula.NumeroDetalles = 1;
                caratula.Contacto = S_NivelAcceso.Usuario.NombreCompleto;
                caratula.TelefonoContacto = S_NivelAcceso.Usuario.Telefono;
                caratula.EmailContacto = S_NivelAcceso.Usuario.Email;
                caratula.FechaRespuesta = DateTime.Now;
                List<dte.RespuestaDTE_RespuestaEnvios> listaEnvios = new List<dte.RespuestaDTE_RespuestaEnvios>() { rEnvio };
                certDigital = new BD_Util(con).getCertificadoDigital("96549220-8");  // CASO ESPECIAL! USAR CERTIFICADO AJENO AL RECIBO!

                // aqui en este punto estoy listo para crear la Respuesta DTE
                respuesta = new dte.RespuestaDTE();
                respuesta.IDResultado = caratula.IDRespuesta;
                respuesta.Caratula = caratula;
                respuesta.RespuestasEnvios = listaEnvios;
                respuesta.crearRespuestaDTE(respuesta, certDigital);

                // crea resp envio obj:
                respEnvio.CodRespuestaDTE = 0;
                respEnvio.Contacto = S_NivelAcceso.Usuario.NombreCompleto;
                respEnvio.CorreoContacto = S_NivelAcceso.Usuario.Email;
                respEnvio.EmailRecibe = emailFacturacionRecibe;
                respEnvio.Enviada = false;
                respEnvio.Estado = rEnvio.EstadoRecepcionEnvio;
                respEnvio.Fecha = DateTime.Now;
                respEnvio.GlosaEstado = rEnvio.GlosaEstadoRecepcion;
                respEnvio.NumeroDetalles = 0;
                respEnvio.RespuestaDTE = respuesta;
                respEnvio.RespuestaXML = respuesta.RespuestaXML;
                respEnvio.RutRecibe = caratula.RutReceptor;
                respEnvio.RutResponde = caratula.RutEmisor;
                respEnvio.TelefonoContacto = S_NivelAcceso.Usuario.Telefono;


                // Mailed only for envelopes not stored before. The exception that follows always
                // ends the call here, so the send below never runs for this case.
                if (enviarRespuestaEnvioDTE & (dtEnvioDTE.Rows.Count == 0))
                    new BD_EnvioDTE(con).enviarRespuestaDTE(emailFacturacion, respEnvio, env.IDEnvioDTE.ToString());


                throw new Exception("Error, el receptor no corresponde a ninguna de las empresas.");

            }

            // Sends only for a new envelope of an electronic issuer. This runs before the
            // held-back document error is thrown, so the supplier still gets the acknowledgement.
            if (enviarRespuestaEnvioDTE)
                if (facturadoElectronica & (dtEnvioDTE.Rows.Count == 0))
                    new BD_EnvioDTE(con).enviarRespuestaDTE(emailFacturacion, respEnvio, env.IDEnvioDTE.ToString());
            if (errorDTE != null)
                throw new Exception("Error al guardar un documento del envio DTE", errorDTE);
        }

        /// <summary>
        /// Runs the generic search over getEnvioDTE, keyed on 'Código EnvioDTE', with
        /// filtroAdicional appended as given.
        /// </summary>
        internal System.Data.DataTable getEnvioDTE(string filtroValor, string columna, string filtroAdicional)
        {
            // Falls back to the main connection and stores it in the field, so later calls on this
            // instance reuse it.
            if (con == null) con = S_ConexionBD.getConexion();
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, "", filtroAdicional, "", "getEnvioDTE", "Código EnvioDTE", false, con);
        }

        /// <summary>
        /// Mails the signed response XML as an attachment to respuesta.EmailRecibe and, for a
        /// stored response, marks it as sent. Any failure, including an empty or malformed address,
        /// is wrapped in one exception.
        /// </summary>
        internal void enviarRespuestaDTE(Email eml, Obj_Respuesta respuesta, string IDxmlReferencia)
        {
            try
            {
                if (con == null) con = S_ConexionBD.getConexion();
                string estado = string.Empty;
                // The state label depends on the XML kind. An envelope receipt maps Estado through
                // EstadoRecepcionEnvio and a document result through EstadoDTE; anything else
                // leaves it empty.
                if (respuesta.RespuestaXML.ToString().Contains("<RecepcionEnvio>"))
                    estado = SICHelper.GetDescription((dte.Tipos.EstadoRecepcionEnvio)(int)respuesta.Estado);     // muestro el estado de la recepcion envio.
                else if (respuesta.RespuestaXML.ToString().Contains("<ResultadoDTE>"))
                    estado = SICHelper.GetDescription((dte.Tipos.EstadoDTE)(int)respuesta.Estado);

                // Drops the label when the gloss already contains it, so it is not printed twice.
                // An empty label is always contained, so it just stays empty.
                if (respuesta.GlosaEstado.ToString().Contains(estado))
                    estado = string.Empty;      // borro el estado de la mensaje.

                EmailMensaje ems = new EmailMensaje();
                ems.De = new System.Net.Mail.MailAddress(eml.EmailConfig.UsuarioMail, "Sistema de Facturación");
                ems.Para = new List<MailAddress>()
                {
                    new System.Net.Mail.MailAddress(respuesta.EmailRecibe.ToString())
                };
                ems.Asunto = "Respuesta DTE " + IDxmlReferencia;
                ems.Mensaje = "Se adjunta acuse de recibo:\n" +
                    "Rut Emisor Respuesta: " + respuesta.RutResponde.ToString() + "\n" +
                    "Rut Receptor Respuesta: " + respuesta.RutRecibe.ToString() + "\n" +
                    "Estado de Recepción: " + estado + " " + respuesta.GlosaEstado.ToString() + "\n\n\n" +
                    "Este es un correo generado automáticamente por el sistema.";
                // Reply-to is set only when a contact email is present.
                if (respuesta.CorreoContacto.ToString() != String.Empty)
                    ems.ResponderA = new List<MailAddress>()
                    {
                        new System.Net.Mail.MailAddress(respuesta.CorreoContacto.ToString())
                    };
                ems.Adjuntos = new List<EmailAdjunto>()
                {
                    new EmailAdjunto()
                    {
                        // The XML string goes as bytes, named from the response code: code 57
                        // gives 'RespuestaDTE_Codigo57.xml'.
                        Adjunto = Utilidades.GetBytesDesdeString(respuesta.RespuestaXML.ToString()),
                        NombreArchivo = "RespuestaDTE_Codigo" + respuesta.CodRespuestaDTE.ToString() + ".xml"
                    }
                };
                eml.EnviarEmail(ems);

                // Responses with code 0, such as the rejection for an unknown receiver, are mailed
                // but not updated in the database.
                if (respuesta.CodRespuestaDTE.ToString() != "0")
                {
                    // solo si la respuesta tiene código se guarda como enviada:
                    respuesta.Enviada = true;
                    new BD_Respuesta(con).SetRespuestaDTEEnviada(respuesta, "Enviada");
                }
            }
            catch (Exception ex)
            {
                throw new System.Exception("Error al enviar la respuesta DTE", ex);
            }
        }
    }
}
