/*
 * Shows a received electronic tax document read-only and builds the shared registration panel that
 * subclasses use to record it. The constructor fills two grids and the header and totals labels
 * from the document. A subclass then calls AgregarRegistro, which resolves the receiving company
 * and the issuing supplier, lays out the panel and wires the cascade of direction, shelf,
 * container and accounting period. The subclass's save action reads the panel through Direccion,
 * Estante, Tiempo, Recibo, Respuesta, Lineas and OtrosImpuestos, and the window closes only when
 * that action finishes without throwing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Muestra un DTE recibido para revisarlo: emisor, receptor, folio, fecha, líneas, referencias y
    /// totales. Base de las ventanas de factura, nota y otros documentos que abre la carga de un envío; la
    /// factura y los otros documentos se registran con los datos del panel de registro.
    /// </summary>
    public class G_DocumentoDTE : Form
    {
        /// <summary>
        /// The document being shown; every header, line and reference displayed or saved comes from
        /// it.
        /// </summary>
        protected readonly dte.DTE documento;
        /// <summary>
        /// Submission code the document arrived in, written into the commercial reply as its
        /// CodigoEnvio.
        /// </summary>
        protected readonly string codEnvioDTE;
        /// <summary>
        /// Created with the fields, before the constructor body runs, so both grids already exist
        /// when the constructor fills them.
        /// </summary>
        protected DataGridView dataGridView_detalle = Grilla("Cantidad", "Descripción", "Precio Unitario", "Descuento", "Recargo", "Total");
        protected DataGridView dataGridView_referencias = Grilla("Tipo Documento", "Folio", "Fecha", "Razón");

        public G_DocumentoDTE(dte.DTE documento, string codEnvioDTE, string titulo)
        {
            this.documento = documento;
            this.codEnvioDTE = codEnvioDTE;
            dte.DTE_EncabezadoDocumento e = documento.EncabezadoDocumento;
            Text = titulo + " N° " + e.Folio + " de " + e.RazonSocialEmisor;
            ClientSize = new Size(820, 560);
            StartPosition = FormStartPosition.CenterParent;
            // One grid row per document line, in the order of the six column headers; values are
            // added as they are, without formatting.
            foreach (dte.DTE_DetalleDocumento d in documento.DetalleDocumento)
                dataGridView_detalle.Rows.Add(d.CantidadItem, d.NombreItem, d.PrecioUnitarioItem, d.MontoDescuento, d.MontoRecargo, d.MontoItem);
            foreach (dte.DTE_ReferenciaDocumento r in documento.ReferenciaDocumento)
                dataGridView_referencias.Rows.Add(r.TipoDocumentoReferencia, r.FolioReferencia, r.FechaReferencia, r.RazonReferencia);
            // Overrides the Fill dock set by Grilla, so the references take a fixed 90-pixel strip
            // between their caption and the totals line instead of competing with the lines grid.
            dataGridView_referencias.Dock = DockStyle.Bottom;
            dataGridView_referencias.Height = 90;
            // Los controles agregados después se acomodan primero (arriba y abajo), la grilla de líneas llena el resto.
            Controls.Add(dataGridView_detalle);
            Controls.Add(Etiqueta("Referencias", DockStyle.Bottom));
            Controls.Add(dataGridView_referencias);
            Controls.Add(Etiqueta("Neto: " + e.MontoNeto + "    Exento: " + e.MontoExento + "    IVA: " + e.IVA + "    Total: " + e.MontoTotal, DockStyle.Bottom));
            Controls.Add(Etiqueta("Tipo DTE " + e.TipoDTE + "    Folio: " + e.Folio + "    Fecha: " + e.Fecha + "    Forma de pago: " + e.FormaPago + "\n\n" +
                "Emisor: " + e.RazonSocialEmisor + "    RUT: " + e.RutEmisor + "\nGiro: " + e.GiroEmisor + "\nDirección: " + e.DireccionEmisor + ", " + e.ComunaEmisor + ", " + e.CiudadEmisor + "\n\n" +
                "Receptor: " + e.RazonSocialReceptor + "    RUT: " + e.RutReceptor + "\nGiro: " + e.GiroReceptor + "\nDirección: " + e.DireccionReceptor + ", " + e.ComunaReceptor + "\n\nDetalle", DockStyle.Top));
        }

        protected Obj_Empresa empresa = new Obj_Empresa();
        protected Obj_Proveedor proveedor = new Obj_Proveedor();
        protected internal ComboBox comboBox_direccion, comboBox_estante, comboBox_contenedor, comboBox_respuesta;
        protected internal NumericUpDown numericUpDown_mes, numericUpDown_anio;
        protected internal TextBox textBox_orden, textBox_nombreRecibe, textBox_rutRecibe, textBox_glosa, textBox_observacion;
        protected internal CheckBox checkBox_recibido;

        /// <summary>
        /// Panel de registro: dirección de la empresa receptora, estante y contenedor (que da el periodo contable),
        /// orden de compra si se pide, recepción de las mercaderías, respuesta comercial y observación; Guardar llama a guardar.
        /// </summary>
        protected void AgregarRegistro(bool conOrden, Action guardar)
        {
            dte.DTE_EncabezadoDocumento e = documento.EncabezadoDocumento;
            // Looks for the company whose full RUT equals the document's receiver; if several
            // match the last one wins, and if none does empresa keeps the values it was created
            // with.
            foreach (DataRow r in new BD_Empresa().getEmpresas("", "Cualquiera", "", false, "").Rows)
                if (r["Rut Completo"].ToString() == e.RutReceptor.ToString())
                {
                    empresa.Nombre_Fantasia = r["Nombre Fantasía"];
                    empresa.RutCompleto = r["Rut Completo"];
                }
            // The supplier is the document's issuer; its billing email, when one is registered,
            // becomes EmailRecibe of the reply.
            proveedor.RutCompleto = e.RutEmisor;
            proveedor.Razon_Social = e.RazonSocialEmisor;
            DataTable email = new BD_Proveedor().getEmailFacturacionDTE(e.RutEmisor.ToString());
            if (email.Rows.Count > 0) proveedor.EmailFacturacion = email.Rows[0]["Email Intercambio"];

            FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 250, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            // Added after all the document controls, so it is docked first and takes the full
            // height of the right edge, narrowing the grids and labels.
            Controls.Add(p);
            // Adds a caption label and then the control under it, sets the control to 220 pixels
            // and returns it so the caller can cast it back; the order of calls is the order on
            // screen.
            Func<string, Control, Control> campo = (t, c) => { p.Controls.Add(new Label { Text = t, AutoSize = true }); c.Width = 220; p.Controls.Add(c); return c; };
            comboBox_direccion = (ComboBox)campo("Dirección", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox_estante = (ComboBox)campo("Estante", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox_contenedor = (ComboBox)campo("Contenedor", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            numericUpDown_mes = (NumericUpDown)campo("Mes contable", new NumericUpDown { Minimum = 1, Maximum = 12, Value = DateTime.Now.Month });
            numericUpDown_anio = (NumericUpDown)campo("Año contable", new NumericUpDown { Minimum = 2000, Maximum = 2100, Value = DateTime.Now.Year });
            // Only created when an order is requested; otherwise textBox_orden stays null, so a
            // save action must check it before use.
            if (conOrden) textBox_orden = (TextBox)campo("Orden de compra", new TextBox());
            checkBox_recibido = (CheckBox)campo("", new CheckBox { Text = "Mercaderías recibidas" });
            // Defaults to the logged-in user's full name; concatenating an empty string turns a
            // null name into empty text.
            textBox_nombreRecibe = (TextBox)campo("Nombre de quien recibe", new TextBox { Text = S_NivelAcceso.Usuario.NombreCompleto + "" });
            textBox_rutRecibe = (TextBox)campo("Rut de quien recibe", new TextBox());
            comboBox_respuesta = (ComboBox)campo("Respuesta comercial", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            // One item per EstadoDTE value in declaration order, with index 0 chosen; Respuesta
            // casts SelectedIndex back to EstadoDTE, which holds only while each enum value equals
            // its position.
            foreach (dte.Tipos.EstadoDTE t in Enum.GetValues(typeof(dte.Tipos.EstadoDTE))) comboBox_respuesta.Items.Add(SICHelper.GetDescription(t));
            comboBox_respuesta.SelectedIndex = 0;
            textBox_glosa = (TextBox)campo("Glosa de la respuesta", new TextBox());
            textBox_observacion = (TextBox)campo("Observación", new TextBox());
            Button guardarBoton = (Button)campo("", new Button { Text = "Guardar" });
            // Any exception from the save action is shown as an error and leaves the window open
            // with its data; only a save that completes closes it.
            guardarBoton.Click += (s, a) =>
            {
                try { guardar(); Close(); }
                catch (Exception ex) { new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, this); }
            };

            // Each selection refills the next list: a direction loads the company's shelves there,
            // a shelf loads its containers, and a container sets the accounting month and year.
            BD_Estante estantes = new BD_Estante();
            comboBox_direccion.SelectedIndexChanged += (s, a) => comboBox_estante.DataSource = estantes.getNombresEstantes(empresa, Direccion());
            comboBox_estante.SelectedIndexChanged += (s, a) => comboBox_contenedor.DataSource = estantes.getNombresContenedores(comboBox_estante.Text);
            comboBox_contenedor.SelectedIndexChanged += (s, a) =>
            {
                string[,] periodo = estantes.getMesAnioContableContenedor(comboBox_estante.Text, comboBox_contenedor.Text);
                // A container with no recorded period leaves month and year as they were;
                // otherwise the first row gives month then year, and a value outside 1–12 or
                // 2000–2100 makes NumericUpDown throw.
                if (periodo.GetLength(0) == 0) return;
                numericUpDown_mes.Value = decimal.Parse(periodo[0, 0]);
                numericUpDown_anio.Value = decimal.Parse(periodo[0, 1]);
            };
            // Filled after the handlers are attached, but adding items selects nothing, so the
            // shelf and container lists stay empty until the user picks a direction.
            foreach (DataRow r in new BD_Direccion().getDirecciones(empresa.Nombre_Fantasia.ToString(), "Empresa", "", true, "[Dirección]").Rows)
                comboBox_direccion.Items.Add(r["Dirección"]);
        }

        /// <summary>
        /// These three read the panel's current choices into the objects the save actions use;
        /// Estante carries the shelf and container texts together.
        /// </summary>
        protected Obj_Direccion Direccion() { return new Obj_Direccion { Direccion = comboBox_direccion.Text }; }

        protected Obj_Estante Estante() { return new Obj_Estante { Descripcion_Estante = comboBox_estante.Text, Descripcion_Contenedor = comboBox_contenedor.Text }; }

        protected Obj_Tiempo Tiempo() { return new Obj_Tiempo { Mes = numericUpDown_mes.Value, Anio = numericUpDown_anio.Value }; }

        /// <summary>
        /// Datos de quien recibe las mercaderías (el recinto es la dirección elegida), si se recibieron.
        /// </summary>
        protected bool Recibo(Obj_Recibos r)
        {
            // When the goods are not marked as received, r is left untouched and the result is
            // false.
            if (!checkBox_recibido.Checked) return false;
            r.NombreFirmante = textBox_nombreRecibe.Text;
            r.RutFirmante = textBox_rutRecibe.Text;
            r.RecintoRecibo = comboBox_direccion.Text;
            return true;
        }

        /// <summary>
        /// Respuesta comercial (ResultadoDTE) del documento con el estado elegido, firmada con el certificado de la
        /// empresa y guardada para obtener su código.
        /// </summary>
        protected Obj_Respuesta Respuesta()
        {
            dte.DTE_EncabezadoDocumento e = documento.EncabezadoDocumento;
            // Contact fields come from the logged-in user, the reply runs from the document's
            // receiver back to its issuer, and state and gloss are those chosen in the panel.
            Obj_Respuesta r = new Obj_Respuesta { Contacto = S_NivelAcceso.Usuario.NombreCompleto, CorreoContacto = S_NivelAcceso.Usuario.Email,
                TelefonoContacto = S_NivelAcceso.Usuario.Telefono, EmailRecibe = proveedor.EmailFacturacion, Estado = (dte.Tipos.EstadoDTE)comboBox_respuesta.SelectedIndex,
                GlosaEstado = textBox_glosa.Text, Fecha = DateTime.Now, NumeroDetalles = 1, RutRecibe = e.RutEmisor, RutResponde = e.RutReceptor };
            // First save, before any XML exists, only to obtain the reply code that both
            // IDResultado and the cover page's IDRespuesta need; building the XML first would
            // leave them without it.
            r.CodRespuestaDTE = new BD_Respuesta().SetRespuestaDTEEnviada(r, null);
            dte.RespuestaDTE respuestaDTE = new dte.RespuestaDTE { IDResultado = "Codigo" + r.CodRespuestaDTE };
            // The cover page swaps the document's RUTs: the reply is issued by the document's
            // receiver and addressed to its issuer.
            respuestaDTE.Caratula = new dte.RespuestaDTE_Caratula { RutEmisor = e.RutReceptor, RutReceptor = e.RutEmisor, IDRespuesta = r.CodRespuestaDTE, NumeroDetalles = 1,
                Contacto = r.Contacto, TelefonoContacto = r.TelefonoContacto, EmailContacto = r.CorreoContacto, FechaRespuesta = DateTime.Now };
            respuestaDTE.ResultadosDTE.Add(new dte.RespuestaDTE_ResultadoDTE { TipoDocumento = e.TipoDTE, Folio = e.Folio, FechaDocumento = e.Fecha, RutEmisor = e.RutEmisor,
                RutReceptor = e.RutReceptor, MontoTotal = e.MontoTotal, CodigoEnvio = codEnvioDTE, EstadoDTE = (dte.Tipos.EstadoDTE)comboBox_respuesta.SelectedIndex, GlosaEstadoDTE = textBox_glosa.Text });
            // Signed with the digital certificate looked up by the receiving company's RUT.
            respuestaDTE.crearRespuestaDTE(respuestaDTE, new BD_Util().getCertificadoDigital(e.RutReceptor.ToString()));
            r.RespuestaDTE = respuestaDTE;
            r.RespuestaXML = respuestaDTE.RespuestaXML;
            // Second save of the same reply, now carrying the signed object and its XML.
            new BD_Respuesta().SetRespuestaDTEEnviada(r, null);
            return r;
        }

        /// <summary>
        /// Líneas del DTE en la tabla de Obj_OtrosDocumentos, con el separador decimal dado en lugar del punto.
        /// </summary>
        protected DataTable Lineas(string separador)
        {
            // Rows must follow the column order of the table from Obj_OtrosDocumentos; the empty
            // strings fill columns the DTE has no value for, and the exempt flag is true only when
            // IndicadorExencion reads "1". A quantity printed as 2.5 with separador "," is stored
            // as "2,5", while discount and surcharge amounts and the line total are added
            // unchanged.
            DataTable dt = new Obj_OtrosDocumentos(true).getDTDetalleOtrosDocumentos();
            foreach (dte.DTE_DetalleDocumento d in documento.DetalleDocumento)
                dt.Rows.Add(d.CantidadItem.ToString().Replace(".", separador), "", d.NombreItem, d.DescripcionAdicionalItem, d.PrecioUnitarioItem.ToString().Replace(".", separador),
                    d.TasaDescuento.ToString().Replace(".", separador), d.MontoDescuento, d.TasaRecargo.ToString().Replace(".", separador), d.MontoRecargo, "", "", "", "", "",
                    d.IndicadorExencion.ToString() == "1", d.MontoItem);
            return dt;
        }

        protected decimal OtrosImpuestos()
        {
            // Sums additional taxes and withholdings, parsing each with the invariant culture so
            // "1234.5" reads as 1234.5 whatever the machine's settings; no entries give 0 and a
            // non-numeric value throws.
            return documento.EncabezadoDocumento.TablaImpuestosAdicORetenciones.Sum(i => decimal.Parse(i.ValorImpuestoRetencionAdicional.ToString(), CultureInfo.InvariantCulture));
        }

        private static Label Etiqueta(string texto, DockStyle dock)
        {
            return new Label { Text = texto, Dock = dock, AutoSize = true, Padding = new Padding(6) };
        }

        private static DataGridView Grilla(params string[] columnas)
        {
            // Read-only grid that fills its container, with no new-row line and no row headers;
            // each column's name and header are the same text.
            DataGridView g = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (string c in columnas) g.Columns.Add(c, c);
            return g;
        }
    }
}
