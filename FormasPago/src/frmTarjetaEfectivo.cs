/*
 * Looks up a client's discount card and cash credit limit, decides whether a cash discount
 * percentage applies, and shows the assigned, used and remaining cash limit. Callers set Cedula
 * and Tipo_IdCliente before showing the form. Showing it runs Load, which reads the support
 * extension row and calls consultaSaldo to fill the three read-only boxes from the credit web
 * service. Separately, aceptarTarjeta loads the card state, discount rows and central-database
 * limits into shared fields, and validarCupos must run after it to turn them into Porcentaje and
 * BandPorcentaje. Both paths first ping the matriz address read from a configuration table and
 * skip remote work when it does not answer.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using System.Net.NetworkInformation;

namespace FormasPago
{
    public partial class frmTarjetaEfectivo : Form
    {
        #region Propiedades
        /// <summary>
        /// Client and card rows from the local query; when the matriz answers, aceptarTarjeta
        /// overwrites them with the central-database rows.
        /// </summary>
        private DataTable dtResultados;
        /// <summary>
        /// Discount rows that aceptarTarjeta loads for an active card; validarCupos filters them by
        /// office.
        /// </summary>
        private DataTable dtDescuento;
        /// <summary>
        /// Row of central cash-limit totals. On every failure path it is replaced with an empty
        /// table, so the Rows.Count check in validarCupos finds no rows and grants no percentage.
        /// </summary>
        private DataTable dtCupos;
        private DataTable dtCup = new DataTable();
        /// <summary>
        /// Runs every local and central query in this form; built in the constructor from the same
        /// location and connection as consultasGenerales.
        /// </summary>
        public FacturacionPV facturaPV;
        private string strUbicacionLogicaNegocios;
        private string strOficina;
        private clsGeneral consultasGenerales;
        private object Conexion;
        /// <summary>
        /// When true, aceptarTarjeta skips the inactive-card warning, but it still clears the
        /// discount state.
        /// </summary>
        public bool sd_es_pedido = false;

        public DataTable DtCupos
        {
            get { return dtCupos; }
            set { dtCupos = value; }
        }

        private decimal porcentaje = new decimal(0);

        /// <summary>
        /// Discount percentage that validarCupos sets; it stays meaningful only while
        /// BandPorcentaje is true.
        /// </summary>
        public decimal Porcentaje
        {
            get { return porcentaje; }
            set { porcentaje = value; }
        }

        private bool bandPorcentaje = false;

        public bool BandPorcentaje
        {
            get { return bandPorcentaje; }
            set { bandPorcentaje = value; }
        }

        /// <summary>
        /// Set true only after aceptarTarjeta reaches the matriz for an active card. It gates
        /// validarCupos. Other failure paths in aceptarTarjeta leave it unchanged, except the
        /// inactive-card path, which sets it false.
        /// </summary>
        private bool validador = false;

        private DataTable dtResult;

        /// <summary>
        /// Office-filtered copy of the discount rows, produced by validarCupos.
        /// </summary>
        public DataTable DtResult
        {
            get { return dtResult; }
            set { dtResult = value; }
        }


        private decimal montoAutor = new decimal(0);

        public decimal MontoAutor
        {
            get { return montoAutor; }
            set { montoAutor = value; }
        }

        private decimal montoUtilizado = new decimal(0);

        public decimal MontoUtilizado
        {
            get { return montoUtilizado; }
            set { montoUtilizado = value; }
        }

        private string cedula = "";

        /// <summary>
        /// Read by consultaSaldo during Load, so it must be set before the form is shown; an empty
        /// value only triggers a prompt.
        /// </summary>
        public string Cedula
        {
            get { return cedula; }
            set { cedula = value; }
        }

        private string tipo_idCliente = "";

        public string Tipo_IdCliente
        {
            get { return tipo_idCliente; }
            set { tipo_idCliente = value; }
        }
        /// <summary>
        /// Holds the active bcf_extensions row loaded in Load. The error messages read Rows[0] of
        /// this table, so they expect Load to have run and found a row.
        /// </summary>
        public DataTable dtBaseConsFinal = new DataTable("dtBaseConsFinal");
        /// <summary>
        /// Only the inactive-card path in aceptarTarjeta sets this to false; nothing here sets it
        /// back to true.
        /// </summary>
        public bool aplicaPromocion = true;
        #endregion

        #region "Constructores"
        /// <summary>
        /// Both helper objects share the caller's logic location and connection object; strOficina
        /// is the office that validarCupos matches discounts against.
        /// </summary>
        public frmTarjetaEfectivo(string strUbicacionLogicaNegocios, Object Conexion, string strOficina)
        {
            InitializeComponent();
            this.strUbicacionLogicaNegocios = strUbicacionLogicaNegocios;
            this.Conexion = Conexion;
            this.strOficina = strOficina;
            facturaPV = new FacturacionPV(strUbicacionLogicaNegocios, Conexion);
            consultasGenerales = new clsGeneral(strUbicacionLogicaNegocios, Conexion);
        }
        #endregion
        #region "Metodos"
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Loads the card status for a client id and, for an active card, collects the discount
        /// rows and central cash-limit totals that validarCupos needs. Its results are left in
        /// dtResultados, dtDescuento, dtCupos, validador and, for inactive cards, dtResult and
        /// aplicaPromocion.
        /// </summary>
        public void aceptarTarjeta(string cedula)
        {
            string sql = "select c.id_cliente, dt_idcliente,dt_estado from tbl_clientes c (nolock) left outer join PV_DatosTarjetas t (nolock)";
            sql = sql + "on c.numero_idcliente=t.dt_idcliente";

            sql = sql + " where  c.numero_idcliente='" + EscaparSql(cedula) + "'";

            // The left outer join keeps clients that have no card row, so dt_estado can come back
            // empty for them; an empty value then falls into the inactive branch.
            dtResultados = facturaPV.EjecutarConsulta(sql);
            if (dtResultados.Rows.Count == 0)
            {
                // Only runs when the client itself was not found locally; the card table is
                // queried directly by the same id.
                DataTable dtResClien = facturaPV.EjecutarConsulta(@"select * from PV_datosTarjetas where dt_idcliente= '" + EscaparSql(cedula) + "'");
                if (cedula == "")
                {
                    MessageBox.Show("Ingrese el número de Cedula del Cliente");
                    return;
                }
                // A matched card row whose id is empty gets the cedula written into it and is
                // saved back.
                if (dtResClien.Rows.Count > 0 && dtResClien.Rows[0]["dt_idcliente"].ToString() == "")
                {
                    dtResClien.Rows[0]["dt_idcliente"] = cedula;
                    // The dt_codigo key, the table name and the edit flags prepare the table for
                    // GrabarBarrasDescuento.
                    dtResClien.PrimaryKey = new DataColumn[] { dtResClien.Columns["dt_codigo"] };
                    dtResClien.TableName = "PV_DATOSTARJETAS";
                    dtResClien.DefaultView.AllowEdit = true;
                    dtResClien.DefaultView.AllowNew = false;
                    dtResClien.DefaultView.AllowDelete = false;
                    // AcceptChanges followed by SetModified leaves the row in the Modified state,
                    // so the save treats it as an update of an existing row rather than an insert.
                    dtResClien.Rows[0].AcceptChanges();
                    dtResClien.Rows[0].SetModified();
                   string informacion = facturaPV.GrabarBarrasDescuento(dtResClien);

                }
                
                // The client query is run again so that any card saved just above can be picked up
                // before the status check.
                dtResultados = facturaPV.EjecutarConsulta(sql);
            }
            if (dtResultados.Rows.Count > 0)
            {
                // Only the exact text ACTIVA counts as active; any other value, including DBNull,
                // takes the inactive branch.
                if (dtResultados.Rows[0]["dt_estado"].Equals("ACTIVA"))
                {
                    string query = "select t.dec_codigo_descuento, p.deo_sucursal_descuento,p.deo_oficina_descuento,t.tipo_idcliente, ";
                    query = query + "f.def_estado_descuento, f.def_fecha_hasta_descuento,c.dec_porcentaje_descuento,t.numero_idcliente, ";
                    query = query + "t.tipo_idcliente,f.def_aplica_sucursal_descuento from ge_par_descuentoefectivo_cab c (nolock) ";
                    query = query + "left outer join ge_par_descuentoefectivofecha_det  f (nolock) on c.dec_codigo_descuento=f.dec_codigo_descuento ";
                    query = query + "left outer join ge_par_descuentoefectivooficina_det p (nolock) on p.dec_codigo_descuento =c.dec_codigo_descuento ";
                    query = query + "left outer join ge_clientesdescuentoefectivo t (nolock) ";
                    query = query + "on  t.dec_codigo_descuento=c.dec_codigo_descuento where t.numero_idcliente='" + EscaparSql(dtResultados.Rows[0]["dt_idcliente"].ToString()) + "'";

                    // Matches discount headers to their date, office and client detail rows for
                    // this card's id. There can be one row per office, which validarCupos later
                    // narrows down.
                    dtDescuento = facturaPV.EjecutarConsulta(query);
                    string estadoIP = "";
                    // The matriz address is the tabladescripcion value in the first row of
                    // ObtenerTablaTablas. It is pinged with a 2500 ms timeout, and anything other
                    // than Success counts as no connection.
                    Ping pingS = new Ping();
                    DataTable dtTablaTablas = consultasGenerales.ObtenerTablaTablas();
                    if (dtTablaTablas != null && dtTablaTablas.Rows.Count != 0)
                    {
                        string ipMatriz = dtTablaTablas.Rows[0]["tabladescripcion"].ToString();
                        if (!ipMatriz.Equals(""))
                        {
                            PingReply respuesta = pingS.Send(ipMatriz, 2500);
                            estadoIP = respuesta.Status.ToString();

                            if (estadoIP.Equals("Success"))
                            {
                                String sqlM = "select c.id_cliente, dt_idcliente,dt_estado from EasyGestionEmpresarial.dbo.tbl_clientes c (nolock) left outer join EasyGestionEmpresarial.dbo.PV_DatosTarjetas t (nolock)";
                                sqlM = sqlM + "on c.numero_idcliente=t.dt_idcliente";

                                sqlM = sqlM + " where  c.numero_idcliente='" + EscaparSql(cedula) + "'";

                                // Re-reads the client from the central database; its id_cliente is
                                // then used to fetch the cash-limit totals.
                                dtResultados = facturaPV.MF_EjecutarConsulta(sqlM, "tbl_clientes");
                                if (dtResultados != null && dtResultados.Rows.Count > 0)
                                {
                                    string queryCupos = "select * from EasyGestionEmpresarial.dbo.tbl_clientes_cupos_totales where id_cliente= '" + EscaparSql(dtResultados.Rows[0]["id_cliente"].ToString()) + "'";
                                    dtCupos = facturaPV.MF_EjecutarConsulta(queryCupos, "tbl_clientes_cupos_totales");
                                }
                                else
                                {
                                    dtCupos = new DataTable();
                                }
                                // Set true even when the central client was not found, in which
                                // case dtCupos is empty and validarCupos grants nothing.
                                validador = true;
                            }
                            else
                            {
                                dtCupos = new DataTable();
                                MessageBox.Show("No existe conección a la Matriz\nComuniquese con Redes");
                            }
                        }
                        else
                        {
                            MessageBox.Show("Error la Ip se Encuentra Vacia en la Base de Datos\nComuniquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                            dtCupos = new DataTable();
                        }

                    }
                    else
                    {
                        MessageBox.Show("Error al Sacar la Ip de la Matriz de la Base de Datos\nComuniquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                        dtCupos = new DataTable();
                    }   
                }
                else
                {
                    // Inactive card: all discount state is cleared so the caller applies no
                    // percentage or promotion.
                    if (!sd_es_pedido)
                    {
                        MessageBox.Show("La tarjeta se encuentra Inactiva, el cliente no accederá a los descuentos", "Advertencia", MessageBoxButtons.OK);
                    }
                    dtDescuento = new DataTable();
                    validador = false;
                    dtCupos = new DataTable();
                    dtResult = new DataTable();
                    aplicaPromocion = false;
                }
            }
            else
            {
                // Reached only when even the second client query returns no rows.
                MessageBox.Show("Número de Tarjeta Incorrecto", "Advertencia", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Turns the state left by aceptarTarjeta into Porcentaje and BandPorcentaje, so it must be
        /// called after aceptarTarjeta. A percentage applies only when all of these hold: a
        /// discount row exists for strOficina, its code is set, its state is ENTRE FECHAS, its end
        /// date is today or later, and the authorized cash limit exceeds the used amount. If
        /// validador is true but any of these checks fails, the previous Porcentaje and
        /// BandPorcentaje stay as they were.
        /// </summary>
        public void validarCupos()
        {
            if (validador)
            {
                if (dtDescuento.Rows.Count > 0)
                {

                    for (int i = 0; i < dtDescuento.Rows.Count; i++)
                    {
                        // Every matching row applies the same office filter, so the result is the
                        // same however many rows match. If no row matches, dtResult keeps whatever
                        // it held before.
                        if (dtDescuento.Rows[i]["deo_oficina_descuento"].ToString().Equals(strOficina))
                        {
                            dtDescuento.DefaultView.RowFilter = "deo_oficina_descuento = '" + strOficina + "'";
                            dtResult = dtDescuento.DefaultView.ToTable().Copy();
                        }
                    }


                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        if (dtResult.Rows[0]["dec_codigo_descuento"].ToString() != string.Empty)
                        {
                            if (dtResult.Rows[0]["def_estado_descuento"].ToString().Equals("ENTRE FECHAS"))
                            {
                                // The end date is parsed from the cell's text, so a non-date value
                                // throws here.
                                DateTime fechaHastaDescuento = Convert.ToDateTime(dtResult.Rows[0]["def_fecha_hasta_descuento"].ToString());
                                if (fechaHastaDescuento >= DateTime.Today)
                                {
                                    if (dtCupos.Rows.Count > 0)
                                    {
                                        // Both amounts pass through Convert.ToInt32 and are
                                        // rounded to whole numbers. An empty cell counts as zero.
                                        if (!dtCupos.Rows[0]["cct_monto_utilizado_efectivo"].ToString().Equals(string.Empty))
                                            montoUtilizado = Convert.ToInt32(dtCupos.Rows[0]["cct_monto_utilizado_efectivo"]);
                                        else
                                            montoUtilizado = 0; ;

                                        if (!dtCupos.Rows[0]["cct_monto_autorizado_efectivo"].ToString().Equals(string.Empty))
                                            montoAutor = Convert.ToInt32(dtCupos.Rows[0]["cct_monto_autorizado_efectivo"]);
                                        else
                                            montoAutor = new decimal(0);

                                        // For example, with 500 authorized and 120 used, the
                                        // discount applies. With 500 used, or with no authorized
                                        // amount (0), it does not.
                                        if (montoAutor > montoUtilizado)
                                        {
                                            if (!dtResult.Rows[0]["dec_porcentaje_descuento"].ToString().Equals(string.Empty))
                                                porcentaje = Convert.ToDecimal(dtResult.Rows[0]["dec_porcentaje_descuento"]);
                                            else
                                                porcentaje = new decimal(0);
                                            bandPorcentaje = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a validated card, any earlier percentage is cleared.
                bandPorcentaje = false;
                porcentaje = new decimal(0);
            }
        }
        /// <summary>
        /// Fills the cash-limit boxes for Cedula and Tipo_IdCliente from the credit web service
        /// when the matriz answers the ping. If anything throws, including the service call, the
        /// boxes reset to 0 and the exception message is shown.
        /// </summary>
        public void consultaSaldo()
        {
            try
            {
                string estadoIP = "";
                Ping pingS = new Ping();
                DataTable dtTablaTablas = consultasGenerales.ObtenerTablaTablas();
                if (dtTablaTablas != null && dtTablaTablas.Rows.Count != 0)
                {
                    string ipMatriz = dtTablaTablas.Rows[0]["tabladescripcion"].ToString();
                    if (!ipMatriz.Equals(""))
                    {
                        PingReply respuesta = pingS.Send(ipMatriz, 2500);
                        estadoIP = respuesta.Status.ToString();
                        if (estadoIP.Equals("Success"))
                        {
                            if (cedula != "")
                            {
                                decimal cupoAsignado = new decimal(0);
                                // This local variable hides the field of the same name, so
                                // MontoUtilizado is not changed here.
                                decimal montoUtilizado = new decimal(0);
                                FormasPago.WSCreditoPV.ServiceSoapClient servicio = new FormasPago.WSCreditoPV.ServiceSoapClient();
                                DataTable cupo = servicio.CupoClienteEfectivo(cedula, Tipo_IdCliente);
                                // If the service returns no rows, the boxes keep their previous
                                // values.
                                if (cupo.Rows.Count > 0)
                                {
                                    if (cupo.Rows[0]["cct_monto_autorizado_efectivo"].ToString() != "")
                                        cupoAsignado = Math.Round(Convert.ToDecimal(cupo.Rows[0]["cct_monto_autorizado_efectivo"]), 2);
                                    txtCupoEfectivo.Text = cupoAsignado.ToString();

                                    if (cupo.Rows[0]["cct_monto_utilizado_efectivo"].ToString() != "")
                                        montoUtilizado = Math.Round(Convert.ToDecimal(cupo.Rows[0]["cct_monto_utilizado_efectivo"]), 2);
                                    txtUsadoEfectivo.Text = montoUtilizado.ToString();

                                    // The balance is the displayed limit minus the used amount.
                                    // For example, a limit of 1000.456 shows as 1000.46; with
                                    // 250.5 used, the balance shown is 749.96. A negative result
                                    // is shown as is.
                                    montoUtilizado = Math.Round(Convert.ToDecimal(txtCupoEfectivo.Text) - montoUtilizado, 2);
                                    txtSaldoEfectivo.Text = montoUtilizado.ToString();
                                }
                            }
                            else
                            {
                                MessageBox.Show("Debe ingresar la cédula del cliente", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            txtCupoEfectivo.Texto = "0";
                            txtSaldoEfectivo.Texto = "0";
                            txtUsadoEfectivo.Text = "0";
                            MessageBox.Show("No existe conección a la Matriz\nComuniquese con Redes");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Error la Ip se Encuentra Vacia en la Base de Datos\nComuniquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                    }
                }
                else
                {
                    MessageBox.Show("Error al Sacar la Ip de la Matriz de la Base de Datos\nComuniquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                }   
            }
            catch (Exception ex)
            {
                txtCupoEfectivo.Texto = "0";
                txtSaldoEfectivo.Texto = "0";
                txtUsadoEfectivo.Text = "0";
                MessageBox.Show("Conexión Credito: " + ex.Message, "ERROR.....!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// KeyPreview is on, so F5, Escape or Enter close the form even when a text box has focus.
        /// </summary>
        private void frmTarjetaEfectivo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
                Close();
        }
        #region "Metodos"
        /// <summary>
        /// Returns the characters before the first T. For example, abcTdef gives abc; a string with
        /// no T comes back whole, and an empty string gives an empty string.
        /// </summary>
        public string separador(string cadena)
        {

            string nuevoCadena = "";
            for (int j = 0; j < cadena.Length; j++)
            {

                if (!cadena.Substring(j, 1).Equals("T"))
                {
                    nuevoCadena = nuevoCadena + cadena.Substring(j, 1);
                }
                else
                {
                    break;
                }
            }
            return nuevoCadena;
        }
        #endregion

        private void frmTarjetaEfectivo_Load(object sender, EventArgs e)
        {
            // Must run before consultaSaldo, because its error messages read the first row of this
            // table.
            dtBaseConsFinal = facturaPV.EjecutarConsulta("select bcf_extensiones from PV_BaseConsumidorFinal where bcf_estado='A'");
            consultaSaldo();
        }

        /// <summary>
        /// Reverses getMdHash. The last two characters are read as a character code, and that
        /// character is read as a digit. Each earlier pair of digits, minus that digit, becomes one
        /// character, and the digit is appended at the end. For example, 686951 gives 51, which is
        /// the character 3; then 68 minus 3 is 65 (A) and 69 minus 3 is 66 (B), so the result is
        /// AB3. Any parse or conversion failure returns the input unchanged.
        /// </summary>
        public string setMdHash(String entrada)
        {

            try
            {
                string temp = "";
                string temp2 = "";
                string valorRetorno = "";
                for (int i = entrada.Length - 2; i < entrada.Length; i++)
                {
                    temp = temp + entrada.Substring(i, 1);
                }
                int restar = int.Parse(temp);
                restar = int.Parse(Convert.ToChar(restar).ToString());
                for (int j = 0; j < entrada.Length - 2; j++)
                {
                    temp2 = "";
                    for (int k = j; k < j + 2; k++)
                    {

                        temp2 = temp2 + entrada.Substring(k, 1);
                    }
                    int basedata = int.Parse(temp2);
                    if (j != entrada.Length - 1)
                    {
                        basedata -= restar;

                    }
                    // Together with the loop's own increment, this moves j two characters at a
                    // time, so j always lands on the start of the next pair.
                    j++;
                    char des = Convert.ToChar(basedata);
                    valorRetorno =valorRetorno + des;
                }
                valorRetorno = valorRetorno + restar.ToString();
                return valorRetorno;
            }
            catch
            {
                return entrada;
            }
        }
        /// <summary>
        /// Replaces each character with its decimal character code. Every code except the last has
        /// the trailing digit added to it. For example, AB3 uses 3 as the offset: A (65) becomes
        /// 68, B (66) becomes 69, and 3 stays 51, giving 686951. The input must end in a digit, or
        /// int.Parse throws.
        /// </summary>
        public string getMdHash(String entrada)
        {
            String nuevo="";
            for (int i = 0; i < entrada.Length; i++)
            {
                int sumar = int.Parse(entrada.Substring(entrada.Length - 1, 1));
                char letra = Convert.ToChar(entrada.Substring(i, 1));
                int entero = Convert.ToInt32(letra);
                if (i != entrada.Length - 1)
                {
                    entero += sumar;
                }
                nuevo = nuevo + entero.ToString();
            }
            return nuevo;
        }
    }
}
