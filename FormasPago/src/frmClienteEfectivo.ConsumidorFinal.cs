/*
 * Supports consumer-final invoicing on the cash-customer form. It records a customer's consent
 * choice, asks for a supervisor login when the invoice total falls within a band set by the first
 * row of dtBaseConsFinal, and prepares a row for the consumer-final invoicing table. It also pings
 * the head-office link and disposes the form's components. The login name stored in usuario by
 * FacturarConsumidorFinal is the value that InsertarFacturacionConsFinal later writes into
 * fcf_usuario.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using modControles;
using System.Net;
using LogicaNegociosPV.Proxy;
using System.Reflection;
using Promociones;
using System.Xml.Serialization;
using modArticulos;
using modClientes;
using MedicacionFrecuente;
using System.Net.NetworkInformation;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        /// <summary>
        /// Acts only when both guard flags are set and the lookup by cedula returns a table. A Yes
        /// answer sets aplicaConsentimiento and ValorConsentimiento to 1, and No sets them to false
        /// and 2. A customer with no rows is marked new and asked. An existing customer is asked
        /// only when the stored consent is blank or "0". Any other stored value leaves all consent
        /// fields unchanged.
        /// </summary>
        private void ConsentimientoNovartis(string cedula)
        {
            DialogResult result = DialogResult.None;
            if (mensajeCedula)
            {
                if (productosNovartis)
                {
                    dtConsentimiento = consultasMF.ObtenerClienteNovartis(cedula);
                    if (dtConsentimiento != null)
                    {
                        if (dtConsentimiento.Rows.Count > 0)
                        {
                            // A database null converts to an empty string through ToString, so the
                            // empty check covers customers whose consent was never recorded.
                            if ( dtConsentimiento.Rows[0]["cli_consentimiento"].ToString() == null ||  dtConsentimiento.Rows[0]["cli_consentimiento"].ToString() == "" || dtConsentimiento.Rows[0]["cli_consentimiento"].ToString().Equals("0"))
                            {
                                result = MessageBox.Show("Cliente desea firmar el consentimiento\n" + consentimiento, "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                // Comparing the enum's name with "Yes" matches DialogResult.Yes,
                                // so closing the box in any other way counts as a refusal.
                                if (result.ToString().Trim().Equals("Yes"))
                                {
                                    aplicaConsentimiento = true;
                                    ValorConsentimiento = 1;
                                }
                                else
                                {
                                    aplicaConsentimiento = false;
                                    ValorConsentimiento = 2;
                                }
                                esClienteNuevo = false;
                            }
                        }
                        else
                        {
                            esClienteNuevo = true;
                            result = MessageBox.Show("Cliente desea firmar el consentimiento\n" + consentimiento, "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result.ToString().Trim().Equals("Yes"))
                            {
                                aplicaConsentimiento = true;
                                ValorConsentimiento = 1;
                            }
                            else
                            {
                                aplicaConsentimiento = false;
                                ValorConsentimiento = 2;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FUNCION PARA OBTENER LA IP DE LA MAQUINA
        /// </summary>
        public string ipCliente()
        {
            IPHostEntry Host;
            // The first address in the host entry is used. If it is blank, the support extension
            // from the first base row is shown, but that blank address is still returned.
            Host = Dns.GetHostByName(Environment.MachineName);
            if (Host.AddressList[0].ToString().Trim().Equals(""))
            {
                MessageBox.Show("Error al Sacar la Ip de la Máquina Comuníquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Error");
            }
            return Host.AddressList[0].ToString();
        }

        public void FacturarConsumidorFinal()
        {
            // The total is parsed before the try block, so bad text in txtTotalFactura raises its
            // exception to the caller instead of reaching the message box below.
            total = Double.Parse(txtTotalFactura.Text);
            try
            {
                // Totals above bcf_base_sri need nothing here. The supervisor login applies only
                // when bcf_base_torrarex < total <= bcf_base_sri. For example, with bases 50 and
                // 200, a total of 120 asks for a login, while 50 or 250 do not.
                if (total > Double.Parse(dtBaseConsFinal.Rows[0]["bcf_base_sri"].ToString()))
                {
                }
                else
                {
                    if (total > Double.Parse(dtBaseConsFinal.Rows[0]["bcf_base_torrarex"].ToString()))
                    {
                        // The login module is loaded by name at run time. Its web service URL is
                        // built from ipServerFarmacia, and the current strUsuario is passed in as
                        // the starting LOGIN before the modal dialog opens.
                        Assembly asm = Assembly.Load("ModuloLogin");
                        Type type = asm.GetType("AppLogin.clsLogin");
                        object obj = Activator.CreateInstance(type);

                        type.InvokeMember("url_WS", BindingFlags.SetField, null, obj, new object[] { "http://" + ipServerFarmacia + "/WSEasyLogin/WSEasyLogin.asmx" });
                        type.InvokeMember("LOGIN", BindingFlags.SetProperty, null, obj, new object[] { strUsuario });
                        type.InvokeMember("ShowDialog", BindingFlags.InvokeMethod, null, obj, null);
                        // LOGIN is read back after the dialog closes. An empty value means no
                        // authorization, and unless EsCalravex is set the customer fields are
                        // cleared.
                        usuario = type.InvokeMember("LOGIN", BindingFlags.GetProperty, null, obj, null).ToString();
                        // With a login and a typed cedula, the consumer-final form opens modally.
                        // Without a cedula, focus goes back to that field so it can be filled in.
                        if (!usuario.Equals(""))
                        {
                            if (txtcedula.Text != "")
                            {
                                fConsumidorFinal = new frm_ConsumidorFinal();
                                fConsumidorFinal.ShowDialog();
                            }
                            else
                            {                                
                                txtcedula.Focus();
                            }
                        }
                        else
                        {
                            if (!EsCalravex)
                            {
                                txtcedula.Clear();
                                txtnombres.Clear();
                                txtdireccion.Clear();
                                txtcedula.Focus();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure here is only shown to the user, including a missing login assembly
                // or type, or a base value that cannot be parsed.
                MessageBox.Show(e.Message);
            }
        }

        public void InsertarFacturacionConsFinal()
        {
            dtFactConsFinal = new DataTable("dtFactConsFinal");
            // TOP(0) returns the table's columns with no rows, which gives NewRow the database
            // schema.
            string ssql = "select top(0) * from [dbo].[PV_FacturacionConsumidorFinal]";
            dtFactConsFinal = facturaPV.EjecutarConsulta(ssql);

            ip_caja = ipCliente();

            // When cumplebase is anything other than "S", the table stays empty and only ip_caja
            // is updated.
            if (cumplebase.Equals("S"))
            {
                DataRow row = dtFactConsFinal.NewRow();

                row["fcf_codigo"] = 1;
                row["fcf_serie_factura"] = serieFact;
                row["fcf_usuario"] = usuario;
                row["fcf_sucursal"] = strSucursal;
                row["fcf_oficina"] = strOficina;
                // Date and hour come from two separate DateTime.Now reads, so they can differ by a
                // few ticks.
                row["fcf_fecha_registro"] = DateTime.Now;
                row["fcf_observacion"] = observacionconsfinal;
                row["fcf_ip"] = ip_caja;
                row["fcf_hora_registro"] = DateTime.Now;
                row["fcf_tipo"] = "CONSUMIDOR FINAL";
                row["ENVIO_POS"] = null;
                dtFactConsFinal.Rows.Add(row);
                // The table is renamed to the database table name and given fcf_codigo as an
                // auto-increment primary key once the row is already in it.
                dtFactConsFinal.TableName = "PV_FacturacionConsumidorFinal";
                dtFactConsFinal.Columns["fcf_codigo"].AutoIncrement = true;
                dtFactConsFinal.PrimaryKey = new DataColumn[] { dtFactConsFinal.Columns["fcf_codigo"] };
            }
        }

        /// <summary>
        /// Returns "OK" when the ping to the IpEnlaceMatriz address succeeds within 1000 ms.
        /// Otherwise it returns the status name, for example "TimedOut".
        /// </summary>
        private string validarenlace()
        {
            string status = "";
            Ping enviarping = new Ping();
            string ipPing = "";
            if (ipPing.Equals(""))
                ipPing = System.Configuration.ConfigurationManager.AppSettings["IpEnlaceMatriz"];

            PingReply respuestaPing = enviarping.Send(ipPing, 1000);
            status = respuestaPing.Status.ToString();

            if (status.Equals("Success"))
            {
                return "OK";
            }
            else
            {
                return status;
            }
        }

        /// <summary>
        /// Releases the designer's component container only on explicit disposal, then lets Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
