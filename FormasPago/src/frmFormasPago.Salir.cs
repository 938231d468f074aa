/*
 * Finishes the payment-form session and recalculates card-payment totals. When bancerrar is false,
 * Salir discards the entered payments. When it is true, Salir runs its stages in a fixed order:
 * credit (CTA) authorization through the WSCreditoPV service, gift-bond (BON) crediting, cheque
 * authorization and logging, then copying retention data, before it drops prizes when promotions
 * are off and closes the form. A failing credit or cheque stage clears dtFormasPago and sets
 * bancerrar to false, which skips the later bond and cheque stages. Helpers scan dtDatosFP by
 * abbreviation and write returned codes back into its rows, and tieneschequesaut must run before
 * the cheque loop because it narrows dtCheque to automatic cheques.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LogicaNegociosPV;
using System.Data.OleDb;
using System.Data;
using FormasPago.Clases;
using System.Xml;
using System.IO;
using Promociones;
using System.ServiceModel;
namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        #region Funciones

        /// <summary>
        /// Either discards or commits the payment data, depending on bancerrar, and then closes the
        /// form. The early return after a failed ClaseSalud validation is the one return that skips
        /// this.Close(), so the form stays open.
        /// </summary>
        private void Salir()
        {
            // With bancerrar false, the payment grid, the payment data, the credit-note and
            // authorization strings and any retention rows are emptied. Retention rows are cleared
            // only when dtDatosRetencion exists and has rows, which avoids a null reference.
            if (!bancerrar)
            {
                dtFormasPago.Rows.Clear();
                dtDatosFP.Rows.Clear();
                notascredito_pago = "";
                numautorizacion = "";
                if(dtDatosRetencion != null && dtDatosRetencion.Rows.Count > 0) dtDatosRetencion.Rows.Clear();
            }
            else
            {
                // Credit authorization is attempted only when at least one dtDatosFP row is a CTA
                // payment. Without rows in dtcupocliente the cashier only gets the "no credit"
                // warning, and bancerrar stays unchanged.
                if (requiereautcred())
                {
                    if (dtcupocliente != null && dtcupocliente.Rows.Count != 0)
                    {
                        // Seeded with "Error:" so that an exception thrown before any service
                        // answer still ends as text containing "Error:". The outer catch makes it
                        // "Error:Error:", and the failure branch below runs.
                        string resp = "Error:";
                        try
                        {
                            // The first CTA row supplies the amount sent for authorization. If no
                            // row matches, drow[0] throws and the outer catch turns that into an
                            // error.
                            DataRow[] drow = dtDatosFP.Select("ABREVIATURA='CTA'");
                            // For INSTITUCION invoices the authorization is requested against the
                            // agreement's RUC and its type. Otherwise it is requested against the
                            // customer in the first dtClientes row.
                            if (strFactura.Equals("INSTITUCION"))
                            {
                                cedulaconvenio = strRucConvenio;
                                tipocconvenio = strRUCtipo;
                                #region Rutina para salud
                                // Only for this RUC literal combined with tiponombreconvenio
                                // "CONVENIOS" is the first customer validated through
                                // validarClienteSalud before credit is requested.
                                if (strRucConvenio.Equals("1791257049001") && tiponombreconvenio.Equals("CONVENIOS"))
                                {
                                    string tipo_idcliente = dtClientes.Rows[0]["tipo_idcliente"].ToString();
                                    string numero_idcliente = dtClientes.Rows[0]["numero_idcliente"].ToString();
                                    ConvenioWebs ClaseSalud = new ConvenioWebs(strUbicacionLogicaNegocios,objConexion);
                                    autorizacionconv = ClaseSalud.validarClienteSalud(numero_idcliente,
                                                                                        tipo_idcliente,
                                                                                        codCajaRegistradora,
                                                                                        strUsuario,
                                                                                        strOficina,
                                                                                        serieFact);
                                    // The reply is pipe-separated and counts as valid only when it
                                    // contains "OK|"; its second field holds either the error
                                    // message or the accepted value. A reply without a pipe makes
                                    // Split('|')[1] throw into the outer catch. On success
                                    // autorizacionconv is rebuilt: a reply "OK|123" for customer
                                    // "ANA" with id "0102" gives "123|ANA|0102".
                                    if (!autorizacionconv.Contains("OK|"))
                                    {
                                        if (autorizacionconv.Split('|')[1].Equals("La persona NO es cliente de Salud SA."))
                                            MessageBox.Show("Error: " + autorizacionconv.Split('|')[1] + " - Intente con el convenio Salud Cero Tramites...", "Error!!!");
                                        else
                                            MessageBox.Show("Error: " + autorizacionconv.Split('|')[1], "Error!!!");
                                        // The payments are wiped and bancerrar is reset. The
                                        // return then skips every later stage and the Close call.
                                        autorizacionconv = "";
                                        dtFormasPago.Rows.Clear();
                                        bancerrar = false;
                                        return;
                                    }
                                    else
                                        autorizacionconv = autorizacionconv.Split('|')[1] + "|" + dtClientes.Rows[0]["nombre_razon"].ToString().Trim() + "|" + dtClientes.Rows[0]["numero_idcliente"].ToString().Trim();
                                } 
                                #endregion 
                            }
                            else
                            {
                                tipocconvenio = dtClientes.Rows[0]["tipo_idcliente"].ToString();
                                cedulaconvenio = dtClientes.Rows[0]["numero_idcliente"].ToString();
                            }
                            // For an SD order nothing is sent yet. The request fields go into one
                            // new row of sd_dtAutorizacion, and resp is then forced to "0" so that
                            // the success branch runs without writing any authorization number
                            // back.
                            if (sd_esPedido)
                            {
                                sd_dtAutorizacion.Columns.Add("tipoconvenio");
                                sd_dtAutorizacion.Columns.Add("cedulaconvenio");
                                sd_dtAutorizacion.Columns.Add("valor");
                                sd_dtAutorizacion.Columns.Add("strOficina");
                                sd_dtAutorizacion.Columns.Add("strUsuario");
                                sd_dtAutorizacion.Columns.Add("descripcion");
                                sd_dtAutorizacion.Columns.Add("sobregiro");
                                sd_dtAutorizacion.Columns.Add("valor_yes");

                                DataRow row = sd_dtAutorizacion.NewRow();
                                row["tipoconvenio"] = tipocconvenio;
                                row["cedulaconvenio"] = cedulaconvenio;
                                row["valor"] = drow[0]["valor"].ToString();
                                row["strOficina"] = strOficina;
                                row["strUsuario"] = strUsuario;
                                row["descripcion"] = "Ingresado por Facturacion de un Pedido SD";
                                row["sobregiro"] = txtSobregiro.Text;
                                row["valor_yes"] = "YES";
                                sd_dtAutorizacion.Rows.Add(row);
                            }
                            else
                            {
                                // For a normal invoice, the credit service is asked for an
                                // authorization using the client's default endpoint configuration.
                                // strUsuario is passed twice, along with the cupo table and the
                                // overdraft text from txtSobregiro.
                                WSCreditoPV.ServiceSoapClient client = new WSCreditoPV.ServiceSoapClient();
                                resp = client.generarAutorizacion(tipocconvenio,
                                                                     cedulaconvenio,
                                                                     drow[0]["valor"].ToString(),
                                                                     strOficina,
                                                                     strUsuario,
                                                                     strUsuario,
                                                                     "Ingresado por Facturacion",
                                                                     dtcupocliente,
                                                                     txtSobregiro.Text,
                                                                     "YES"
                                                                     );
                            }
                            // A successful authorization is a reply that parses as an integer.
                            // When it does not parse, the catch sends the same request once more.
                            // If that second reply also fails to parse, the outer catch prefixes
                            // it with "Error:".
                            try
                            {
                                if (sd_esPedido)
                                    resp = "0";
                                int numres = int.Parse(resp);
                            }
                            catch
                            {
                                if (sd_esPedido)
                                {
                                    WSCreditoPV.ServiceSoapClient client = new WSCreditoPV.ServiceSoapClient();
                                    client.Endpoint.Address = new EndpointAddress("http://"+sd_ipServidorF+"/WS_Credito/Service.asmx");
                                    resp = client.generarAutorizacion(tipocconvenio,
                                                                        cedulaconvenio,
                                                                        drow[0]["valor"].ToString(),
                                                                        strOficina,
                                                                        strUsuario,
                                                                        strUsuario,
                                                                        "Ingresado por Servicio a Domicilio",
                                                                        dtcupocliente,
                                                                        txtSobregiro.Text,
                                                                        "YES"
                                                                        );
                                }
                                else
                                {
                                    WSCreditoPV.ServiceSoapClient client = new WSCreditoPV.ServiceSoapClient();
                                    resp = client.generarAutorizacion(tipocconvenio,
                                                                        cedulaconvenio,
                                                                        drow[0]["valor"].ToString(),
                                                                        strOficina,
                                                                        strUsuario,
                                                                        strUsuario,
                                                                        "Ingresado por Facturacion",
                                                                        dtcupocliente,
                                                                        txtSobregiro.Text,
                                                                        "YES"
                                                                        );
                                }
                                int numres = int.Parse(resp);
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception from this block ends here, including index errors on
                            // drow or on split replies, so resp afterwards always contains
                            // "Error:".
                            resp = "Error:" + resp;
                        }
                        // On failure the entered payments are cleared and bancerrar is set to
                        // false, which skips the bond and cheque stages below. Retention copying,
                        // the prize check and Close still run.
                        if (resp.Contains("Error:"))
                        {
                            MessageBox.Show(resp,
                                                "Alerta...!!!",
                                                                MessageBoxButtons.OK,
                                                                                MessageBoxIcon.Warning);
                            dtFormasPago.Rows.Clear();
                            bancerrar = false;
                        }
                        else
                        {
                            // Only a normal-invoice authorization is written back: into the CTA
                            // row's autmatriz column and into numautorizacion.
                            if (!sd_esPedido)
                            {
                                ponerautorizacion(resp);
                                numautorizacion = resp;
                                // Fetches the stored authorization record from the service. It is
                                // keyed by number, customer id type, customer id and bodega, then
                                // saved through facturaPV.GrabarBarrasDescuento.
                                DataTable dtAutorizacion = new WSCreditoPV.ServiceSoapClient().obtenStrucAuto(numautorizacion);
                                dtAutorizacion.PrimaryKey = new DataColumn[] {
                                                                dtAutorizacion.Columns["numero_autorizacion"],
                                                                dtAutorizacion.Columns["tipo_idcliente"],
                                                                dtAutorizacion.Columns["numero_idcliente"],
                                                                dtAutorizacion.Columns["bodega"] };
                                // AcceptChanges puts every row in the Unchanged state, which
                                // SetAdded requires. The first row then reads as a new insert for
                                // the save call, while any further rows stay Unchanged.
                                dtAutorizacion.AcceptChanges();
                                dtAutorizacion.Rows[0].SetAdded();
                                string count = facturaPV.GrabarBarrasDescuento(dtAutorizacion);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("No Existe Credito Asignado",
                                            "Alerta",
                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Warning);
                    }
                }
                // The && evaluates left to right, so tienebonos, which renumbers bond names as a
                // side effect, is called only while bancerrar is still true.
                if (bancerrar && tienebonos())
                {
                    DataTable dt = new DataTable("bonos");
                    dt.Columns.Add("cod_bono_cab");
                    dt.Columns.Add("cod_bono");
                    dt.Columns.Add("monto");
                    dt.Columns.Add("respuesta");
                    // Each BON payment's AUTORIZACION is split at '-' into header and bond code:
                    // "15-0042" gives cod_bono_cab "15" and cod_bono "0042". A value without '-'
                    // makes index 1 throw, and nothing in this method catches it.
                    DataRow[] drow = dtDatosFP.Select("abreviatura='BON'");
                    foreach (DataRow row in drow)
                    {
                        DataRow dr = dt.NewRow();
                        dr["cod_bono_cab"] = row["AUTORIZACION"].ToString().Split('-')[0];
                        dr["cod_bono"] = row["AUTORIZACION"].ToString().Split('-')[1];
                        dr["monto"] = row["valor"].ToString();
                        dr["respuesta"] = "";
                        dt.Rows.Add(dr);
                    }
                    // The invoice number is built by concatenation with zero padding. The cashier
                    // code is padded to three digits and numFactura to digitosseriefact digits:
                    // codCajaRegistrador 7 gives "007", and numFactura 123 with 9 digits gives
                    // "000000123".
                    string numfact = strCompania + TipoDocumento + establecimientoSRI + string.Format("{0,3}", Convert.ToString(codCajaRegistrador)).Replace(' ', '0') + string.Format("{0," + digitosseriefact + "}", numFactura).Replace(' ', '0');
                    // For SD orders the bond table is kept unsent, with respuesta still empty.
                    // Otherwise the table returned by acreditarbonos replaces it.
                    if (sd_esPedido)
                    {
                    }
                    else
                    {
                        dt = new WSCreditoPV.ServiceSoapClient().acreditarbonos(dt, strUsuario, strCompania, strSucursal, strOficina, strIdBodega, numfact);
                    }
                    dtbonoscarga = dt.Copy();
                }

                // By this point tieneschequesaut has logged the manual cheques and left dtCheque
                // holding only rows marked 'Automática', so this loop sends only those to the
                // service.
                if (bancerrar && tieneschequesaut())
                {
                    string resp = "";
                    ConvenioWebs ClaseCheques = new ConvenioWebs(strUbicacionLogicaNegocios,objConexion);
                    foreach (DataRow row in dtCheque.Rows)
                    {
                        // The document type is sent as "C" for CEDULA and "R" otherwise, and the
                        // bank id is the part after '|' in idbanco. Sex is sent as 0 for
                        // "Masculino" and 1 for anything else. The year and bank id must fit
                        // Int16, or Convert throws.
                        resp = facturaPV.AutorizacionCheque(
                                                ConfiguracionGeneral.Usuariocheque,
                                                ConfiguracionGeneral.Passcheque,
                                               (row["tipodoc"].ToString().Equals("CEDULA") ? "C" : "R"),
                                               row["numerodoc"].ToString(),
                                               Convert.ToInt16(row["anio"].ToString()),
                                               Convert.ToInt16(row["idbanco"].ToString().Split('|')[1]),
                                               row["cuenta"].ToString(),
                                               row["nocheque"].ToString(),
                                               Convert.ToDecimal(row["valor"].ToString()),
                                                "002" + strSucursal + strOficina,
                                               row["sexo"].ToString().Equals("Masculino") ? 0 : 1,
                                               row["telefono"].ToString());
                        // The reply is parsed as XML, and the fourth and fifth children of its
                        // root are read as status and code. These are the positions that Respuesta
                        // and Autorizacion take in the transaction XML built by tieneschequesaut.
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(resp);
                        // The current row is copied into an empty clone of dtCheque so that
                        // WriteXml serializes just this cheque, without schema, for the log.
                        DataTable dtFilaCheque = dtCheque.Clone();
                        dtFilaCheque.Rows.Add(row.ItemArray);
                        StringBuilder sb = new StringBuilder();
                        StringWriter sw = new StringWriter(sb);
                        dtFilaCheque.WriteXml(sw, XmlWriteMode.IgnoreSchema);
                        string strDatosCheque = sb.ToString();
                        // The log is written before the status is checked, so rejected cheques are
                        // recorded as well.
                        ClaseCheques.grabarlogCheque(strUsuario, serieFact, row["numerodoc"].ToString(),
                                                        (row["tipodoc"].ToString().Equals("CEDULA") ? "C" : "R"),
                                                        xmlDoc.DocumentElement.ChildNodes[3].InnerXml,
                                                        xmlDoc.DocumentElement.ChildNodes[4].InnerXml,
                                                        strOficina,
                                                        codCajaRegistradora,
                                                        strDatosCheque,
                                                        resp);
                        // Status and code are stored together, such as "AUTORIZADO|998877", in the
                        // row of the narrowed dtCheque.
                        row["autorizacion"] = xmlDoc.DocumentElement.ChildNodes[3].InnerXml + "|" + xmlDoc.DocumentElement.ChildNodes[4].InnerXml;
                        // Only the exact status "AUTORIZADO" passes, and its code is then copied
                        // to the matching CHQ row in dtDatosFP.
                        if (xmlDoc.DocumentElement.ChildNodes[3].InnerXml.Equals("AUTORIZADO"))
                        {
                            colocarautocheque(row["nocheque"].ToString(), xmlDoc.DocumentElement.ChildNodes[4].InnerXml);
                        }
                        else
                        {
                            // Any other status rejects the payment: the grid is cleared, bancerrar
                            // becomes false and the loop stops, so later cheques are neither
                            // authorized nor logged.
                            MessageBox.Show("El cheque con número " + row["nocheque"].ToString() + " se encuentra: " + xmlDoc.DocumentElement.ChildNodes[3].InnerXml + "\nError: " + xmlDoc.DocumentElement.ChildNodes[4].InnerXml,
                                                "Alerta...!!!",
                                                                MessageBoxButtons.OK,
                                                                                MessageBoxIcon.Warning);
                            dtFormasPago.Rows.Clear();
                            bancerrar = false;
                            break;
                        }
                    }
                }
                #region tiene_retenciones
                // Retention data is filled whenever dtRet has rows, even if an earlier stage set
                // bancerrar to false. The values are written into every row of dtDatosRetencion
                // according to strTipoComprobante.
                if (dtRet != null && dtRet.Rows.Count > 0)
                {
                    if(strTipoComprobante.Equals("F"))
                    {
                        foreach (DataRow filaRetencion in dtDatosRetencion.Rows)
                        {
                            filaRetencion["dr_tipo_comprobante"] = strTipoComprobante;
                            // For "F" the number is reformatted as 6 characters, a hyphen, then
                            // the next 9: "001002000123456" becomes "001002-000123456". Text
                            // shorter than 15 characters makes Substring throw.
                            filaRetencion["dr_numero_retencion"] = txtNoRet.Text.Substring(0, 6) + "-" + txtNoRet.Text.Substring(6, 9);
                            filaRetencion["dr_anio_fiscal"] = dtAnioRet.Value.Year.ToString();
                            filaRetencion["dr_numero_autorizacion"] = txtautorizacionret.Text;
                            filaRetencion["dr_validez_retencion"] = dtValidezRet.Value;
                        }
                    }
                    else if (strTipoComprobante.Equals("E"))
                    {
                        // For "E" the number is copied as typed, and only when both the RUC and
                        // name boxes are filled. Other comprobante types leave the rows untouched.
                        if (!txtRucRet.Text.Equals("") && !txtNomRet.Text.Equals(""))
                        {
                            foreach (DataRow filaRetencion in dtDatosRetencion.Rows)
                            {
                                filaRetencion["dr_tipo_comprobante"] = strTipoComprobante;
                                filaRetencion["dr_numero_retencion"] = txtNoRet.Text;
                                filaRetencion["dr_anio_fiscal"] = dtAnioRet.Value.Year.ToString();
                                filaRetencion["dr_numero_autorizacion"] = txtautorizacionret.Text;
                                filaRetencion["dr_validez_retencion"] = dtValidezRet.Value;
                            }
                        }
                    }
                }
                #endregion 
            }
            // Runs on every path that reaches this point: when promotions are not allowed, won
            // prizes and their extra value are discarded.
            if (dtPremios != null && dtPremios.Rows.Count > 0)
            {
                if (!permitePromociones)
                {
                    valorExtra = 0;
                    dtPremios.Rows.Clear();
                }
            }
            this.Close();
        }


        /// <summary>
        /// Returns true as soon as any payment row has abbreviation "CTA", and false for an empty
        /// table. Column names differ in case across this file; DataRow's string indexer falls back
        /// to a case-insensitive match when there is no exact one.
        /// </summary>
        private bool requiereautcred()
        {
            foreach (DataRow drow in dtDatosFP.Rows)
            {
                if (drow["Abreviatura"].ToString().Equals("CTA")) return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the authorization into the autmatriz column of the first CTA row. With no CTA row
        /// nothing changes.
        /// </summary>
        private void ponerautorizacion(string autorizacion)
        {
            int j = -1;
            for (int i = 0; i < dtDatosFP.Rows.Count; i++)
            {
                if (dtDatosFP.Rows[i]["abreviatura"].ToString().Equals("CTA"))
                {
                    dtDatosFP.Rows[i]["autmatriz"] = autorizacion;
                    j = i;
                    break;
                }
            }
            if (j != -1) dtDatosFP.Rows[j]["AUTMATRIZ"] = autorizacion;
        }

        /// <summary>
        /// Reports whether any BON payment exists. Along the way it prefixes each BON row's
        /// NOMBREFP with its position among the bonds, so two rows "Bono" become "1. Bono" and "2.
        /// Bono". Each call adds the prefixes again.
        /// </summary>
        private bool tienebonos()
        {
            bool tiene = false;
            int i = 1;
            foreach (DataRow drow in dtDatosFP.Rows)
            {
                if (drow["Abreviatura"].ToString().Equals("BON"))
                {
                    tiene = true;
                    drow["NOMBREFP"] = i + ". " + drow["NOMBREFP"];
                    i++;
                }
            }
            return tiene;
        }

        /// <summary>
        /// Splits dtCheque by whether autorizacion equals 'Automática'. Every other row counts as
        /// manually authorized and, outside SD orders, is logged as AUTORIZADO with its typed code.
        /// If automatic cheques exist, the dtCheque field is replaced by a new table holding only
        /// them and true is returned. Otherwise the view filter is cleared and false is returned,
        /// as it is for a null or empty table.
        /// </summary>
        public bool tieneschequesaut()
        {
            if (dtCheque != null && dtCheque.Rows.Count != 0)
            {
                // ToTable copies the filtered rows into a separate table, so the loop works on
                // copies and not on dtCheque's own rows.
                dtCheque.DefaultView.RowFilter = "autorizacion<>'Automática'";
                DataTable dtChequesManuales = dtCheque.DefaultView.ToTable();

                if (!sd_esPedido)
                {
                    if (dtChequesManuales != null && dtChequesManuales.Rows.Count != 0)
                    {
                        ConvenioWebs ClaseCheques = new ConvenioWebs(strUbicacionLogicaNegocios,objConexion);
                        string resp = "";
                        string reqxml = "";
                        foreach (DataRow row in dtChequesManuales.Rows)
                        {
                            // The transaction XML is built by concatenation with the fixed answer
                            // AUTORIZADO. Its element order matches what Salir reads from
                            // automatic-cheque replies.
                            reqxml = "<Transaccion xmlns=\"\"><NumeroCuenta>" +
                                     row["cuenta"] +
                                     "</NumeroCuenta><NumeroCheque>" +
                                     row["nocheque"] +
                                     "</NumeroCheque><Cedula>" +
                                     row["numerodoc"] +
                                     "</Cedula><Respuesta>AUTORIZADO</Respuesta><Autorizacion>" +
                                     row["autorizacion"] +
                                     "</Autorizacion></Transaccion>";
                            DataTable dtFilaCheque = dtCheque.Clone();
                            dtFilaCheque.Rows.Add(row.ItemArray);
                            StringBuilder sb = new StringBuilder();
                            StringWriter sw = new StringWriter(sb);
                            dtFilaCheque.WriteXml(sw, XmlWriteMode.IgnoreSchema);
                            resp = sb.ToString();
                            // The serialized row goes in the argument position where Salir passes
                            // row data, and the transaction XML where Salir passes the service
                            // reply.
                            ClaseCheques.grabarlogCheque(strUsuario, serieFact,
                                                            row["numerodoc"].ToString(),
                                                            (row["tipodoc"].ToString().Equals("CEDULA") ? "C" : "R"),
                                                            "AUTORIZADO",
                                                            row["autorizacion"].ToString(),
                                                            strOficina,
                                                            codCajaRegistradora, resp,
                                                            reqxml);
                        }
                    }
                }
                // The filter is cleared first; Select reads the table itself, not the view.
                dtCheque.DefaultView.RowFilter = "";
                if (dtCheque.Select("autorizacion='Automática'").Length != 0)
                {
                    dtCheque.DefaultView.RowFilter = "autorizacion='Automática'";
                    // The field now refers to a new table, so after a true result callers see only
                    // automatic cheques in dtCheque.
                    dtCheque = dtCheque.DefaultView.ToTable();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the steps of tieneschequesaut to the table passed in. Manual cheques are logged
        /// outside SD orders, and the result tells whether any row is marked 'Automática'. When
        /// true, the passed table's DefaultView is left filtered to those rows.
        /// </summary>
        public bool SD_tieneschequesaut(DataTable dtCheque1)
        {
            if (dtCheque1 != null && dtCheque1.Rows.Count != 0)
            {
                dtCheque1.DefaultView.RowFilter = "autorizacion<>'Automática'";
                DataTable dtChequesManuales = dtCheque1.DefaultView.ToTable();

                if (!sd_esPedido)
                {
                    if (dtChequesManuales != null && dtChequesManuales.Rows.Count != 0)
                    {
                        ConvenioWebs ClaseCheques = new ConvenioWebs(strUbicacionLogicaNegocios,objConexion);
                        string resp = "";
                        string reqxml = "";
                        foreach (DataRow row in dtChequesManuales.Rows)
                        {
                            reqxml = "<Transaccion xmlns=\"\"><NumeroCuenta>" +
                                     row["cuenta"] +
                                     "</NumeroCuenta><NumeroCheque>" +
                                     row["nocheque"] +
                                     "</NumeroCheque><Cedula>" +
                                     row["numerodoc"] +
                                     "</Cedula><Respuesta>AUTORIZADO</Respuesta><Autorizacion>" +
                                     row["autorizacion"] +
                                     "</Autorizacion></Transaccion>";
                            DataTable dtFilaCheque = dtCheque1.Clone();
                            dtFilaCheque.Rows.Add(row.ItemArray);
                            StringBuilder sb = new StringBuilder();
                            StringWriter sw = new StringWriter(sb);
                            dtFilaCheque.WriteXml(sw, XmlWriteMode.IgnoreSchema);
                            resp = sb.ToString();
                            ClaseCheques.grabarlogCheque(strUsuario, serieFact,
                                                            row["numerodoc"].ToString(),
                                                            (row["tipodoc"].ToString().Equals("CEDULA") ? "C" : "R"),
                                                            "AUTORIZADO",
                                                            row["autorizacion"].ToString(),
                                                            strOficina,
                                                            codCajaRegistradora, resp,
                                                            reqxml);
                        }
                    }
                }
                dtCheque1.DefaultView.RowFilter = "";
                if (dtCheque1.Select("autorizacion='Automática'").Length != 0)
                {
                    dtCheque1.DefaultView.RowFilter = "autorizacion='Automática'";
                    dtCheque1 = dtCheque.DefaultView.ToTable();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Puts a cheque's code into the first CHQ payment row whose NOCHEQUE equals nocheque; with
        /// no match dtDatosFP is unchanged. The comparison is exact string equality, so cheque
        /// numbers must be formatted identically in both tables.
        /// </summary>
        private void colocarautocheque(string nocheque, string autorizacion)
        {
            int j = -1;
            for (int i = 0; i < dtDatosFP.Rows.Count; i++)
            {
                if (dtDatosFP.Rows[i]["abreviatura"].ToString().Equals("CHQ") && dtDatosFP.Rows[i]["NOCHEQUE"].ToString().Equals(nocheque))
                {
                    dtDatosFP.Rows[i]["AUTORIZACION"] = autorizacion;
                    j = i;
                    break;
                }
            }
            if (j != -1) dtDatosFP.Rows[j]["AUTORIZACION"] = autorizacion;
        }
        /// <summary>
        /// Builds an empty RETENCION table with six columns. Columns.Add(name) creates string
        /// columns, so every value is stored as text.
        /// </summary>
        private DataTable schemaRETENCION()
        {
            DataTable dt = new DataTable("RETENCION");
            dt.Columns.Add("valor");
            dt.Columns.Add("noretencion");
            dt.Columns.Add("validez");

            dt.Columns.Add("ruc");
            dt.Columns.Add("nombrerazon");
            dt.Columns.Add("tiporetencion");

            return dt;
        }
        /// <summary>
        /// Recomputes totals for card payment only while the payment grid is empty and listaprecio
        /// is false, so nothing is recalculated once a payment row exists.
        /// </summary>
        private void calcularchequetar()
        {
            if (dgFormasPago.Rows.Count == 0 && !listaprecio)
            {
                // Totals are first rebuilt from dgDetalle. total is taken again after the
                // discounts below are redistributed.
                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                total = clsDistrDesc.ValorTotal;

                DataTable dtArticulosNuevosPrecios;
                // New "TAR" prices come from one of three sources: the proforma object when
                // iniciarProforma is set, the form's proforma methods when EsProforma is set, and
                // the ordinary methods otherwise. In the first case txtEfectivoAuxiliar takes the
                // proforma's TotalText when it differs.
                if (iniciarProforma)
                {
                    dtArticulosNuevosPrecios = proforma.GenerarDTNuevosPrecios(dgDetalle, "TAR", 0);
                    proforma.ColocarNewPrecios(dtArticulosNuevosPrecios);
                    if (!txtEfectivoAuxiliar.Equals(proforma.totalText))
                        txtEfectivoAuxiliar = proforma.TotalText;
                }
                else if (EsProforma) 
                {
                    dtArticulosNuevosPrecios = GenerarDTNuevosPreciosArticulosNuevos(dgDetalle, "TAR", 0);
                    ColocarNewPreciosProformas(dtArticulosNuevosPrecios);
                }
                else 
                {
                    dtArticulosNuevosPrecios = GenerarDTNuevosPrecios(dgDetalle, "TAR", 0);
                    ColocarNewPrecios(dtArticulosNuevosPrecios);
                }
                // Prizes replace the normal discount distribution only when a promotion applies,
                // the call did not come from the card path and dtPremios has rows. Every other
                // case uses distDescuentos with the same arguments.
                if (aplicaPromocion && !desdeTarjeta)
                {
                    if (dtPremios.Rows.Count > 0)
                    {
                        cargarPremiosDescuentos(dtPremios);
                    }
                    else
                        clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");
                }
                else
                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");

                if(EsProforma)
                    CalcularDescuentoProforma();

                // IVA is the taxed subtotal times IVA1/100: with a factor of 0.12, a taxed
                // subtotal of 100 gives 12.
                ValorIva = clsDistrDesc.SubtotalIva * (IVA1 / 100);
                ValorSubtotalIva = clsDistrDesc.SubtotalIva;
                total = clsDistrDesc.ValorTotal;

                ValorIva_tarjetas = ValorIva;
                ValorSubtotalIva_tarjetas = ValorSubtotalIva;

                // The card figures add the extra amounts in valorExtraIva, base12 and base0. Each
                // is rounded to cents, with halves rounded away from zero.
                ValorIva_tarjetas = Math.Round(ValorIva_tarjetas + valorExtraIva, 2, MidpointRounding.AwayFromZero);
                ValorSubtotalIva_tarjetas = Math.Round(ValorSubtotalIva_tarjetas + base12, 2, MidpointRounding.AwayFromZero);

                valorSubtotalNoIva_tarjetas = clsDistrDesc.SubtotalNoIva;
                valorSubtotalNoIva_tarjetas = Math.Round(valorSubtotalNoIva_tarjetas + base0, 2, MidpointRounding.AwayFromZero);

                // The card minimum is the taxed base plus its IVA, so 10.00 + 1.20 gives 11.20.
                valormontominimo_tarjeta = Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);

                lblbase12.Text = Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                lbliva.Text = Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();

                // The invoice total includes valorExtra. For EsCalravex,
                // valorPorcentajeProformaDif is then subtracted and the result is rounded to four
                // decimals with Math.Round's default to-even rule.
                txtTotalFactura.Text = Math.Round(total + valorExtra, 2, MidpointRounding.AwayFromZero).ToString();

                if (EsCalravex)
                    txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();

                // The untaxed base shown is recomputed as invoice total minus card minimum, which
                // overrides the earlier SubtotalNoIva-based value: a total of 15.00 and a minimum
                // of 11.20 give 3.80.
                valorSubtotalNoIva_tarjetas = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                lblbase0.Text = Math.Round(valorSubtotalNoIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                // The cash field defaults to the full invoice total.
                txtEfectivo.Text = txtTotalFactura.Text;
                decimal valorT = decimal.Parse(txtTotalFactura.Text);
                valorT -= valorExtra;

                decimal ivaUnCentavoMas=0;

                // When rounding pushes the card minimum above the total, the taxed base drops by
                // one cent and the figures are recomputed once. With factor 0.12: base 10.00, IVA
                // 1.20, minimum 11.20 and total 11.19 become base 9.99, IVA round(1.1988) = 1.20,
                // minimum 11.19 and untaxed base 0.00.
                if (valormontominimo_tarjeta > Convert.ToDecimal(txtTotalFactura.Text))
                {
                    ValorSubtotalIva_tarjetas -= Convert.ToDecimal(0.01);
                    ValorIva_tarjetas = Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, MidpointRounding.AwayFromZero);
                    valormontominimo_tarjeta = Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);
                    lblbase12.Text = Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                    lbliva.Text = Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                    lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();
                    valorSubtotalNoIva_tarjetas = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                    lblbase0.Text = Math.Round(valorSubtotalNoIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                }
                else if (valormontominimo_tarjeta != 0 && valormontominimo_tarjeta < Convert.ToDecimal(txtTotalFactura.Text))
                {
                    // When the minimum is below the total, one cent moves into the taxed base only
                    // if the IVA stays the same. With factor 0.12: base 9.99, IVA 1.20 and total
                    // 11.20 give 10.00 × 0.12 = 1.20, so the base becomes 10.00, the minimum 11.20
                    // and the untaxed base 0.00. A minimum of zero skips this step.
                    ivaUnCentavoMas = 0;
                    ivaUnCentavoMas = Math.Round((ValorSubtotalIva_tarjetas + Convert.ToDecimal(0.01)) * (IVA1 / 100), 2, MidpointRounding.AwayFromZero);
                    if (ivaUnCentavoMas == ValorIva_tarjetas)
                    {
                        ValorSubtotalIva_tarjetas += Convert.ToDecimal(0.01);
                        ValorIva_tarjetas = Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, MidpointRounding.AwayFromZero);
                        valormontominimo_tarjeta = Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);
                        lblbase12.Text = Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                        lbliva.Text = Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                        lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();
                        valorSubtotalNoIva_tarjetas = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                        lblbase0.Text = Math.Round(valorSubtotalNoIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Moves focus to the next control in tab order after ctrlFous. GetNextControl returns null
        /// when none follows, and focus then stays where it is.
        /// </summary>
        public void focus(Control ctrlFous)
        {
            Control ctrl;
            ctrl = this.GetNextControl(ctrlFous, true);
            if (ctrl != null)
                ctrl.Focus();
        }

        #endregion

    }
}
