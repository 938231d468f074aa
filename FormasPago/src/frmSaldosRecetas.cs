using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using modArticulos;
using System.Globalization;

namespace FormasPago
{
    public partial class frmSaldosRecetas : Form
    {        
        /// <summary>
        /// Public context copies filled by CargaVariables from the constructor's str* arguments;
        /// BuscarArticulo passes oficina and sucursal to ObtenerArticulo, so they must be set
        /// before the first barcode search, which Load does by calling CargaVariables early.
        /// </summary>
        public string usuario;
        public string oficina;
        public string sucursal;
        public string compania;
        private string nombreOficina;
        private string nombreSucursal;
        /// <summary>
        /// Set to "S" or "N" by validarExistencias from the found article's iva column, where "1"
        /// gives "S".
        /// </summary>
        private string marca_iva;
        private string idbodega;
        private string centro_costo;
        /// <summary>
        /// Session context received by the constructor and forwarded unchanged to every frm_BusqArt
        /// search dialog opened by BuscarArticulo.
        /// </summary>
        private string strUsuario;
        private string strOficina;
        private string strSucursal;
        private string strNombreOficina;
        private string strnombreSucursal;
        private string strcompania;
        private string stridbodega;
        private string strcentro_costo;
        private string strCaja;
        private string strNombreUsuario;
        private string strListaPrecios;
        private string strMoneda;
        private string ipServer;
        /// <summary>
        /// Data-access proxy built from UbicacionLogicaNegocios and Conexion; it supplies receta
        /// detail lines through ObtenerDetReceta and article lookups through ObtenerArticulo.
        /// </summary>
        private FacturacionPV facturaPV;
        /// <summary>
        /// Backing field of DtArtSobrante. Load resets it to an empty copy of the detail schema;
        /// FunGuardar treats any row still having an empty SERIE_RECETA as an open balance that
        /// blocks saving, and the barcode handler marks a matched row "AGREGADO" so it no longer
        /// counts.
        /// </summary>
        private DataTable dtArtSobrante;
        private string UbicacionLogicaNegocios;
        private object Conexion;        
        /// <summary>
        /// When true, each path that computes a balance (cargarArtExistentes, BajarDatosGrid,
        /// dgDetalle_CellEndEdit) refuses a nonzero remainder and shows a message instead of
        /// storing it.
        /// </summary>
        public bool sd_espedido = false;
        /// <summary>
        /// Articles supplied by the caller and looked up by codigo; its entero and fraccion columns
        /// give default invoiced amounts, and each of its codes must have a detail line for
        /// existeArticulos to succeed.
        /// </summary>
        private DataTable dtArticulosPsicotropicos;
        /// <summary>
        /// Serial of the receta being shown; Load finds the header row with it and
        /// cargarArtExistentes filters detail lines by it.
        /// </summary>
        private string numero_serie;
        /// <summary>
        /// Result flag for the caller: FunGuardar sets it true when every psychotropic article
        /// already has a detail line, and false in the branch where lines are missing.
        /// </summary>
        public bool sd_ingresa_todos_los_psico = false;
        /// <summary>
        /// Set true by BuscarArticulo when its second lookup stage finds a real article, telling it
        /// to call validarExistencias at the end.
        /// </summary>
        private bool estadoBusqueda = false;
        /// <summary>
        /// Internal code of the article last loaded by validarExistencias; BajarDatosGrid uses it
        /// as the grid row key and txtEnteroReceta_KeyPress matches it against the psychotropic
        /// table. Clearing the line boxes does not clear it.
        /// </summary>
        private string codArt = "";
        /// <summary>
        /// Articles found by the current search. BuscarArticulo empties its rows at the start of
        /// each search, validarExistencias merges the result in, and BajarDatosGrid reads
        /// valor_pos, clase, linea, idmarca and es_psicotropico from its row 0.
        /// </summary>
        DataTable dtArticulosAsig = new DataTable("dtArticulosAsig");
        /// <summary>
        /// Client identification: balance lines are loaded only when NUMERO_IDCLIENTE equals it,
        /// and agregarValores stamps it on every new detail row. It must be set before Load runs.
        /// </summary>
        public string NumCedula
        {
            get
            {
                return this.numCedula;
            }
            set
            {
                numCedula = value;
            }
        }
        /// <summary>
        /// Exposes the leftover table; Load replaces the field with a fresh empty clone of the
        /// detail schema, so a table assigned before the form loads is not the one used afterwards.
        /// </summary>
        public DataTable DtArtSobrante
        {
            get
            {
                return dtArtSobrante;
            }
            set
            {
                dtArtSobrante = value;
            }
        }
        /// <summary>
        /// Mode chosen by the caller before Load: "INGRESO" makes the invoiced grid columns
        /// read-only and checks prescribed amounts on save, "MODIFICAR" makes the prescribed
        /// columns read-only and checks invoiced amounts. Any other value matches neither Load
        /// branch, and buscarArtFacturados treats it like MODIFICAR.
        /// </summary>
        public string Estado
        {
            get
            {
                return estado;
            }
            set
            {
                estado = value;
            }
        }
        /// <summary>
        /// Outcome of the save dialogs: "ACEPTAR" when the user agrees to enter another receta or
        /// when open balances remain, "CANCELAR" otherwise. FunGuardar writes it both through this
        /// property and directly to the field.
        /// </summary>
        public string MsgRecetas
        {
            get
            {
                return this.msgRecetas;
            }
            set
            {
                msgRecetas = value;
            }
        }
        /// <summary>
        /// Shared detail table. The form adds, updates and removes rows in place, Load may replace
        /// it with a fetched table, and its rows are cleared when the form closes without a save,
        /// so the caller should read it through this property after closing.
        /// </summary>
        public DataTable DtDetRecetas
        {
            get
            {
                return this.dtDetRecetas;
            }
            set
            {
                dtDetRecetas = value;
            }
        }
        /// <summary>
        /// Header rows for recetas; Load sets SERIE_RECETA as its primary key and must find a row
        /// for the serial passed to the constructor, otherwise the field reads in Load throw.
        /// </summary>
        public DataTable DtCabRecetas
        {
            get
            {
                return this.dtCabRecetas;
            }
            set
            {
                dtCabRecetas = value;
            }
        }
        /// <summary>
        /// Starts empty; Load treats a null value as empty when building its filter string.
        /// </summary>
        private string numCedula = "";
        IngresoKardex.Kardex krdex = new IngresoKardex.Kardex("PUNTOVENTA");
        
        #region CONSTRUCTOR
        /// <summary>
        /// Stores session context, builds the data proxy and keeps the optional pending order lines
        /// (dtpedidorecp) for Load to replay. The database user and password go into the static
        /// ConfiguracionGeneral settings, which BuscarArticulo reads back when it opens
        /// frm_BusqArt, so every instance sees the last values written.
        /// </summary>
        public frmSaldosRecetas(DataTable dtArticulosPsicotropicos, string numSerie, DataTable dtpedidorecp, string UbicacionLogicaNegocios
            , object Conexion, string strUsuario, string strOficina, string strSucursal, string strNombreOficina,
            string strnombreSucursal, string strcompania, string stridbodega, string strcentro_costo, string strCaja, string strNombreUsuario
            , string strUsuarioBdd, string strClaveBdd, string strListaPrecios, string strMoneda, string ipServer)
        {
            // Creates the controls declared in the designer half of this class, which every later
            // step relies on.
            InitializeComponent();
            this.UbicacionLogicaNegocios = UbicacionLogicaNegocios;
            this.Conexion = Conexion;
            facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
            numero_serie = numSerie;
            this.dtArticulosPsicotropicos = dtArticulosPsicotropicos;
            this.strUsuario = strUsuario;
            this.strOficina = strOficina;
            this.strSucursal = strSucursal;
            this.strNombreOficina = strNombreOficina;
            this.strnombreSucursal = strnombreSucursal;
            this.strcompania = strcompania;
            this.stridbodega = stridbodega;
            this.strcentro_costo = strcentro_costo;
            this.strCaja = strCaja;
            this.strNombreUsuario = strNombreUsuario;
            ConfiguracionGeneral.Usu = strUsuarioBdd;
            ConfiguracionGeneral.Clave = strClaveBdd;
            this.strListaPrecios = strListaPrecios;
            this.ipServer = ipServer;
            this.strMoneda = strMoneda;
            // A null or empty table makes Load skip the replay step.
            dtpedidorec = dtpedidorecp;
        }
        #endregion

        #region METODOS

