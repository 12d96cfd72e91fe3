/*
 * Event handlers of the factura detail form that export stored documents and fill detail panels
 * from DataTables the form already holds (facturaData, envioDTE, respuestaEnvios, pagos,
 * ingresoInventario) or fetches on demand. The XML links share one pattern: check that a source
 * table has rows, ask for a path with a SaveFileDialog, convert the first row's XML text to bytes
 * and write it. List-box handlers find the selected code in a table and copy that row's columns
 * into labels, swallowing any error. Other handlers annul the factura, export the items grid to
 * CSV, rebuild a printable document from the stored EnvioDTE, and close the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace SIC
{
    /// <summary>
    /// Form con el detalle de la consulta
    /// </summary>
    public partial class G_DetalleFactura : Form
    {
        #region Guardar XMLs

        /// <summary>
        /// Saves the "DTE" column of the first facturaData row to a user-chosen XML file; an empty
        /// facturaData shows the "No hay DTE" notice instead of the dialog.
        /// </summary>
        private void linkLabel_descargarDTEXML_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Only row 0 is ever read, so with several rows the rest are ignored.
                if (facturaData.Rows.Count > 0)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    // CheckPathExists rejects a folder that does not exist; AddExtension with
                    // DefaultExt turns a typed name like "factura" into "factura.xml";
                    // OverwritePrompt asks before replacing an existing file.
                    saveFileDialog.CheckPathExists = true;
                    saveFileDialog.DefaultExt = "xml";
                    saveFileDialog.Filter = "Archivos XML (*.xml)|*.xml";
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.OverwritePrompt = true;
                    // Any result other than OK, such as Cancel, writes nothing and shows no
                    // message.
                    if (DialogResult.OK == saveFileDialog.ShowDialog(this))
                    {
                        // The stored column is read as text; ToString on a DBNull value yields an
                        // empty string, so the written file would be empty rather than the call
                        // failing.
                        byte[] toSave = Util.Utilidades.GetBytesDesdeString(facturaData.Rows[0]["DTE"].ToString());
                        Util.Utilidades.GuardarBytesEnArchivo(saveFileDialog.FileName, toSave);
                        // The notice object is built only for its effect and the instance is not
                        // kept.
                        new Util.S_Excepcion("I", "DTE descargado con éxito");
                    }
                }
                else
                    new Util.S_Excepcion("I", "No hay DTE XML asociado");
            }
            catch (Exception ex)
            {
                // Any failure in lookup, conversion or writing ends here with the exception passed
                // to the message along with this form as owner.
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
        }

        /// <summary>
        /// Same save flow as the DTE link, but reads the "Recibo XML" column of the first
        /// facturaData row.
        /// </summary>
        private void linkLabel_descargarReciboXML_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (facturaData.Rows.Count > 0)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.CheckPathExists = true;
                    saveFileDialog.DefaultExt = "xml";
                    saveFileDialog.Filter = "Archivos XML (*.xml)|*.xml";
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.OverwritePrompt = true;
                    if (DialogResult.OK == saveFileDialog.ShowDialog(this))
                    {
                        byte[] toSave = Util.Utilidades.GetBytesDesdeString(facturaData.Rows[0]["Recibo XML"].ToString());
                        Util.Utilidades.GuardarBytesEnArchivo(saveFileDialog.FileName, toSave);
                        new Util.S_Excepcion("I", "Recibo de mercaderías descargado con éxito");
                    }
                }
                else
                    new Util.S_Excepcion("I", "No hay recibo de mercaderías asociado");
            }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
        }

        /// <summary>
        /// Unlike the other links, the XML is not on the form's tables: the response is fetched by
        /// the factura's "Código Respuesta" and its "Respuesta XML" column is saved.
        /// </summary>
        private void linkLabel_descargarRecepcionXML_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Rows[0] is read without a count check. An empty facturaData throws here and the
                // catch below shows the error.
                DataTable respuesta = new BD_Respuesta().GetRespuestaDTEEnviada(facturaData.Rows[0]["Código Respuesta"].ToString(), "Código Respuesta", "");
                // A code that matches no stored response gives an empty table and the "No hay
                // recepción comercial" notice.
                if (respuesta.Rows.Count > 0)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.CheckPathExists = true;
                    saveFileDialog.DefaultExt = "xml";
                    saveFileDialog.Filter = "Archivos XML (*.xml)|*.xml";
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.OverwritePrompt = true;
                    if (DialogResult.OK == saveFileDialog.ShowDialog(this))
                    {
                        byte[] toSave = Util.Utilidades.GetBytesDesdeString(respuesta.Rows[0]["Respuesta XML"].ToString());
                        Util.Utilidades.GuardarBytesEnArchivo(saveFileDialog.FileName, toSave);
                        new Util.S_Excepcion("I", "Recepción comercial descargada con éxito");
                    }
                }
                else
                    new Util.S_Excepcion("I", "No hay recepción comercial asociada");
            }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
        }

        /// <summary>
        /// Exports whatever rows dataGridView_items currently shows through the CSV helper, passing
        /// ";" and "\"" as its two string arguments.
        /// </summary>
        private void button_exportarItems_Click(object sender, EventArgs e)
        {
            try
            {
                // The inner catch shows export errors. The outer finally still resets the cursor in
                // every case.
                try
                {
                    // The wait cursor is set inside the try, so the finally below resets it even
                    // if the helper fails immediately.
                    Cursor = Cursors.WaitCursor;
                    Util.S_Import_Export_CSV import_Export = new Util.S_Import_Export_CSV();
                    import_Export.ExportarCSV(dataGridView_items, ";", "\"");
                }
                catch (Exception ex)
                {
                    new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// seleccion de un pago
        /// </summary>
        private void listBox_pagos_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Linear scan comparing the text of "Código Pago" with the selected item's text;
                // the first match fills the labels and the break stops the scan.
                foreach (DataRow row in pagos.Rows)
                {
                    // When the selection is cleared SelectedItem is null and ToString throws; the
                    // empty catch swallows it and the labels keep their previous values.
                    if (row["Código Pago"].ToString() == listBox_pagos.SelectedItem.ToString())
                    {
                        label_codPago.Text = row["Código Pago"].ToString();
                        label_formaPago.Text = row["Forma Pago"].ToString();
                        label_numeroDocumentoPago.Text = row["Número Documento"].ToString();
                        label_fechaDocumentoPago.Text = row["Fecha Documento"].ToString();
                        label_bancoPago.Text = row["Banco"].ToString();
                        label_monto.Text = row["Monto"].ToString();
                        label_rutProveedorPago.Text = row["Rut Proveedor"].ToString();
                        label_razonSocialProveedorPago.Text = row["Razón Social Proveedor"].ToString();
                        label_cuentaProveedor.Text = row["Cuenta Proveedor"].ToString();
                        label_bancoProveedor.Text = row["Banco Proveedor"].ToString();
                        label_observacionPago.Text = row["Observación"].ToString();
                        bool nulo = false;
                        // TryParse ignores case, so a boolean column rendered as "True" parses to
                        // true; DBNull renders as "" and fails, leaving nulo false and the label
                        // showing "No".
                        bool.TryParse(row["Nulo"].ToString(), out nulo);
                        // An annulled payment is marked "Si" in red; the else resets the colour to
                        // black so a previously shown annulled payment does not leave the label
                        // red.
                        if (nulo)
                        {
                            label_nuloPago.Text = "Si";
                            label_nuloPago.ForeColor = Color.Red;
                        }
                        else
                        {
                            label_nuloPago.Text = "No";
                            label_nuloPago.ForeColor = Color.Black;
                        }
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the "EnvioDTE" column of the first envioDTE row; an empty table does nothing and
        /// shows no message.
        /// </summary>
        private void linkLabel_enviodte_descargaXML_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (envioDTE.Rows.Count > 0)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.CheckPathExists = true;
                    saveFileDialog.DefaultExt = "xml";
                    saveFileDialog.Filter = "Archivos XML (*.xml)|*.xml";
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.OverwritePrompt = true;
                    if (DialogResult.OK == saveFileDialog.ShowDialog(this))
                    {
                        byte[] toSave = Util.Utilidades.GetBytesDesdeString(envioDTE.Rows[0]["EnvioDTE"].ToString());
                        Util.Utilidades.GuardarBytesEnArchivo(saveFileDialog.FileName, toSave);
                        new Util.S_Excepcion("I", "EnvioDTE descargado con éxito");
                    }
                }
            }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
        }

        /// <summary>
        /// Saves the "Respuesta XML" column of the first respuestaEnvios row, the same column name
        /// the recepción link reads from a fetched table.
        /// </summary>
        private void linkLabel_descargarRespuestaEnviosXML_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // An empty respuestaEnvios does nothing and shows no message. Save errors are
                // shown by the catch.
                if (respuestaEnvios.Rows.Count > 0)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.CheckPathExists = true;
                    saveFileDialog.DefaultExt = "xml";
                    saveFileDialog.Filter = "Archivos XML (*.xml)|*.xml";
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.OverwritePrompt = true;
                    if (DialogResult.OK == saveFileDialog.ShowDialog(this))
                    {
                        byte[] toSave = Util.Utilidades.GetBytesDesdeString(respuestaEnvios.Rows[0]["Respuesta XML"].ToString());
                        Util.Utilidades.GuardarBytesEnArchivo(saveFileDialog.FileName, toSave);
                        new Util.S_Excepcion("I", "Respuesta a envios descargada con éxito");
                    }
                }
            }
            catch (Exception ex)
            {
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
        }

        /// <summary>
        /// Fills the inventory-entry labels for the selected entry and loads its product lines into
        /// dataGridView_ingresoInventarios.
        /// </summary>
        private void listBox_ingresos_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // There is no break here, so every row whose code equals the selection runs the
                // body and the last one leaves its values in the labels and grid.
                foreach (DataRow row in ingresoInventario.Rows)
                {
                    if (row["Código Ingreso"].ToString() == listBox_ingresos.SelectedItem.ToString())
                    {
                        // The Obj_Entrega instance only carries the code into the
                        // getDetalleEntrega call below.
                        Obj_Compras.Obj_Entrega objEntrega = new Obj_Compras.Obj_Entrega();
                        objEntrega.Cod_Entrega = row["Código Ingreso"].ToString();
                        label_ingreso_bodega.Text = row["Bodega"].ToString();
                        label_ingreso_empresa.Text = row["Empresa"].ToString();
                        label_ingreso_direccion.Text = row["Dirección"].ToString();
                        label_ingreso_numeroGuia.Text = row["Número Guía"].ToString();
                        label_ingreso_fecha.Text = row["Fecha del Ingreso"].ToString();
                        label_ingreso_realizadopor.Text = row["Ingreso hecho por"].ToString();
                        label_ingreso_observacion.Text = row["Observación"].ToString();
                        label_ingreso_estado.Text = row["Estado"].ToString();
                        // Rebinding the grid replaces its columns, so the four hide calls must
                        // come after this assignment.
                        dataGridView_ingresoInventarios.DataSource = new BD_Entrega().getDetalleEntrega(objEntrega.Cod_Entrega.ToString(), "Código Entrega", string.Empty, "Producto");
                        // A column name missing from the returned table makes these lines throw;
                        // the empty catch then leaves the remaining columns visible and skips
                        // FillAllCells.
                        dataGridView_ingresoInventarios.Columns["Código Producto"].Visible = false;
                        dataGridView_ingresoInventarios.Columns["Tamaño"].Visible = false;
                        dataGridView_ingresoInventarios.Columns["Unidad Medida"].Visible = false;
                        dataGridView_ingresoInventarios.Columns["Marca"].Visible = false;
                        Util.Utilidades.FillAllCells(dataGridView_ingresoInventarios, true);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fetches the notas filtered by the selected code in "Código Nota" and copies the first
        /// exact match into the nota labels.
        /// </summary>
        private void listBox_documentosAsociados_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (DataRow dr in new BD_Nota().getNotas(listBox_documentosAsociados.SelectedItem.ToString(), "Código Nota", "", false, null).Rows)
                {
                    // The query result is checked again for exact equality, so only a row whose
                    // code matches the selection text fills the labels.
                    if (listBox_documentosAsociados.SelectedItem.ToString() == dr["Código Nota"].ToString())
                    {
                        linkLabel_nota_codNota.Text = dr["Código Nota"].ToString();
                        label_nota_numeroNota.Text = dr["Número Nota"].ToString();
                        label_nota_tipoDocumento.Text = dr["Tipo Documento"].ToString();
                        label_nota_fechaNota.Text = dr["Fecha Nota"].ToString();
                        label_nota_rutEmisor.Text = dr["Rut Proveedor"].ToString();
                        label_nota_razonSocial.Text = dr["Razón Social Proveedor"].ToString();
                        label_nota_empresa.Text = dr["Empresa"].ToString();
                        label_nota_direccion.Text = dr["Dirección"].ToString();
                        label_nota_fecharecepcion.Text = dr["Fecha Recepción"].ToString();
                        label_nota_periodoContable.Text = dr["Periodo Contable"].ToString();
                        label_nota_observacion.Text = dr["Observación"].ToString();
                        label_nota_total.Text = dr["Total"].ToString();
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Asks for confirmation and, on Yes, annuls the factura through BD_Factura with the Anular
        /// option.
        /// </summary>
        private void button_anular_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = new S_ComprasExcepcion().Pregunta("Anule SÓLO si la factura de papel también será anulada.\n\n¿Seguro que desea anular la Factura?\nEste proceso no se puede deshacer!.", "¿Desea Continuar?");
                // Any answer other than Yes leaves the factura untouched; the finally still resets
                // the cursor.
                if (result == DialogResult.Yes)
                {
                    // Only Cod_Factura and Anulada are set; the proveedor, empresa, dirección,
                    // estante, orden and respuesta arguments are new, empty objects.
                    Obj_Compras.Obj_Factura objFactura = new Obj_Compras.Obj_Factura();
                    objFactura.Cod_Factura = textBox_codFactura.Text;
                    objFactura.Anulada = true;
                    Cursor = Cursors.WaitCursor;
                    new BD_Factura().setFactura(objFactura, new Obj_Compras.Obj_Proveedor(), new Obj_Compras.Obj_Empresa(), new Obj_Compras.Obj_Direccion(), new Obj_Compras.Obj_Estante(), new Obj_Compras.Obj_Orden(), new Obj_Compras.Obj_Respuesta(), SICHelper.OpcionBD.Anular, this);
                    new S_ComprasExcepcion("I", "Factura anulada con éxito.");
                    // Runs the form's own view-button handler with placeholder sender and
                    // arguments after the annulment succeeds.
                    button_ver_Click(new object(), new EventArgs());
                }
            }
            catch (Exception ex)
            {
                // A failure in setFactura skips the success notice and the call to
                // button_ver_Click.
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds printable tables from the stored EnvioDTE XML and hands them to
        /// P_DocumentoElectronico.Imprimir.
        /// </summary>
        private void button_imprimir_Click(object sender, EventArgs e)
        {
            try
            {
                // aviso
                new Util.Mensaje(Util.TipoMensaje.ADVERTENCIA, "Utilice esta impresión sólo cuando el proveedor se niega a enviar el PDF", this);

                // This local envioDTE hides the form's field of the same name inside this method;
                // the table is fetched again by the factura's "Código EnvioDTE". An empty
                // facturaData or an empty result throws at Rows[0] and is shown by the catch.
                DataTable envioDTE = new BD_EnvioDTE().getEnvioDTE(facturaData.Rows[0]["Código EnvioDTE"].ToString(), "Código EnvioDTE", string.Empty);
                dte.EnvioDTE envio = new dte.EnvioDTE().leerEnvioDTEXML(envioDTE.Rows[0]["EnvioDTE"].ToString(), false);
                P_DocumentoElectronico p_DocumentoElectronico = new P_DocumentoElectronico();
                // The three empty tables come from the same P_DocumentoElectronico instance that
                // later prints them.
                DataTable dtDocumentoElectronico = p_DocumentoElectronico.getDTDocumento();
                DataTable dtReferenciasAdicionales = p_DocumentoElectronico.getDTReferenciasAdicionales();
                DataTable dtDirecciones = p_DocumentoElectronico.getDirecciones();
                // Header values are repeated on every detail row: a DTE with three items adds
                // three rows carrying the same folio, dates and totals.
                foreach (dte.DTE documento in envio.DTEincluidos)
                {
                    foreach (dte.DTE_DetalleDocumento detalle in documento.DetalleDocumento)
                    {
                        DataRow row = dtDocumentoElectronico.NewRow();
                        row["Tipo Documento"] = documento.EncabezadoDocumento.TipoDTE;
                        row["Tipo Guia"] = documento.EncabezadoDocumento.TipoGuia;
                        row["Unidad SII"] = documento.EncabezadoDocumento.CiudadEmisor;
                        row["Número Documento"] = documento.EncabezadoDocumento.Folio;
                        row["Fecha Documento"] = documento.EncabezadoDocumento.Fecha;
                        row["Razón Social Emisor"] = documento.EncabezadoDocumento.RazonSocialEmisor;
                        row["Giro Emisor"] = documento.EncabezadoDocumento.GiroEmisor;
                        row["Dirección Emisor"] = documento.EncabezadoDocumento.DireccionEmisor;
                        row["Rut Emisor"] = documento.EncabezadoDocumento.RutEmisor;
                        row["Total Neto"] = documento.EncabezadoDocumento.MontoNeto;
                        row["Total Iva"] = documento.EncabezadoDocumento.IVA;
                        row["Total Otros Impuestos"] = string.Empty;
                        row["Total Otros Impuestos Recuperables"] = string.Empty;
                        row["Total"] = documento.EncabezadoDocumento.MontoTotal;
                        row["Total Exento"] = documento.EncabezadoDocumento.MontoExento;
                        // Values with no source in the XML are filled with fixed ones: empty
                        // strings, null, false for "¿Exento?" and true for "Vigente".
                        row["¿Exento?"] = false;
                        row["Observación"] = null;
                        row["Condiciones Venta"] = documento.EncabezadoDocumento.FormaPago;
                        row["Orden Compra"] = null;
                        row["DTE"] = documento.DTEsolo;
                        // Loading TimbreTED with PreserveWhitespace false drops whitespace-only
                        // nodes, so OuterXml stores the stamp without its indentation; a TED that
                        // is not well-formed XML throws and aborts the print.
                        System.Xml.XmlDocument ted = new System.Xml.XmlDocument();
                        ted.PreserveWhitespace = false;
                        ted.LoadXml(documento.TimbreTED);
                        row["TED"] = ted.OuterXml;
                        row["Vigente"] = true;
                        row["Nombre Receptor"] = documento.EncabezadoDocumento.RazonSocialReceptor;
                        // Both "Nombre Receptor" and "Razón Social Receptor" take
                        // RazonSocialReceptor.
                        row["Razón Social Receptor"] = documento.EncabezadoDocumento.RazonSocialReceptor;
                        row["Giro Receptor"] = documento.EncabezadoDocumento.GiroReceptor;
                        row["Rut Receptor"] = documento.EncabezadoDocumento.RutReceptor;
                        row["Dirección Receptor"] = documento.EncabezadoDocumento.DireccionReceptor;
                        row["Comuna Receptor"] = documento.EncabezadoDocumento.ComunaReceptor;
                        row["Teléfono Receptor"] = string.Empty;
                        row["Email Receptor"] = string.Empty;
                        // Replacing "." with "," turns text such as "2.5" into "2,5"; if the
                        // current culture already writes a comma the text is unchanged.
                        row["Cantidad"] = detalle.CantidadItem.ToString().Replace(".", ",");
                        row["Descripción"] = detalle.NombreItem;
                        row["Precio Neto"] = detalle.PrecioUnitarioItem.ToString().Replace(".", ",");
                        row["Total Unitario"] = detalle.MontoItem.ToString().Replace(".", ",");
                        row["Código Documento Referencia"] = string.Empty;
                        row["Número Documento Referencia"] = string.Empty;
                        row["Fecha Documento Referencia"] = string.Empty;
                        dtDocumentoElectronico.Rows.Add(row);
                    }
                    // Each reference of the document becomes one row of the additional-references
                    // table.
                    foreach (dte.DTE_ReferenciaDocumento referencia in documento.ReferenciaDocumento)
                    {
                        DataRow row = dtReferenciasAdicionales.NewRow();
                        row["Número Documento"] = referencia.FolioReferencia;
                        row["Tipo Documento"] = referencia.TipoDocumentoReferencia;
                        row["Fecha Documento"] = referencia.FechaReferencia;
                        row["Razón Referencia"] = referencia.RazonReferencia;
                        dtReferenciasAdicionales.Rows.Add(row);
                    }
                    // One address row per document, taken from the emisor's address and comuna,
                    // plus the resolución date and number from the envelope's Caratula.
                    DataRow dataRow = dtDirecciones.NewRow();
                    dataRow["Casa Matriz"] = string.Empty;
                    dataRow["Dirección"] = documento.EncabezadoDocumento.DireccionEmisor;
                    dataRow["Comuna"] = documento.EncabezadoDocumento.ComunaEmisor;
                    dataRow["Teléfono"] = string.Empty;
                    dataRow["Sitio Web"] = string.Empty;
                    dataRow["Fecha Resolución SII"] = envio.Caratula.FechaResolucion;
                    dataRow["Número Resolución SII"] = envio.Caratula.NumeroResolucion;
                    dtDirecciones.Rows.Add(dataRow);
                    // Imprimir is called inside the document loop, once for each DTE in the
                    // envelope.
                    p_DocumentoElectronico.Imprimir(dtDocumentoElectronico, dtDirecciones, dtReferenciasAdicionales, false, this);
                }
            }
            catch(Exception ex)
            {
                // This overload receives only the message text and owner, not the exception
                // object.
                new Util.Mensaje(Util.TipoMensaje.ERROR, ex.Message, this);
            }
        }

        private void button_cerrar_Click(object sender, EventArgs e)
        {
            // Disposing the form closes its window and runs the Dispose(bool) override below.
            Dispose();
        }

        #endregion

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben descartar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from
            // finalization; base.Dispose then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