        /// <summary>
        /// Runs once when the form is shown. Order matters: the header fields fill txtNumReceta,
        /// which later filters and keys use; crearEstructuraDet and CargaVariables must run before
        /// any lookup; balances are loaded before cargarArtExistentes builds the grid; the column
        /// locks for the mode come after that; and the order replay runs last because it types into
        /// the form through the same handlers a user would.
        /// </summary>
        private void frmSaldosRecetas_Load(object sender, EventArgs e)
        {
            // Rows.Find needs a primary key; SERIE_RECETA must be unique in the header table or
            // setting the key throws.
            this.DtCabRecetas.PrimaryKey = new DataColumn[] { DtCabRecetas.Columns["SERIE_RECETA"] };
            // Null when no header row has this serial, which makes the next line throw out of
            // Load.
            DataRow drCabecera = DtCabRecetas.Rows.Find(numero_serie);
            txtNombres.Text = drCabecera["NOMBRE_MEDICO"].ToString();
            txtFechaReceta.Text = drCabecera["FECHA_RECETA"].ToString();
            txtInh.Text = drCabecera["NUMERO_INH"].ToString();
            txtCod.Text = drCabecera["CODIGO_MEDICO"].ToString();
            txtEspecialidad.Text = drCabecera["ESPECIALIDAD"].ToString();
            txtNumReceta.Text = drCabecera["SERIE_RECETA"].ToString();
            // Opened for typing here; cargarArtExistentes locks it again when it finds existing
            // balance lines.
            txtCodigoBarra.ReadOnly = false;
            crearEstructuraDet();
            CargaVariables();
            // Fresh empty table with the detail schema, so no leftover rows survive from earlier
            // use.
            dtArtSobrante = DtDetRecetas.Clone();
            // Quotes are doubled so each value stays inside its literal; for example a serial of
            // 12'3 becomes '12''3'. Only lines for this serial and client whose balance is nonzero
            // in either part are requested.
            string filtroSaldos = "SERIE_RECETA='" + txtNumReceta.Text.Trim().Replace("'", "''")
                + "' AND (ENTEROS_SALDOS<>0 OR FRACCION_SALDOS<>0) AND NUMERO_IDCLIENTE='" + (numCedula ?? "").Replace("'", "''") + "'";
            // An empty detail table is replaced by the fetched lines; otherwise the fetched lines
            // are merged into it.
            if (dtDetRecetas.Rows.Count == 0)
            {
                DtDetRecetas = facturaPV.ObtenerDetReceta(filtroSaldos);
            }
            else
            {
                // Merge with preserveChanges false lets fetched values overwrite rows that match
                // on the table's current primary key, appends the rest, and adds any missing
                // columns together with their key information.
                DataTable dtSaldos = facturaPV.ObtenerDetReceta(filtroSaldos);
                if (dtSaldos.Rows.Count > 0)
                    DtDetRecetas.Merge(dtSaldos, false, MissingSchemaAction.AddWithKey);
            }
            // The detail table goes in as the first parameter (named dtPsicotropicos) and the
            // caller's psychotropic article table as the second (named dtArtDetalles).
            cargarArtExistentes(DtDetRecetas, dtArticulosPsicotropicos);
            // In INGRESO only prescribed quantities are edited in the grid; invoiced cells are
            // locked for the whole column.
            if (Estado.Equals("INGRESO"))
            {
                dgDetalle.Columns["ENTEROSFACT"].ReadOnly = true;
                dgDetalle.Columns["UNIDADFACT"].ReadOnly = true;
            }
            // In MODIFICAR the prescribed quantities are fixed and only invoiced amounts change.
            if (Estado.Equals("MODIFICAR"))
            {
                dgDetalle.Columns["cantidad"].ReadOnly = true;
                dgDetalle.Columns["fraccion"].ReadOnly = true;
            }
            // Replays pending order lines through the normal barcode and quantity handlers.
            if (dtpedidorec != null && dtpedidorec.Rows.Count != 0)
                cargarrecetped();
        }
        /// <summary>
        /// Upserts one detail row from an array laid out like the grid columns: 0 internal code, 2
        /// description, 3 POS unit, 4 and 5 prescribed wholes and fraction, 6 and 7 invoiced, 8 and
        /// 9 balance, 10 fractions per whole. Rows are matched on (code, receta serial). Returns
        /// false after showing the error if anything throws, such as duplicate values when the key
        /// is set.
        /// </summary>
        public bool agregarValores(object[] datos)
        {
            try
            {
                // The key is set on every call because the barcode handler and row deletion set
                // their own keys on the same table.
                this.dtDetRecetas.PrimaryKey = new DataColumn[] { dtDetRecetas.Columns["codigo"], dtDetRecetas.Columns["serie_receta"] };
                if (dtDetRecetas.Rows.Find(new object[] { datos[0], txtNumReceta.Text.Trim() }) == null)
                {
                    DataRow row = this.dtDetRecetas.NewRow();
                    row["SERIE_RECETA"] = txtNumReceta.Text.Trim();
                    // Count of grid rows at this moment; callers add the grid row first, and the
                    // grid has no new-row placeholder, so for a new article this is its 1-based
                    // position.
                    row["ITEM"] = dgDetalle.Rows.Count;
                    row["CODIGO"] = datos[0];
                    row["DESCRIPCION"] = datos[2];
                    row["ENTEROS_RECETA"] = datos[4];
                    row["FRACCION_RECETA"] = datos[5];
                    row["ENTEROS_FACTURA"] = datos[6];
                    row["FRACCION_FACTURA"] = datos[7];
                    row["ENTEROS_SALDOS"] = datos[8];
                    row["FRACCION_SALDOS"] = datos[9];
                    row["UNIDAD_POS"] = datos[3];
                    row["VALOR_POS"] = datos[10];
                    // Only new rows get the client id; updates keep the stored one.
                    row["NUMERO_IDCLIENTE"] = NumCedula;
                    this.dtDetRecetas.Rows.Add(row);
                }
                else
                {
                    DataRow dr = dtDetRecetas.Rows.Find(new object[] { datos[0], txtNumReceta.Text.Trim() });
                    dr["CODIGO"] = datos[0];
                    dr["DESCRIPCION"] = datos[2];
                    dr["ENTEROS_RECETA"] = datos[4];
                    dr["FRACCION_RECETA"] = datos[5];
                    dr["ENTEROS_FACTURA"] = datos[6];
                    dr["FRACCION_FACTURA"] = datos[7];
                    dr["ENTEROS_SALDOS"] = datos[8];
                    dr["FRACCION_SALDOS"] = datos[9];
                    dr["UNIDAD_POS"] = datos[3];
                    dr["VALOR_POS"] = datos[10];
                }
                return true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Copies the six quantity cells of grid row fila into the detail row for (codigo,
        /// serieReceta). Nothing is written when no row matches; lookup or conversion errors are
        /// shown in a message box and swallowed.
        /// </summary>
        public void ModificarValores(string codigo, string serieReceta, int fila)
        {
            try
            {
                this.dtDetRecetas.PrimaryKey = new DataColumn[] { dtDetRecetas.Columns["codigo"], dtDetRecetas.Columns["serie_receta"] };
                if (dtDetRecetas.Rows.Find(new object[] { codigo, serieReceta }) != null)
                {
                    DataRow dr = dtDetRecetas.Rows.Find(new object[] { codigo, serieReceta });
                    // Cell values are stored as they are in the grid, which may be strings such as
                    // "0" written by CellEndEdit; the DataRow converts them to the column type or
                    // throws into the catch.
                    dr["ENTEROS_RECETA"] = dgDetalle.Rows[fila].Cells["cantidad"].Value;
                    dr["FRACCION_RECETA"] = dgDetalle.Rows[fila].Cells["fraccion"].Value;
                    dr["ENTEROS_FACTURA"] = dgDetalle.Rows[fila].Cells["enterosfact"].Value;
                    dr["FRACCION_FACTURA"] = dgDetalle.Rows[fila].Cells["unidadfact"].Value;
                    dr["ENTEROS_SALDOS"] = dgDetalle.Rows[fila].Cells["enterossaldos"].Value;
                    dr["FRACCION_SALDOS"] = dgDetalle.Rows[fila].Cells["unidadsaldos"].Value;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Enter with a non-empty code runs a search and then reconciles the found article with
        /// lines already on the receta. Other keys pass through to the box unchanged.
        /// </summary>
        private void txtCodigoBarra_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(Keys.Enter) && !txtCodigoBarra.Text.Equals(""))
                {
                    BuscarArticulo(e, txtCodigoBarra, txtNombreArt, txtUMPOS, txtEnteroFact, txtUnidadFact, txtEnteroReceta, txtUnidadReceta);
                    this.DtDetRecetas.PrimaryKey = new DataColumn[] { DtDetRecetas.Columns["serie_receta"],DtDetRecetas.Columns["item"] };
                    // Found articles and leftovers are keyed by codigo for the Find calls in the
                    // loop below.
                    this.dtArticulosAsig.PrimaryKey = new DataColumn[] { dtArticulosAsig.Columns["codigo"] };
                    this.dtArtSobrante.PrimaryKey = new DataColumn[] { dtArtSobrante.Columns["codigo"] };

                    // Each detail line's code is checked against the article just found and
                    // against the leftover table.
                    foreach (DataRow dr in DtDetRecetas.Rows)
                    {
                        DataRow drArticulosAsig = dtArticulosAsig.Rows.Find(dr["CODIGO"]);
                        DataRow drArtSobrante = dtArtSobrante.Rows.Find(dr["CODIGO"]);

                        // Found article already on a line and not among leftovers: it is a
                        // duplicate, so it is dropped from dtArticulosAsig and the line boxes are
                        // reset. After the removal later lines no longer match it, so this happens
                        // at most once per Enter.
                        if (drArticulosAsig != null && drArtSobrante == null)
                        {
                            // During an automatic replay no message is shown; yacargado tells
                            // cargarrecetped to skip the quantities for this code.
                            if (!cargaauto)
                                MessageBox.Show(this, "El Artículo ya esta ingresado en la receta: " + dr["serie_receta"], "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                yacargado = true;
                            dtArticulosAsig.Rows.Remove(drArticulosAsig);
                            txtCodigoBarra.Clear();
                            txtNombreArt.Clear();
                            txtUMPOS.Text = "---";
                            txtCodigoBarra.Focus();
                        }
                        else
                        {
                            // Found article is also a leftover: its invoiced amounts prefill the
                            // boxes and its SERIE_RECETA becomes "AGREGADO", so FunGuardar's
                            // empty-serial filter stops counting it.
                            if (drArtSobrante != null && drArticulosAsig != null)
                            {
                                txtEnteroFact.Text = drArtSobrante["ENTEROS_FACTURA"].ToString();
                                txtUnidadFact.Text = drArtSobrante["FRACCION_FACTURA"].ToString();
                                drArtSobrante["serie_receta"] = "AGREGADO";
                            }
                        }

                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Chooses the validation kind for FunGuardar and decides whether saving may continue: in
        /// INGRESO it sets tipo to RECETA and requires every psychotropic article to have a detail
        /// line; in any other mode it sets FACTURA and returns true. tipo must be set here before
        /// validarValoresReceta is called.
        /// </summary>
        public bool buscarArtFacturados()
        {
            this.dtArticulosPsicotropicos.PrimaryKey = new DataColumn[] { dtArticulosPsicotropicos.Columns["codigo"] };
            bool existe = false;
            if (Estado.Equals("INGRESO"))
            {
                tipo = "RECETA";
                return existeArticulos();
            }
            else
            {
                tipo = "FACTURA";
                return true;
            }
        }
        /// <summary>
        /// Validation kind, "RECETA" or "FACTURA", written by buscarArtFacturados and read by
        /// FunGuardar right after.
        /// </summary>
        private string tipo = "";
        /// <summary>
        /// RECETA fails when any grid row has a zero prescribed total; FACTURA fails only when
        /// every row has a zero invoiced total. Totals are in fractions, wholes times VALOR_POS
        /// plus the fraction part. Any other Tipo returns true.
        /// </summary>
        public bool validarValoresReceta(string Tipo)
        {
            if (Tipo.Equals("RECETA"))
            {
                //Validando Recetas
                for (int i = 0; i < dgDetalle.RowCount; i++)
                {
                    // Example: VALOR_POS 10, CANTIDAD 2 and FRACCION 3 give 23 fractions. A null
                    // cell value converts to 0, so a blank row counts as zero.
                    long valor_uno = Convert.ToInt64(dgDetalle.Rows[i].Cells["VALOR_POS"].Value);
                    long total_uno = Convert.ToInt64(dgDetalle.Rows[i].Cells["FRACCION"].Value) +
                        Convert.ToInt64(dgDetalle.Rows[i].Cells["CANTIDAD"].Value) * valor_uno;
                    if (total_uno == 0)
                        return false;
                }
            }
            // Number of rows with nothing invoiced.
            int contadorUno = 0;
            if (Tipo.Equals("FACTURA"))
            {
                //Validando Facturas
                for (int i = 0; i < dgDetalle.RowCount; i++)
                {
                    long valor_dos = Convert.ToInt64(dgDetalle.Rows[i].Cells["VALOR_POS"].Value);
                    long total_dos = Convert.ToInt64(dgDetalle.Rows[i].Cells["UNIDADFACT"].Value) +
                        Convert.ToInt64(dgDetalle.Rows[i].Cells["ENTEROSFACT"].Value) * valor_dos;
                    if (total_dos == 0)
                        contadorUno++;
                }
                // With no rows both counts are 0, so FACTURA fails on an empty grid while RECETA
                // passes.
                if (contadorUno == dgDetalle.RowCount)
                    return false;
            }
            return true;
        }
        private string estado = "";
        /// <summary>
        /// Set true only by FunGuardar before it closes the form; FormClosed clears the shared
        /// tables when it is still false.
        /// </summary>
        bool cierre = false;
        /// <summary>
        /// Default, column-less tables; Load needs the header one replaced through DtCabRecetas,
        /// while crearEstructuraDet gives the detail one a schema if it has none.
        /// </summary>
        DataTable dtCabRecetas = new DataTable("dtCabRecetas");
        DataTable dtDetRecetas = new DataTable("dtDetRecetas");
        /// <summary>
        /// Gives dtDetRecetas its columns when it has none, by running the detail query filtered on
        /// SERIE_RECETA='-' and adopting the returned table, so later code can index columns by
        /// name. A table that already has columns is left as it is.
        /// </summary>
        public void crearEstructuraDet()
        {
            if (dtDetRecetas.Columns.Count == 0)
            {
                // Rebuilds the proxy from the stored location and connection before the query.
                facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
                dtDetRecetas = facturaPV.ObtenerDetReceta("SERIE_RECETA='-'");
            }
        }        
        /// <summary>
        /// Decides between direct lookup and the search dialog in BuscarArticulo. With
        /// NumberStyles.Any and invariant formatting it accepts digits with surrounding spaces,
        /// signs, currency symbols, thousands separators, a decimal point or an exponent; for
        /// example "7801234" and "1,250" pass, "ABC12" and "" fail. The parsed value itself is
        /// discarded.
        /// </summary>
        public bool EsNumero(object Expression)
        {
            bool isNum;
            double retNum;

            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        }
        /// <summary>
        /// Resolves the typed text to one article and loads it into the line boxes through
        /// validarExistencias. Numeric text is looked up directly, first as a barcode and then as
        /// an internal code; other text opens frm_BusqArt limited to psychotropics. A result whose
        /// first row has compania "-1" counts as not found and leads to an unrestricted
        /// frm_BusqArt. Errors, including an empty lookup result, are shown and swallowed.
        /// </summary>
        private void BuscarArticulo(KeyPressEventArgs e, TextBox TXTCodigoBarra, TextBox TXTNombreArt, TextBox TXTUMPOS, TextBox TXTEnteroFact, TextBox TXTUnidadFact, TextBox TXTEnteroReceta, TextBox TXTUnidadReceta)
        {
            try
            {
                // Only the rows are removed; the schema from an earlier search is kept.
                dtArticulosAsig.Rows.Clear();
                DataRow dr = null;
                DataTable dtArticulos = new DataTable("dtArticulos");
                DataTable dtExistencias = new DataTable("dtExistencias");
                // Reset so a failed search leaves nothing to load at the end.
                estadoBusqueda = false;
                TXTNombreArt.Clear();
                TXTEnteroFact.Clear();
                TXTUnidadFact.Clear();
                TXTEnteroReceta.Clear();
                TXTUnidadReceta.Clear();
                TXTUMPOS.Clear();
                if (EsNumero(TXTCodigoBarra.Text.Trim()))
                {//Cogiendo valor del Codigo de Barras
                    // The barcode goes in the second argument with the code argument empty. Row 0
                    // is read without a count check, so an empty result throws into the catch
                    // below.
                    dtArticulos = facturaPV.ObtenerArticulo("", txtCodigoBarra.Text.Trim(), "", oficina, "S", sucursal);
                    // compania "-1" in row 0 is the lookup's not-found marker; a real hit is
                    // copied into dtArticulosAsig.
                    if (!dtArticulos.Rows[0]["compania"].Equals("-1"))
                    {
                        dtArticulosAsig = dtArticulos.Copy();
                    }
                    else
                    {
                        // Second try with the same text as an internal code.
                        dtArticulos = facturaPV.ObtenerArticulo(txtCodigoBarra.Text.Trim(), "", "", oficina, "S", sucursal);
                        if (!dtArticulos.Rows[0]["compania"].Equals("-1"))
                            dtArticulosAsig = dtArticulos.Copy();
                    }
                }
                else
                {
                    frm_BusqArt busqArt = new frm_BusqArt(TXTCodigoBarra.Text.Trim(), 0, UbicacionLogicaNegocios, Conexion, strOficina, strSucursal
                        , strCaja, strcentro_costo, strUsuario, strNombreOficina, strnombreSucursal, strNombreUsuario, strcompania, ConfiguracionGeneral.Usu
                        , ConfiguracionGeneral.Clave, strListaPrecios, stridbodega, ipServer, strMoneda);
                    // Restricts the dialog to psychotropic articles.
                    busqArt.EsPsicotropico = "S";
                    busqArt.ShowDialog(this);
                    dtArticulos = busqArt.dtArticulo;
                    // Only a single chosen row is used; after loading it the table is cleared, so
                    // the second stage below sees no rows and does not load it again.
                    if (dtArticulos.Rows.Count == 1)
                    {
                        if (!dtArticulos.Rows[0]["compania"].Equals("-1"))
                        {
                            if (!dtArticulos.Rows[0]["codigo_barra"].ToString().Equals(""))
                            {
                                validarExistencias(dtArticulos, TXTCodigoBarra, TXTNombreArt, TXTUMPOS, TXTEnteroFact, TXTUnidadFact, TXTEnteroReceta, TXTUnidadReceta);
                                dtArticulos.Clear();
                            }
                            else
                            {
                                // An article without a barcode is not loaded on this path; the box
                                // shows SIN CODIGO instead.
                                txtCodigoBarra.Text = "SIN CODIGO";
                                MessageBox.Show("\n\nEl Producto no tiene Codigo de Barra....!!!", "INFORMACIÓN", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
                // Second stage for results still holding rows, mainly the direct lookup. A table
                // with two or fewer columns, such as a newly created one, is skipped.
                if (dtArticulos.Columns.Count > 2)
                {
                    if (dtArticulos.Rows.Count > 0)
                    {
                        // A real article marks the search successful; the not-found marker opens
                        // the dialog again, this time without the psychotropic restriction.
                        if (!dtArticulos.Rows[0]["compania"].ToString().Equals("-1"))
                            estadoBusqueda = true;
                        else
                        {
                            frm_BusqArt busqArt = new frm_BusqArt(TXTCodigoBarra.Text.Trim(), 0, UbicacionLogicaNegocios, Conexion, strOficina, strSucursal
                                , strCaja, strcentro_costo, strUsuario, strNombreOficina, strnombreSucursal, strNombreUsuario, strcompania, ConfiguracionGeneral.Usu
                                , ConfiguracionGeneral.Clave, strListaPrecios, stridbodega, ipServer, strMoneda);
                            busqArt.ShowDialog(this);
                            dtArticulos = busqArt.dtArticulo;
                            if (dtArticulos.Rows.Count > 0)
                                if (!dtArticulos.Rows[0]["Compania"].ToString().Equals("-1") && dtArticulos.Rows.Count == 1)
                                {
                                    // On this path a missing barcode is reported but the article
                                    // is still loaded.
                                    if (dtArticulos.Rows[0]["codigo_barra"].ToString().Equals(""))
                                    {
                                        TXTCodigoBarra.Text = "SIN CODIGO";
                                        MessageBox.Show("El Producto no tiene Codigo de Barra....!!!", "INFORMACIÓN", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                        TXTCodigoBarra.Text = dtArticulos.Rows[0]["codigo_barra"].ToString();
                                    validarExistencias(dtArticulos, TXTCodigoBarra, TXTNombreArt, TXTUMPOS, TXTEnteroFact, TXTUnidadFact, TXTEnteroReceta, TXTUnidadReceta);
                                    dtArticulos.Clear();
                                }
                        }
                    }
                }
                // Direct lookup hits are loaded here; dialog hits were already loaded and their
                // table cleared, and estadoBusqueda stays false for them.
                if (estadoBusqueda)
                {
                    validarExistencias(dtArticulos, TXTCodigoBarra, TXTNombreArt, TXTUMPOS, TXTEnteroFact, TXTUnidadFact, TXTEnteroReceta, TXTUnidadReceta);
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Loads row 0 of the chosen article into the line boxes, zeroes the quantity boxes,
        /// records codArt and the IVA mark, and adds the article to dtArticulosAsig. Focus moves to
        /// the prescribed-wholes box, where Enter adds the line.
        /// </summary>
        private void validarExistencias(DataTable dtArticulos, TextBox TXTCodigoBarra, TextBox TXTNombreArt, TextBox TXTUMPOS, TextBox TXTEnteroFact, TextBox TXTUnidadFact, TextBox TXTEnteroReceta, TextBox TXTUnidadReceta)
        {
            // Keyed by codigo so the merge below updates an article already present instead of
            // adding a second copy.
            this.dtArticulosAsig.PrimaryKey = new DataColumn[] { dtArticulosAsig.Columns["codigo"] };
            codArt = dtArticulos.Rows[0]["codigo"].ToString();
            TXTCodigoBarra.Text = dtArticulos.Rows[0]["codigo_barra"].ToString();
            TXTNombreArt.Text = dtArticulos.Rows[0]["descripcion"].ToString();
            TXTUMPOS.Text = dtArticulos.Rows[0]["abreviatura"].ToString();
            TXTUnidadFact.Text = "0";
            TXTEnteroFact.Text = "0";
            TXTEnteroReceta.Text = "0";
            TXTUnidadReceta.Text = "0";
            if (dtArticulos.Rows[0]["iva"].ToString().Equals("1"))
                marca_iva = "S";
            else
                marca_iva = "N";
            // VALOR_POS is the number of fractions in one whole; when it is 1 there are no
            // fractions to enter, so the fraction boxes are disabled. A non-integer value throws
            // to the caller's catch.
            if (int.Parse(dtArticulos.Rows[0]["valor_pos"].ToString()) == 1)
            {
                TXTUnidadFact.Enabled = false;
                TXTUnidadReceta.Enabled = false;
            }
            else
            {
                TXTUnidadFact.Text = "0";
                TXTUnidadReceta.Text = "0";
                TXTUnidadFact.Enabled = true;
                TXTUnidadReceta.Enabled = true;
            }
            TXTEnteroReceta.Focus();
            // A column-less table takes the result's schema before the merge.
            if (this.dtArticulosAsig.Columns.Count == 0)
                this.dtArticulosAsig = dtArticulos.Clone();
            this.dtArticulosAsig.Merge(dtArticulos, false, MissingSchemaAction.AddWithKey);
        }
        private DataTable dtpedidorec = null;
        /// <summary>
        /// True only while cargarrecetped replays a line, so duplicate warnings are suppressed and
        /// reported through yacargado instead.
        /// </summary>
        private bool cargaauto = false;
        /// <summary>
        /// Copies the constructor's context into the public and private fields used by lookups;
        /// Load calls it before any search can run.
        /// </summary>
        public void CargaVariables()
        {
            try
            {
                this.usuario = this.strUsuario;
                this.oficina = this.strOficina;
                this.sucursal = this.strSucursal;
                this.nombreOficina = this.strNombreOficina;
                this.nombreSucursal = this.strnombreSucursal;
                this.compania = this.strcompania;
                this.idbodega = this.stridbodega;
                this.centro_costo = this.strcentro_costo;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds the grid from detail lines that still have a balance for this receta and client
        /// and whose code is in the caller's psychotropic table. For each line it adds the amount
        /// that table holds for the code (ENTERO and FRACCION) to the already invoiced amount and
        /// computes the new balance, all in fractions. A line whose combined invoiced amount
        /// exceeds the prescription aborts the whole load: the shared tables are cleared and the
        /// form closes. Outside INGRESO the form also closes when no line qualifies.
        /// </summary>
        public void cargarArtExistentes(DataTable dtPsicotropicos, DataTable dtArtDetalles)
        {
            try
            {

                if (dtPsicotropicos.Rows.Count > 0)
                {
                    // This is the passed table's DefaultView, so the filter stays on that table's
                    // view after this method returns.
                    DataView dvPsicotropicos = dtPsicotropicos.DefaultView;
                    dvPsicotropicos.RowFilter = "SERIE_RECETA='" + numero_serie + "' and (ENTEROS_SALDOS<>0 OR FRACCION_SALDOS<>0) AND NUMERO_IDCLIENTE='"+numCedula+"'";
                    // Working copy of the filtered rows; the passed table itself is not changed
                    // here.
                    dtPsicotropicos = dtPsicotropicos.DefaultView.ToTable();
                    dtPsicotropicos.PrimaryKey = new DataColumn[] { dtPsicotropicos.Columns["codigo"] };
                    dtArticulosPsicotropicos.PrimaryKey = new DataColumn[] { dtArticulosPsicotropicos.Columns["codigo"] };
                    // Keeps only rows whose code appears in the psychotropic table.
                    DataTable dtUltimoPsicotropico = dtPsicotropicos.Clone();
                    foreach (DataRow dr in dtPsicotropicos.Rows)
                    {
                        DataRow drPsiFilter = dtArticulosPsicotropicos.Rows.Find(dr["CODIGO"]);
                        if (drPsiFilter != null)
                        {
                            dtUltimoPsicotropico.Rows.Add(dr.ItemArray);
                        }
                    }
                    dtPsicotropicos = dtUltimoPsicotropico.Copy();

                    if (dtPsicotropicos.Rows.Count > 0)
                    {
                        // Existing lines decide the receta's contents, so no new barcode can be
                        // typed.
                        txtCodigoBarra.ReadOnly = true;
                        dgDetalle.Rows.Clear();
                        bool lineaRechazada = false;
                        for (int i = 0; i < dtPsicotropicos.Rows.Count; i++)
                        {
                            // Array laid out like the grid columns; agregarValores reads the same
                            // positions.
                            object[] row = new object[16];
                            decimal enteros = 0;
                            decimal fraccion = 0;
                            row[0] = dtPsicotropicos.Rows[i]["codigo"];
                            row[1] = dtPsicotropicos.Rows[i]["codigo"];
                            row[2] = dtPsicotropicos.Rows[i]["descripcion"];
                            row[3] = dtPsicotropicos.Rows[i]["UNIDAD_POS"];
                            row[4] = dtPsicotropicos.Rows[i]["ENTEROS_RECETA"];
                            row[5] = dtPsicotropicos.Rows[i]["FRACCION_RECETA"];
                            // Fractions per whole for this article; 0 would make the divisions
                            // below throw into the catch.
                            int valorPos = int.Parse(dtPsicotropicos.Rows[i]["VALOR_POS"].ToString());
                            row[6] = dtPsicotropicos.Rows[i]["ENTEROS_FACTURA"];
                            row[7] = dtPsicotropicos.Rows[i]["FRACCION_FACTURA"];
                            bool existe = false;
                            // Prescribed and already invoiced amounts, both in fractions.
                            long total = (Convert.ToInt64(row[4]) * valorPos) + Convert.ToInt64(row[5]);
                            long totalFact = (Convert.ToInt64(row[6]) * valorPos) + Convert.ToInt64(row[7]);
                            long diferencia = 0;
                            for (int j = 0; j < dtArtDetalles.Rows.Count; j++)
                            {
                                if (dtArtDetalles.Rows[j]["codigo"].Equals(row[0].ToString()))
                                {
                                    // Worked example with VALOR_POS 10: prescribed 3 wholes (30),
                                    // invoiced 1 whole (10), psychotropic table 1 whole 5
                                    // fractions (15). totalSuma is 25 and diferencia 5, so
                                    // invoiced becomes 2 wholes 5 fractions and the balance below
                                    // becomes 0 wholes 5 fractions.
                                    long totalArtDet = (Convert.ToInt64(dtArtDetalles.Rows[j]["ENTERO"]) * valorPos) + Convert.ToInt64(dtArtDetalles.Rows[j]["FRACCION"]);
                                    long totalSuma = totalFact + totalArtDet;
                                    diferencia = total - totalSuma;
                                    // If the sum passes the prescription, totalSuma is capped at
                                    // the prescribed total; with 3 wholes in the table instead, 40
                                    // is capped to 30 and diferencia stays -10, which later
                                    // rejects the line.
                                    if (diferencia < 0)
                                        totalSuma = totalSuma + diferencia;
                                    long enterostemp = totalSuma / valorPos;
                                    long fraccionestemp = totalSuma - (enterostemp * valorPos);
                                    row[6] = enterostemp;
                                    row[7] = fraccionestemp;
                                    existe = true;
                                }
                            }
                            // Balance in fractions. Without an overshoot the invoiced total is
                            // recomputed from row[6] and row[7], which may just have been raised.
                            long totalSaldos = 0;
                            if (diferencia < 0)
                                totalSaldos = total - (totalFact - diferencia);
                            else
                            {
                                totalFact = (Convert.ToInt64(row[6]) * valorPos) + Convert.ToInt64(row[7]);
                                totalSaldos = total - totalFact;
                            }
                            // Split back into wholes and fractions: 25 with VALOR_POS 10 gives 2
                            // and 5.
                            long enterosSaldos = totalSaldos / valorPos;
                            long fraccionSaldos = totalSaldos - (enterosSaldos * valorPos);
                            long totalRes = total / valorPos;
                            long totalFraccion = totalSaldos - (totalRes * valorPos);

                            if (existe)
                            {
                                // On a home-delivery order no balance may be left, so a line that
                                // would keep one is skipped.
                                if (sd_espedido && (enterosSaldos != 0 || fraccionSaldos != 0))
                                {
                                    MessageBox.Show(this, "No puede existir saldos en los pedidos a domicilio!!! ", "INFORMACIÓN...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    continue;
                                }
                                else
                                {
                                    row[8] = enterosSaldos;
                                    row[9] = fraccionSaldos;
                                }
                            }
                            else
                            {
                                // No matching psychotropic entry: nothing is invoiced and the
                                // stored balance is shown as it is.
                                row[6] = "0";
                                row[7] = "0";
                                row[8] = dtPsicotropicos.Rows[i]["ENTEROS_SALDOS"];
                                row[9] = dtPsicotropicos.Rows[i]["FRACCION_SALDOS"];
                            }
                            row[10] = valorPos;
                            row[11] = "";
                            row[12] = "";
                            row[13] = "";
                            row[14] = "";
                            // Balance in fractions kept in the hidden saldototal column; outside
                            // INGRESO, dgDetalle_CellEndEdit uses it as the ceiling for invoiced
                            // amounts.
                            long totalSaldosyListo = (Convert.ToInt64(row[8]) * valorPos) + Convert.ToInt64(row[9]);
                            row[15] = totalSaldosyListo;
                            // The line boxes are filled with this line's values and cleared again
                            // by LimpiarDatosLinea once the row is stored.
                            txtCodigoBarra.Text = "SIN CODIGO";
                            txtEnteroReceta.Text = dtPsicotropicos.Rows[i]["ENTEROS_RECETA"].ToString();
                            txtUnidadReceta.Text = dtPsicotropicos.Rows[i]["FRACCION_RECETA"].ToString();
                            txtEnteroFact.Text = dtPsicotropicos.Rows[i]["ENTEROS_FACTURA"].ToString();
                            txtUnidadFact.Text = dtPsicotropicos.Rows[i]["FRACCION_FACTURA"].ToString();
                            txtNombreArt.Text = dtPsicotropicos.Rows[i]["descripcion"].ToString();
                            txtUMPOS.Text = dtPsicotropicos.Rows[i]["UNIDAD_POS"].ToString();
                            
                                // Only lines whose invoiced total stays within the prescription
                                // reach the grid and the detail table.
                                if (!(diferencia < 0))
                                {
                                    UnirFilasRepetidas(txtCodigoBarra.Text, ref row, ref this.dgDetalle, txtEnteroFact, txtUnidadFact);
                                    agregarValores(row);
                                    LimpiarDatosLinea(txtCodigoBarra, txtNombreArt, txtUMPOS, txtEnteroReceta, txtUnidadReceta, txtEnteroFact, txtUnidadFact);
                                }
                                else
                                {
                                    // One overshooting line rejects everything: shared tables are
                                    // emptied, the loop stops and the form closes after it.
                                    MessageBox.Show("\nLa cantidad Facturada no debe ser mayor a la cantidad de la Receta.....!!!!", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    txtEnteroFact.Text = "0";
                                    txtUnidadFact.Text = "0";
                                    this.txtenteroSaldo.Text = "0";
                                    this.txtUnidadSaldo.Text = "0";
                                    txtEnteroReceta.Text = "0";
                                    txtUnidadReceta.Text = "0";
                                    txtNombreArt.Text = "";
                                    txtCodigoBarra.Text = "";
                                    this.DtArtSobrante.Rows.Clear();
                                    this.DtDetRecetas.Rows.Clear();
                                    this.DtCabRecetas.Rows.Clear();
                                    lineaRechazada = true;
                                    break;
                                }
                            // Gives the leftover table this schema if it still has none.
                            if (dtArtSobrante.Columns.Count == 0)
                                dtArtSobrante = dtPsicotropicos.Clone();
                        }
                        if (lineaRechazada)
                            this.Close();
                    }
                    else
                    {
                        // No qualifying lines: in INGRESO the user may add articles by barcode; in
                        // any other mode there is nothing to change, so the tables are cleared and
                        // the form closes.
                        if (estado.Equals("INGRESO"))
                        {
                            txtCodigoBarra.ReadOnly = false;
                        }
                        else
                        {
                            txtCodigoBarra.ReadOnly = true;
                            MessageBox.Show(this, "El o los Artículos no tienen saldos pendientes para esta receta....", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.DtDetRecetas.Rows.Clear();
                            this.DtCabRecetas.Rows.Clear();
                            this.Close();
                        }
                    }
                    // Locks invoiced cells row by row, on top of the column lock Load applies in
                    // INGRESO.
                    readOnlyFilas(dtArtDetalles);
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns true only when every code in the psychotropic table has at least one detail
        /// line, and also when that table is empty; it stops at the first code without a line. The
        /// filter it sets stays on DtDetRecetas.DefaultView afterwards, replacing any earlier one.
        /// Errors show a message and return false.
        /// </summary>
        private bool existeArticulos()
        {
            try
            {
                bool existe = false;

                foreach (DataRow dr in dtArticulosPsicotropicos.Rows)
                {
                    DtDetRecetas.DefaultView.RowFilter = "codigo='" + dr["codigo"] + "'";
                    DataTable dt = DtDetRecetas.DefaultView.ToTable();
                    if (dt.Rows.Count == 0)
                        return existe;
                }
                return true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Makes the invoiced whole and fraction cells read-only on every current grid row.
        /// </summary>
        private void readOnlyFilas(DataTable dtArtDetalles)
        {
            try
            {
                for (int i = 0; i < dgDetalle.Rows.Count; i++)
                {
                    dgDetalle.Rows[i].Cells["ENTEROSFACT"].ReadOnly = true;
                    dgDetalle.Rows[i].Cells["UNIDADFACT"].ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Turns the line boxes into a grid row and a detail row once validarTxt passes. Prescribed
        /// and invoiced amounts are converted to fractions with the found article's VALOR_POS;
        /// invoiced may not exceed prescribed, and the difference becomes the balance. Example:
        /// VALOR_POS 20, prescribed 1 whole 5 (25), invoiced 1 whole 0 (20) gives a balance of 0
        /// wholes 5 fractions.
        /// </summary>
        private void BajarDatosGrid(KeyPressEventArgs e, ref DataGridView dgv, TextBox TXTCodigoBarra, TextBox TXTNombreArt, TextBox TXTUMPOS, TextBox TXTEnteroFact, TextBox TXTUnidadFact, TextBox TXTEnteroReceta, TextBox TXTUnidadReceta)
        {
            if (validarTxt(TXTEnteroFact, TXTUnidadFact))
            {
                object[] datosGrid = new object[16];
                decimal enteros = 0;
                decimal fraccion = 0;
                datosGrid[0] = codArt;
                datosGrid[1] = TXTCodigoBarra.Text;
                datosGrid[2] = TXTNombreArt.Text.Trim();
                datosGrid[3] = TXTUMPOS.Text;
                // Empty boxes count as zero.
                datosGrid[4] = TXTEnteroReceta.Text.Equals("") ? "0" : TXTEnteroReceta.Text;
                datosGrid[5] = TXTUnidadReceta.Text.Equals("") ? "0" : TXTUnidadReceta.Text;
                datosGrid[6] = TXTEnteroFact.Text.Equals("") ? "0" : TXTEnteroFact.Text;
                datosGrid[7] = TXTUnidadFact.Text.Equals("") ? "0" : TXTUnidadFact.Text;
                // Taken from the current search result, so a line can only be added after
                // validarExistencias has loaded an article.
                long valorPos = long.Parse(dtArticulosAsig.Rows[0]["valor_pos"].ToString());
                long total = (Convert.ToInt64(datosGrid[4]) * valorPos) + Convert.ToInt64(datosGrid[5]);
                long totalFact = (Convert.ToInt64(datosGrid[6]) * valorPos) + Convert.ToInt64(datosGrid[7]);
                if (!(totalFact > total))
                {
                    long diferencia = total - totalFact;
                    long enterostemp = diferencia / valorPos;
                    long fraccionestemp = diferencia - (enterostemp * valorPos);
                    if (sd_espedido && (enterostemp != 0 || fraccionestemp != 0))
                    {
                        MessageBox.Show(this, "No puede existir saldos en los pedidos a domicilio!!! ", "INFORMACIÓN...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        LimpiarDatosLinea(TXTCodigoBarra, TXTNombreArt, TXTUMPOS, TXTEnteroFact, TXTUnidadFact, TXTEnteroReceta, TXTUnidadReceta);
                    }
                    else
                    {
                        datosGrid[8] = enterostemp;
                        datosGrid[9] = fraccionestemp;
                        datosGrid[10] = valorPos;
                        datosGrid[11] = dtArticulosAsig.Rows[0]["clase"].ToString();
                        datosGrid[12] = dtArticulosAsig.Rows[0]["linea"].ToString();
                        datosGrid[13] = dtArticulosAsig.Rows[0]["idmarca"].ToString();
                        datosGrid[14] = dtArticulosAsig.Rows[0]["es_psicotropico"];
                        long totalSaldos = (Convert.ToInt64(datosGrid[8]) * valorPos) + Convert.ToInt64(datosGrid[9]);
                        // On this path saldototal holds the prescribed total, not the balance.
                        datosGrid[15] = total;
                        // Adds the grid row only if the code is not there yet; the detail row is
                        // added or updated either way.
                        UnirFilasRepetidas(codArt, ref datosGrid, ref dgv, TXTEnteroFact, TXTUnidadFact);
                        agregarValores(datosGrid);
                        LimpiarDatosLinea(TXTCodigoBarra, TXTNombreArt, TXTUMPOS, TXTEnteroFact, TXTUnidadFact, TXTEnteroReceta, TXTUnidadReceta);
                    }
                }
                else
                {
                    // Rejected: invoiced and balance boxes go back to 0 and nothing is stored.
                    MessageBox.Show(this, "La cantidad Facturada no debe ser mayor a la cantidad de la Receta.....!!!!", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtEnteroFact.Text = "0";
                    txtUnidadFact.Text = "0";
                    this.txtenteroSaldo.Text = "0";
                    this.txtUnidadSaldo.Text = "0";
                }
            }
        }
        /// <summary>
        /// Blocks a line when both prescribed boxes hold exactly "0" or any of the four quantity
        /// boxes is empty. The prescribed boxes checked are always the form's own, whatever boxes
        /// are passed in. For example "0" and "5" pass, "0" and "0" fail.
        /// </summary>
        private bool validarTxt(TextBox TXTEnteroFact, TextBox TXTUnidadFact)
        {
            if (this.txtEnteroReceta.Text == "0" && this.txtUnidadReceta.Text == "0")
                return false;
            else
            {
                if (TXTEnteroFact.Text == "" || TXTUnidadFact.Text == "")
                    return false;
                else if (this.txtEnteroReceta.Text == "" || this.txtUnidadReceta.Text == "")
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Adds datos as a new grid row unless some row's first cell (codarticulo) already equals
        /// codArt, in which case the grid is left unchanged. After an add, fraction cells are
        /// locked again for every row.
        /// </summary>
        private void UnirFilasRepetidas(string codArt, ref object[] datos, ref DataGridView dgv, TextBox TXTEnteroFact, TextBox TXTUnidadFact)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
                if ((dgv.Rows[i].Cells[0].Value.ToString().Equals(codArt)))
                {
                    return;
                }
            dgv.Rows.Add(datos);
            desactivarPos(dgv);
        }
        /// <summary>
        /// Locks the prescribed-fraction cell (column 5) of rows whose VALOR_POS (column 10) is 1,
        /// since such an article has no fractions.
        /// </summary>
        private void desactivarPos(DataGridView dgv)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (Convert.ToInt32(dgv.Rows[i].Cells[10].Value) == 1)
                    dgv.Rows[i].Cells[5].ReadOnly = true;
            }
        }
        /// <summary>
        /// Clears the line entry boxes and both balance boxes and returns focus to the barcode box
        /// for the next article.
        /// </summary>
        private void LimpiarDatosLinea(TextBox TXTCodigoBarra, TextBox TXTNombreArt, TextBox TXTUMPOS, TextBox TXTEnteroFact, TextBox TXTUnidadFact, TextBox TXTEnteroReceta, TextBox TXTUnidadReceta)
        {
            TXTCodigoBarra.Clear();
            TXTCodigoBarra.Focus();
            TXTNombreArt.Clear();
            TXTUMPOS.Clear();
            TXTEnteroFact.Clear();
            TXTUnidadFact.Clear();
            TXTEnteroReceta.Clear();
            TXTUnidadReceta.Clear();
            this.txtenteroSaldo.Clear();
            this.txtUnidadSaldo.Clear();
        }
        /// <summary>
        /// For the first grid row whose code equals codArt, returns column 4 times the integer in
        /// column 9 plus column 5; in the grid's column order these are cantidad, UNIDADSALDOS and
        /// fraccion. Returns 0 when no row matches and -1 after showing an error.
        /// </summary>
        private decimal sumarCant(string codArt, DataGridView dgv)
        {
            try
            {
                decimal enteros = 0;
                decimal fraccion = 0;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells[0].Value.ToString().Equals(codArt))
                    {
                        enteros = Convert.ToDecimal(dgv.Rows[i].Cells[4].Value);
                        fraccion = Convert.ToDecimal(dgv.Rows[i].Cells[5].Value);
                        enteros = enteros * (int.Parse(dgv.Rows[i].Cells[9].Value.ToString().Trim()));
                        fraccion = fraccion + enteros;
                        return fraccion;
                    }
                }
                return fraccion;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }
        /// <summary>
        /// Enter handler shared by the four quantity boxes. If the loaded article is in the
        /// psychotropic table and both invoiced boxes are "0", that table's entero and fraccion
        /// values prefill them before BajarDatosGrid runs. A code listed several times runs
        /// BajarDatosGrid once per entry; an unlisted code runs it once. After a successful add the
        /// boxes are empty, so further Enters fail validarTxt.
        /// </summary>
        private void txtEnteroReceta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                bool existe = false;
                for (int i = 0; i < dtArticulosPsicotropicos.Rows.Count; i++)
                {
                    if (codArt.Equals(dtArticulosPsicotropicos.Rows[i]["codigo"].ToString()))
                    {
                        if (this.txtEnteroFact.Text.Equals("0") && this.txtUnidadFact.Text.Equals("0"))
                        {
                            txtEnteroFact.Text = dtArticulosPsicotropicos.Rows[i]["entero"].ToString();
                            txtUnidadFact.Text = dtArticulosPsicotropicos.Rows[i]["fraccion"].ToString();
                        }
                        BajarDatosGrid(e, ref this.dgDetalle, txtCodigoBarra, txtNombreArt, txtUMPOS, txtEnteroFact, txtUnidadFact, txtEnteroReceta, txtUnidadReceta);
                        existe = true;
                    }
                }
                if (!existe)
                    BajarDatosGrid(e, ref this.dgDetalle, txtCodigoBarra, txtNombreArt, txtUMPOS, txtEnteroFact, txtUnidadFact, txtEnteroReceta, txtUnidadReceta);
            }
        }

        /// <summary>
        /// Replays each pending order line as if typed: its code goes in the barcode box and a
        /// simulated Enter runs the search; unless the article was already on the receta, the
        /// prescribed amounts are typed and Enter adds the line. Codes that EsNumero rejects open
        /// the search dialog even here. A failing line resets the flags and boxes and the loop
        /// continues with the next one. Focus ends on the save button.
        /// </summary>
        private void cargarrecetped()
        {
            for (int i = 0; i < dtpedidorec.Rows.Count; i++)
            {
                try
                {
                    cargaauto = true;
                    txtCodigoBarra.Text = dtpedidorec.Rows[i]["codigo"].ToString();
                    txtCodigoBarra_KeyPress(txtCodigoBarra, new KeyPressEventArgs((char)Keys.Enter));
                    // yacargado is set by the barcode handler when the article was a duplicate;
                    // the line is then skipped and the flag reset for the next one.
                    if (!yacargado)
                    {
                        this.txtEnteroReceta.Text = dtpedidorec.Rows[i]["enteros_receta"].ToString();
                        this.txtUnidadReceta.Text = dtpedidorec.Rows[i]["fraccion_receta"].ToString();
                        txtEnteroReceta_KeyPress(txtEnteroReceta, new KeyPressEventArgs((char)Keys.Enter));
                    }
                    else
                    {
                        txtCodigoBarra.Text = "";
                        this.txtEnteroReceta.Text = "";
                        this.txtUnidadReceta.Text = "";
                        this.yacargado = false;
                    }
                        cargaauto = false;
                }
                catch 
                { 
                    cargaauto = false;
                    this.yacargado = false;
                    txtCodigoBarra.Text = "";
                    this.txtEnteroReceta.Text = "";
                    this.txtUnidadReceta.Text = "";
                }
            }
            btnAceptar.Select();
            btnAceptar.Focus();
        }
        /// <summary>
        /// Right arrow moves to the prescribed-fraction box; an empty box becomes "0" first so
        /// validarTxt does not reject it.
        /// </summary>
        private void txtEnteroReceta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                if (txtEnteroReceta.Text == "") txtEnteroReceta.Text = "0";
                this.txtUnidadReceta.Focus();
                this.txtUnidadReceta.SelectAll();
            }
        }
        /// <summary>
        /// Right goes to invoiced wholes and Left back to prescribed wholes, turning an empty box
        /// into "0" first.
        /// </summary>
        private void txtUnidadReceta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                if (txtUnidadReceta.Text == "") txtUnidadReceta.Text = "0";
                this.txtEnteroFact.Focus();
                this.txtEnteroFact.SelectAll();
            }
            if (e.KeyCode == Keys.Left)
            {
                if (this.txtUnidadReceta.Text == "") this.txtUnidadReceta.Text = "0";
                this.txtEnteroReceta.Focus();
                this.txtEnteroReceta.SelectAll();
            }
        }
        /// <summary>
        /// Left goes back to invoiced wholes, turning an empty box into "0" first.
        /// </summary>
        private void txtUnidadFact_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (this.txtUnidadFact.Text == "") this.txtUnidadFact.Text = "0";
                this.txtEnteroFact.Focus();
                this.txtEnteroFact.SelectAll();
            }
        }
        /// <summary>
        /// Right goes to the invoiced fraction and Left to the prescribed fraction, turning an
        /// empty box into "0" first.
        /// </summary>
        private void txtEnteroFact_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                if (txtEnteroFact.Text == "") txtEnteroFact.Text = "0";
                this.txtUnidadFact.Focus();
                this.txtUnidadFact.SelectAll();
            }
            if (e.KeyCode == Keys.Left)
            {
                if (this.txtEnteroFact.Text == "") this.txtEnteroFact.Text = "0";
                this.txtUnidadReceta.Focus();
                this.txtUnidadReceta.SelectAll();
            }
        }
        /// <summary>
        /// With KeyPreview on, the form sees keys before the focused control. Escape clears a
        /// pending line and closes, F5 runs FunGuardar and F12 closes. Closing this way leaves
        /// cierre false, so FormClosed empties the shared tables.
        /// </summary>
        private void frmSaldosRecetas_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    if (this.txtCodigoBarra.Text != "")
                        LimpiarDatosLinea(txtCodigoBarra, txtNombreArt, txtUMPOS, txtEnteroFact, txtUnidadFact, txtEnteroReceta, txtUnidadReceta);
                    Close();
                }
                if (e.KeyCode == Keys.F5)
                {
                    // A successful save closes the form itself with cierre set.
                    FunGuardar();
                }
                if (e.KeyCode == Keys.F12 || e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private string msgRecetas = "";
        /// <summary>
        /// Save checks in order: the grid must have rows; no leftover row may still have an empty
        /// SERIE_RECETA; buscarArtFacturados must pass and set tipo; validarValoresReceta(tipo)
        /// must pass; then the user confirms. The outcome is left in MsgRecetas and
        /// sd_ingresa_todos_los_psico, cierre is set and the form closes. An empty grid does
        /// nothing, and a failed zero-value check only shows a message and keeps the form open.
        /// </summary>
        private void FunGuardar()
        {
            try
            {
                if (dgDetalle.Rows.Count > 0)
                {
                    // Rows with an empty serial are open balances not yet tied to a receta.
                    this.dtArtSobrante.DefaultView.RowFilter = "SERIE_RECETA=''";
                    DataTable dtArtSobrantes = this.dtArtSobrante.DefaultView.ToTable();
                    if (dtArtSobrantes.Rows.Count == 0)
                    {
                        if (buscarArtFacturados())
                        {

                            if (this.validarValoresReceta(tipo))
                            {//Verificar que la receta valga!!!!!

                                DialogResult Result = MessageBox.Show(this, "Está seguro que los artículos ingresados son los correctos...!!!!", "PREGUNTA????", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                String Res = "CANCELAR";
                                if (Result.ToString().Equals(System.Windows.Forms.DialogResult.Yes.ToString()))
                                    Res = "ACEPTAR";
                                if (Res.Equals("ACEPTAR"))
                                {
                                    // Coverage check: missing psychotropic lines offer entering
                                    // another receta, where Yes gives ACEPTAR; full coverage gives
                                    // CANCELAR and marks every psychotropic article as entered.
                                    if (!existeArticulos())
                                    {
                                        DialogResult dialogResult = MessageBox.Show("Existen Artículos que no se han ingresado Recetas, Ingrese Otra Receta o Elimine esos Artículos..!!", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (dialogResult == DialogResult.Yes)
                                            msgRecetas = "ACEPTAR";
                                        else
                                            msgRecetas = "CANCELAR";
                                    }
                                    else
                                    {
                                        MsgRecetas = "CANCELAR"; sd_ingresa_todos_los_psico = true;
                                    }
                                    this.cierre = true;
                                    this.Close();
                                }
                            }
                            else { MessageBox.Show(this, "Los Valores de Receta no deben ser Cero..!!!!", "INFORMACIÓN...!!", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                        }
                        else
                        {
                            // Reached only in INGRESO, when some psychotropic article has no
                            // detail line.
                            MessageBox.Show(this, "Existen Artículos Psicotrópicos facturados que no se han Ingresado..!!!!", "INFORMACIÓN...!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            DialogResult dialogResult = MessageBox.Show("Debe Ingresar Otra Receta o Elimine el Artículo Facturado!!!!", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dialogResult == DialogResult.Yes)
                                msgRecetas = "ACEPTAR";
                            else
                                msgRecetas = "CANCELAR";
                            // Nothing changes the detail table between the two checks, so on
                            // CANCELAR the coverage check fails again and a second question
                            // decides the final value.
                            if (MsgRecetas.Equals("CANCELAR"))
                                if (!existeArticulos())
                                {
                                    sd_ingresa_todos_los_psico = false;
                                    dialogResult = MessageBox.Show("Existen Artículos que no se han ingresado Recetas..!!", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (dialogResult == DialogResult.Yes)
                                        msgRecetas = "ACEPTAR";
                                    else
                                        msgRecetas = "CANCELAR";
                                }
                            this.cierre = true;
                            this.Close();
                        }
                    }
                    else
                    {
                        // Open leftovers still close the form with cierre set, so the tables are
                        // kept and MsgRecetas asks for another receta.
                        MessageBox.Show(this, "Existen saldos en los artículos, Ingrese una Receta o Modifique las cantidades..!!!!", "INFORMACIÓN...!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        msgRecetas = "ACEPTAR";
                        this.cierre = true;
                        this.Close();
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Down arrow moves into the grid at the cantidad cell of the current row when the grid has
        /// rows.
        /// </summary>
        private void txtCodigoBarra_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (dgDetalle.Rows.Count > 0)
                {
                    int columnaCantidad = dgDetalle.Columns["cantidad"].Index;
                    dgDetalle.CurrentCell = dgDetalle.CurrentRow.Cells[columnaCantidad];
                    dgDetalle.Focus();
                }
            }
        }
        /// <summary>
        /// Direction memory for highlighting: true after landing on UNIDADFACT, so the middle
        /// columns reset the cell to their right rather than to their left.
        /// </summary>
        private bool regreso = false;
        /// <summary>
        /// Highlights the current cell in PaleGreen when it lies in the block from cantidad to
        /// UNIDADFACT and resets one neighbouring cell to white, chosen by position and regreso.
        /// Example: at cantidad the cell to its right is reset; arriving at UNIDADFACT resets
        /// ENTEROSFACT and sets regreso, so moving back to ENTEROSFACT resets UNIDADFACT.
        /// </summary>
        private void dgDetalle_CurrentCellChanged(object sender, EventArgs e)
        {
            int columnaCantidad = dgDetalle.Columns["cantidad"].Index;
            int unidadFact = dgDetalle.Columns["UNIDADFACT"].Index;
            if (dgDetalle.CurrentCell != null)
                if ((dgDetalle.CurrentCell.ColumnIndex > (columnaCantidad - 1)) && dgDetalle.CurrentCell.ColumnIndex < (unidadFact + 1))
                {
                    if (dgDetalle.CurrentCell.ColumnIndex == columnaCantidad)
                    {
                        dgDetalle.Rows[dgDetalle.CurrentCell.RowIndex].Cells[dgDetalle.CurrentCell.ColumnIndex + 1].Style.SelectionBackColor = Color.White;
                        regreso = false;
                    }
                    else
                    {
                        if (dgDetalle.CurrentCell.ColumnIndex == unidadFact)
                        {
                            dgDetalle.Rows[dgDetalle.CurrentCell.RowIndex].Cells[unidadFact - 1].Style.SelectionBackColor = Color.White;
                            regreso = true;
                        }
                        else
                        {
                            if (!regreso)
                                dgDetalle.Rows[dgDetalle.CurrentCell.RowIndex].Cells[dgDetalle.CurrentCell.ColumnIndex - 1].Style.SelectionBackColor = Color.White;
                            else
                                dgDetalle.Rows[dgDetalle.CurrentCell.RowIndex].Cells[dgDetalle.CurrentCell.ColumnIndex + 1].Style.SelectionBackColor = Color.White;
                        }
                    }
                    dgDetalle.Rows[dgDetalle.CurrentCell.RowIndex].Cells[dgDetalle.CurrentCell.ColumnIndex].Style.SelectionBackColor = Color.PaleGreen;
                }
        }
        /// <summary>
        /// Attaches digit filtering and normalising handlers to the grid's text editing control,
        /// checking only that the control's Name is empty.
        /// </summary>
        void dgDetalle_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                if ((e.Control as TextBox).Name.Equals(""))
                {
                    (e.Control as TextBox).KeyPress += new KeyPressEventHandler(txtValidar_CeldaPress);
                    (e.Control as TextBox).KeyUp += new KeyEventHandler(txtValidar_KeyUp);
                }
            }
        }
        /// <summary>
        /// Keeps the edited cell a plain integer: empty text becomes "1" and leading zeros are
        /// dropped, so "007" becomes "7". Text too large for Int64 throws.
        /// </summary>
        void txtValidar_KeyUp(object sender, KeyEventArgs e)
        {
            if (((TextBox)sender).Text.Equals(""))
                ((TextBox)sender).Text = "1";
            ((TextBox)sender).Text = Convert.ToInt64(((TextBox)sender).Text).ToString();
        }
        /// <summary>
        /// Allows only digits and Backspace (8) while editing a cell. A lone "0" is replaced by the
        /// next non-zero digit, so typing 5 over "0" gives "5", and a second 0 is refused.
        /// </summary>
        void txtValidar_CeldaPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar))
            {
                if (((TextBox)sender).Text.Equals("0") && e.KeyChar == '0')
                    e.Handled = true;
                else
                {
                    if (((TextBox)sender).Text.Equals("0"))
                        ((TextBox)sender).Text = "";
                    e.Handled = false;
                }
            }
            else
            {
                if (e.KeyChar == 8)
                    e.Handled = false;
                else
                    e.Handled = true;
            }
        }
        /// <summary>
        /// Keeps keyboard navigation inside the columns from cantidad to UNIDADFACT by moving the
        /// current cell back to the nearest edge when it lies outside.
        /// </summary>
        private void dgDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            int pos = 0;
            if (dgDetalle.CurrentCell != null)
            {
                pos = dgDetalle.CurrentCell.ColumnIndex;
                int columnaCantidad = dgDetalle.Columns["cantidad"].Index;
                int unidadFact = dgDetalle.Columns["UNIDADFACT"].Index;
                if (pos > unidadFact)
                {
                    pos = unidadFact;
                    dgDetalle.CurrentCell = dgDetalle.CurrentRow.Cells[pos];
                    dgDetalle.CurrentCell.Value = dgDetalle.CurrentCell.Value;
                }
                if (pos < columnaCantidad)
                {
                    pos = columnaCantidad;
                    dgDetalle.CurrentCell = dgDetalle.CurrentRow.Cells[pos];
                    dgDetalle.CurrentCell.Value = dgDetalle.CurrentCell.Value;
                }
            }
        }
        /// <summary>
        /// After any cell edit, recomputes the row's balance as the reference total minus the
        /// invoiced total. The reference is the prescribed total in INGRESO and the hidden
        /// saldototal otherwise. Example: VALOR_POS 10, reference 25, invoiced 1 whole 3 (13) gives
        /// 12, stored as 1 whole 2 fractions and copied to the detail table through
        /// ModificarValores.
        /// </summary>
        private void dgDetalle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A VALOR_POS of 0 or a cell that will not convert ends in the catch with an error
                // message.
                long valorPos = Convert.ToInt64(dgDetalle.Rows[e.RowIndex].Cells["VALOR_POS"].Value);
                long totalOrig = 0;
                if (Estado.Equals("INGRESO"))
                    totalOrig = Convert.ToInt64(dgDetalle.Rows[e.RowIndex].Cells["FRACCION"].Value) +
                        Convert.ToInt64(dgDetalle.Rows[e.RowIndex].Cells["CANTIDAD"].Value) * valorPos;
                else
                    totalOrig = Convert.ToInt64(dgDetalle.Rows[e.RowIndex].Cells["SALDOTOTAL"].Value);
                long totalNue = Convert.ToInt64(dgDetalle.Rows[e.RowIndex].Cells["UNIDADFACT"].Value) +
                    Convert.ToInt64(dgDetalle.Rows[e.RowIndex].Cells["ENTEROSFACT"].Value) * valorPos;
                // A reference of zero or less is refused and the prescribed cells are reset to 1
                // and 0; the detail table is not updated in that case.
                if (totalOrig > 0)
                {
                    if (!(totalNue > totalOrig))
                    {
                        long resta = totalOrig - totalNue;
                        long enteros = resta / valorPos;
                        long fracciones = resta - (enteros * valorPos);
                        if (sd_espedido && (enteros != 0 || fracciones != 0))
                        {
                            MessageBox.Show(this, "No puede existir saldos en los pedidos a domicilio!!! ", "INFORMACIÓN...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            dgDetalle.Rows[e.RowIndex].Cells["ENTEROSSALDOS"].Value = enteros;
                            dgDetalle.Rows[e.RowIndex].Cells["UNIDADSALDOS"].Value = fracciones;
                            ModificarValores(dgDetalle.Rows[e.RowIndex].Cells["codarticulo"].Value.ToString(), txtNumReceta.Text.Trim(), e.RowIndex);
                        }
                    }
                    else
                    {
                        // Overshoot: invoiced cells go back to 0 and the whole reference becomes
                        // the balance.
                        MessageBox.Show(this, "La cantidad Facturada no debe ser mayor a la cantidad de la Receta.....!!!!", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dgDetalle.Rows[e.RowIndex].Cells["ENTEROSFACT"].Value = "0";
                        dgDetalle.Rows[e.RowIndex].Cells["UNIDADFACT"].Value = "0";
                        long resta = totalOrig;
                        long enteros = resta / valorPos;
                        long fracciones = resta - (enteros * valorPos);
                        dgDetalle.Rows[e.RowIndex].Cells["ENTEROSSALDOS"].Value = enteros;
                        dgDetalle.Rows[e.RowIndex].Cells["UNIDADSALDOS"].Value = fracciones;
                        ModificarValores(dgDetalle.Rows[e.RowIndex].Cells["codarticulo"].Value.ToString(), txtNumReceta.Text.Trim(), e.RowIndex);
                    }
                }
                else
                {
                    MessageBox.Show(this, "La cantidad de la Receta debe ser Mayor a Cero.....!!!!", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dgDetalle.Rows[e.RowIndex].Cells["CANTIDAD"].Value = "1";
                    dgDetalle.Rows[e.RowIndex].Cells["FRACCION"].Value = "0";
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Before the grid removes a row, drops its article from the search result and its line
        /// from the detail table, keyed by code and the receta serial in txtNumReceta. The deletion
        /// itself is not cancelled, even when this throws.
        /// </summary>
        private void dgDetalle_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                string CodArt = dgDetalle.Rows[e.Row.Index].Cells["codarticulo"].Value.ToString().Trim();
                string SerieReceta = txtNumReceta.Text.Trim();
                //EliminarFilas
                this.dtArticulosAsig.PrimaryKey = new DataColumn[] { dtArticulosAsig.Columns["codigo"] };
                this.dtDetRecetas.PrimaryKey = new DataColumn[] { dtDetRecetas.Columns["codigo"], dtDetRecetas.Columns["SERIE_RECETA"]  };
                if (this.dtArticulosAsig.Rows.Find(new object[] { CodArt }) != null)
                    this.dtArticulosAsig.Rows.Remove(this.dtArticulosAsig.Rows.Find(new object[] { CodArt }));
                if (this.dtDetRecetas.Rows.Find(new object[] { CodArt, SerieReceta }) != null)
                    this.dtDetRecetas.Rows.Remove(this.dtDetRecetas.Rows.Find(new object[] { CodArt, SerieReceta }));
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, "Error: " + Ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Any close without a save empties the leftover, header and detail tables; because the
        /// properties hand out these same table objects, a caller holding them sees them empty.
        /// </summary>
        private void frmSaldosRecetas_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!cierre)
            {
                this.DtArtSobrante.Rows.Clear();
                this.DtCabRecetas.Rows.Clear();
                this.DtDetRecetas.Rows.Clear();
            }
        }
        /// <summary>
        /// Up and Down arrows move focus among the read-only header boxes and select the target's
        /// text: code and names form one column, INH, date and specialty the other.
        /// </summary>
        private void txtCod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                this.txtNombres.Select(0, this.txtNombres.Text.Length);
                this.txtNombres.Focus();
            }
        }
        private void txtNombres_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                this.txtCod.Select(0, this.txtCod.Text.Length);
                this.txtCod.Focus();
            }
        }
        private void txtInh_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                this.txtFechaReceta.Select(0, this.txtFechaReceta.Text.Length);
                this.txtFechaReceta.Focus();
            }
        }
        private void txtFechaReceta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                this.txtEspecialidad.Select(0, this.txtEspecialidad.Text.Length);
                this.txtEspecialidad.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.txtInh.Select(0, this.txtInh.Text.Length);
                this.txtInh.Focus();
            }
        }
        private void txtEspecialidad_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                this.txtFechaReceta.Select(0, this.txtFechaReceta.Text.Length);
                this.txtFechaReceta.Focus();
            }
        }
        /// <summary>
        /// Set by the barcode handler during a replay when the article is already on the receta;
        /// cargarrecetped reads it and resets it.
        /// </summary>
        private bool yacargado = false;
        #endregion

    }
}
