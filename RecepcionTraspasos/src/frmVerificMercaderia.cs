/*
 * Lets a user scan codes for the cajas, pacas and fundas of pending transfer guides and records
 * which codes have been received. On Load, CargarGuiasPendientes asks the ws_bodega web service
 * for transfer headers, builds for each guide a comma-terminated list of expected codes with
 * GenerarCodigo, overlays any progress saved in VIRT_TRASPASOVERIFMERCADERIA, and binds the result
 * to dgArticulos. Each Enter in txtCodigo passes the typed code to VerificarMercaderia, which
 * moves it from that guide's pendiente cell to its procesado cell. Aceptar copies every grid row
 * into a table shaped like VIRT_TRASPASOVERIFMERCADERIA, marks guides that already have saved rows
 * as modified, sends it through GrabarBarrasDescuento and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using garreVio.PVME.CapaDatos;

namespace RecepcionTraspasos
{
    public partial class frmVerificMercaderia : Form
    {
        /// <summary>
        /// Expected counts per type for the guide being processed. CargarGuiasPendientes overwrites
        /// them for each transfer row before calling GenerarCodigo, so after Load they hold the
        /// last guide's counts.
        /// </summary>
        private int nroCajas;
        private int nroPacas;
        private int nroFundas;
        /// <summary>
        /// Reset to zero on Load.
        /// </summary>
        private int contCajas;
        private int contPacas;
        private int contFundas;
        /// <summary>
        /// Proxy used both to read VIRT_TRASPASOVERIFMERCADERIA with EjecutarConsulta and to save
        /// with GrabarBarrasDescuento, built from the UbicacionLogicaNegocios setting and the
        /// shared connection.
        /// </summary>
        private LogicaNegociosPV.Proxy.FacturacionPV facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(RecepcionTraspasos.Properties.Settings.Default.UbicacionLogicaNegocios, ConexionComponente.Conexion);
        /// <summary>
        /// tipoMov followed by trFol forms the prefix of every generated code and of each guide's
        /// numTraspaso; both are set per guide in CargarGuiasPendientes.
        /// </summary>
        private string tipoMov = "";
        private string trFol = "";
        private string cadVerifCajas = "";
        private string cadVerifPacas = "";
        private string cadVerifFundas = "";
        private string cadCajasVerificada = "";
        private string cadPacasVerificada = "";
        private string cadFundasVerificada = "";
        public string estadoVerificacion = "";
        private string usuario = "";
        /// <summary>
        /// btnAceptar replaces this instance with a schema-only table read from the database before
        /// filling it, so earlier content is discarded.
        /// </summary>
        public DataTable dtMercaderia = new DataTable("Mercaderia");
        public DataTable Articulos = new DataTable("Articulos");


        /// <summary>
        /// USUARIO is the value written into each saved row's usuario column, while the user passed
        /// to the constructor only reaches the private usuario field. IDBODEGA selects which
        /// warehouse's guides CargarGuiasPendientes requests.
        /// </summary>
        public string USUARIO = "usuario_demo";
        public string OFICINA = "118";
        public string IDBODEGA = "168";

        public frmVerificMercaderia()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores counts, code prefix and user, but Load then runs CargarGuiasPendientes, which
        /// replaces the counts and prefix with values from each web service row whenever any rows
        /// come back.
        /// </summary>
        public frmVerificMercaderia(int numCajas, int numPacas, int numFundas, string tipoMovimiento, string trfol,string usuario)
        {
            InitializeComponent();
            nroCajas = numCajas;
            nroFundas = numFundas;
            nroPacas = numPacas;
            tipoMov = tipoMovimiento;
            trFol = trfol;
            this.usuario = usuario;
            
        }

        private void frmVerificMercaderia_Load(object sender, EventArgs e)
        {
             contCajas = 0;
             contPacas = 0;
             contFundas = 0;
            CargarGuiasPendientes();

            
          
            // Focus goes to the code box so scanned input lands there immediately.
            txtCodigo.Focus();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            
         

                // A top 0 query returns no rows but the database's column set, so every column
                // name assigned below must exist there; an unknown name throws, and this part is
                // outside the try block.
                dtMercaderia = facturaPV.EjecutarConsulta("select top 0 * from VIRT_TRASPASOVERIFMERCADERIA");


                foreach (DataGridViewRow fila in dgArticulos.Rows)
                {


                    DataRow dr = dtMercaderia.NewRow();
                    dr["numTraspaso"] = fila.Cells["numTraspaso"].Value;
                    dr["tipoMovimiento"] = fila.Cells["tipoMovimiento"].Value;
                    dr["procesado"] = fila.Cells["procesado"].Value;
                    dr["pendiente"] = fila.Cells["pendiente"].Value;
                    // Every row gets estado "A" and the current time.
                    dr["estado"] = "A";
                    dr["usuario"] = USUARIO;
                    dr["fecha"] = DateTime.Now;
                    dtMercaderia.Rows.Add(dr);
                }

                try {
                    // Setting the key throws if two grid rows share a numTraspaso. That exception,
                    // and any other in this block, is caught and reported to the user, and the form
                    // still closes.
                    dtMercaderia.PrimaryKey = new DataColumn[] { dtMercaderia.Columns["numTraspaso"] };
                    dtMercaderia.TableName = "VIRT_TRASPASOVERIFMERCADERIA";

                   
                    // Only saved guides with a non-empty pendiente are returned, so a guide whose
                    // saved pendiente was empty is not found below and its row stays Added.
                    DataTable dtini = facturaPV.EjecutarConsulta("select * from VIRT_TRASPASOVERIFMERCADERIA where pendiente!=''");
                    dtini.PrimaryKey = new DataColumn[] { dtini.Columns["numTraspaso"] };

                    if (dtini.Rows.Count > 0)
                    {
                        foreach (DataRow fila in dtMercaderia.Rows)
                        {

                            DataRow dtRow = dtini.Rows.Find(fila["numTraspaso"].ToString());

                            if (dtRow != null)
                            {
                                // AcceptChanges turns the Added row into Unchanged, then
                                // SetModified marks it Modified; SetModified throws on an Added
                                // row, so this order is required. Rows not found in dtini keep the
                                // Added state.
                                fila.AcceptChanges();
                                fila.SetModified();
                            }



                        }
                    }

                    // Any reply other than the exact string "OK" is reported as a failure.
                    string respuesta = facturaPV.GrabarBarrasDescuento(dtMercaderia);

                    if (respuesta.Equals("OK"))
                        MessageBox.Show("La mercaderia fue registrada correctamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("Ocurrió un error al guardar intente nuevamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception)
                {
                    MessageBox.Show("Ocurrió un error al guardar intente nuevamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            

           
            // The form closes after success, failure or a caught exception alike.
            this.Close();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            // Closes without saving; codes scanned since the last Aceptar exist only in the grid
            // and are lost with the form.
            this.Close();
           
        }

        private void dgArticulos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// If the schema query yields a table with no columns, local text columns are defined
        /// instead. Articulos gets its columns only while it has none, so repeated calls do not add
        /// duplicates.
        /// </summary>
        private void CrearTablas()
        {
            dtMercaderia = facturaPV.EjecutarConsulta("select top 0 * from VIRT_TRASPASOVERIFMERCADERIA");

            if (dtMercaderia.Columns.Count == 0)
            {
                dtMercaderia.Columns.Add("idMercaderiaVerificada");
                dtMercaderia.Columns.Add("fecha");
                dtMercaderia.Columns.Add("usuario");
                dtMercaderia.Columns.Add("estado");
                dtMercaderia.Columns.Add("tipoMercaderia");
                dtMercaderia.Columns.Add("item");
            }

            if (Articulos.Columns.Count == 0)
            {
                Articulos.Columns.Add("cantidad_trans");
                Articulos.Columns.Add("tipo");
                Articulos.Columns.Add("tipoMercaderia");
                Articulos.Columns.Add("codigo_barra_detalle");
            }

        }

        /// <summary>
        /// Appends one row per unit, numbered from the count down to 1 within each type, without
        /// clearing existing rows; e.g. nroCajas 3 and nroFundas 1 give CAJA 3, CAJA 2, CAJA 1,
        /// then FUNDA 1.
        /// </summary>
        private DataTable CargarGrid()
        {
            for (int i = 0; i < nroCajas; i++)
            {
                DataRow dtr = Articulos.NewRow();
                dtr["cantidad_trans"] = nroCajas - i;
                dtr["tipo"] = "CAJA " + (nroCajas - i).ToString();
                dtr["tipoMercaderia"] = "C";
                Articulos.Rows.Add(dtr);
                
            }

            for (int i = 0; i < nroPacas; i++)
            {
                DataRow dtr = Articulos.NewRow();
                dtr["cantidad_trans"] = nroPacas - i;
                dtr["tipo"] = "PACA " + (nroPacas - i).ToString();
                dtr["tipoMercaderia"] = "P";
                Articulos.Rows.Add(dtr);

            }

            for (int i = 0; i < nroFundas; i++)
            {
                DataRow dtr = Articulos.NewRow();
                dtr["cantidad_trans"] = nroFundas - i;
                dtr["tipo"] = "FUNDA " + (nroFundas - i).ToString();
                dtr["tipoMercaderia"] = "F";
                Articulos.Rows.Add(dtr);

            }


            return Articulos; 
        }

        /// <summary>
        /// Builds the expected code list for one type letter: C uses nroCajas, P nroPacas, F
        /// nroFundas, and any other letter or a zero count yields an empty string. Each code is
        /// tipoMov + trFol + letter + 1-based index followed by a comma; e.g. tipoMov "T", trFol
        /// "55", nroCajas 2 gives "T55C1,T55C2,".
        /// </summary>
        private string GenerarCodigo(string tipoP) {
            int lim = 0;
            string cadena = "";

            if (tipoP.Equals("C"))
                lim = nroCajas;
            else
                if (tipoP.Equals("P"))
                    lim = nroPacas;
                else
                    if (tipoP.Equals("F"))
                        lim = nroFundas;
            
                for (int i = 0; i < lim; i++)
                {
                    if (cadena == string.Empty)
                        cadena = tipoMov + trFol + tipoP + (i + 1) + ",";
                    else
                        cadena = cadena + tipoMov + trFol + tipoP + (i + 1) + ",";

                }

                return cadena;
        }

        private void CargarCodigos() {
            
            for (int i=0; i< dgArticulos.Rows.Count; i++) {
                DataRow[] fila = null;

                if (dtMercaderia.Rows.Count > 0)
                    fila = dtMercaderia.Select("item =" + dgArticulos.Rows[i].Cells["cantidad_trans"].Value + " and tipoMercaderia='"+dgArticulos.Rows[i].Cells["tipoMercaderia"].Value+"'");


                if (fila != null)
                    dgArticulos.Rows[i].Cells["codigo_barra_detalle"].Value = fila[0]["idMercaderiaVerificada"].ToString();
            }

        }

        /// <summary>
        /// For each non-empty entry of the comma list, filters dtMercaderia by
        /// idMercaderiaVerificada and adds a row only when nothing matches, so a repeated code is
        /// added once. The RowFilter stays set on DefaultView afterwards.
        /// </summary>
        private void Guardar(string cadena,string estado,string tipoMerc) {
            
            
                for(int j=0;j< cadena.Split(',').Length;j++)
                    {
                    if (!cadena.Split(',')[j].Equals("")) { 
                        dtMercaderia.DefaultView.RowFilter = "idMercaderiaVerificada='" + cadena.Split(',')[j] + "'";


                        if (dtMercaderia.DefaultView.ToTable().Rows.Count == 0)
                        {
                            DataRow drMercaderia = dtMercaderia.NewRow();
                            drMercaderia["idMercaderiaVerificada"] = cadena.Split(',')[j];
                            drMercaderia["fecha"] = DateTime.Now.ToString();
                            drMercaderia["usuario"] = usuario;
                            drMercaderia["estado"] = estado;
                            drMercaderia["tipoMercaderia"] = tipoMerc;
                            drMercaderia["item"] = tipoMerc;
                            dtMercaderia.Rows.Add(drMercaderia);
                        }


                    }
                }
            
        }

        /// <summary>
        /// Searches every grid row's pendiente list for the scanned code and, on a match, appends
        /// it to procesado and removes it from pendiente.
        /// </summary>
        private void VerificarMercaderia(string cadena)
        {
            int contCaja = 0;
            string pendiente = "";
            string procesado = "";
            bool encontrado = false;
            bool guia = false;
            bool tr = false;
            bool estado = false;
            bool error = false;
            

            // An empty entry is ignored without any message.
            if (cadena != string.Empty)
            {
                foreach (DataGridViewRow fila in dgArticulos.Rows)
                {

                    // Lists end with a comma, so Split yields a trailing empty element and the
                    // loop stops one short of Length; e.g. "T55C1,T55C2," splits into three parts
                    // and two are compared.
                    pendiente = fila.Cells["pendiente"].Value.ToString();
                    contCaja = pendiente.Split(',').Length;
                    for (int i = 0; i < contCaja-1; i++)
                    {
                        if (pendiente.Split(',')[i] != string.Empty)
                        {
                            // The comparison is exact and case-sensitive; txtCodigo upper-cases
                            // typed letters, matching codes built from upper-case type letters.
                            if (cadena.Equals(pendiente.Split(',')[i]))
                            {
                                procesado = procesado + cadena + ",";
                                fila.Cells["procesado"].Value = fila.Cells["procesado"].Value + procesado;
                                // Removing the code together with its comma keeps the remaining
                                // list comma-terminated for the next split.
                                fila.Cells["pendiente"].Value = fila.Cells["pendiente"].Value.ToString().Replace(cadena + ",", "");
                                encontrado = true;
                                // break leaves only this row's loop; later guides are still
                                // searched, so a code listed in two guides is moved in both.
                                break;
                            }
                        }
                        else
                            error = true;
                    }

                }


                // Shown only when no row matched the code.
                if(!encontrado)
                    MessageBox.Show("La mercadería no pertenece a la farmacia.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        /// <summary>
        /// Returns true when cadena equals an entry of the comma list before its final element; the
        /// scan stops with false at the first empty entry, and an empty list returns false.
        /// </summary>
        private bool ExisteVerificadas(string cadena, string cadVerificada)
        {
            int contCaja=0;
            bool encontrado = false;

            contCaja = cadVerificada.Split(',').Length;


            if (cadVerificada != string.Empty)
            {
                for (int i = 0; i < contCaja - 1; i++)
                {
                    if (cadVerificada.Split(',')[i] != string.Empty)
                    {
                        if (cadena.Equals(cadVerificada.Split(',')[i]))
                        {
                            encontrado = true;
                            break;
                        }
                    }
                    else
                        return encontrado;


                }
            }

            return encontrado;
        }

        private void CargarGuiasPendientes()
        {

            // Requests this warehouse's guides whose envio_pos is null or anything other than 'R'.
            string where = "ID_BODEGA = '" + IDBODEGA + "' and (envio_pos is null or envio_pos <> 'R')";
            RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient ws = new RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient();

            DataTable dtTraspasos = ws.TraspasoCabeceraVirtual("", where);

            // With no headers returned, a message is shown and the grid is left unbound.
            if (dtTraspasos.Rows.Count > 0)
            {
                DataTable guias = new DataTable("Traspasos");

                DataTable guiasGuardadas = new DataTable();
                guias.Columns.Add("numTraspaso");
                guias.Columns.Add("fecha");
                guias.Columns.Add("pendiente");
                guias.Columns.Add("procesado");
                guias.Columns.Add("tipoMovimiento");

                guiasGuardadas.Columns.Add("numTraspaso");
                guiasGuardadas.Columns.Add("pendiente");
                guiasGuardadas.Columns.Add("fecha");
                guiasGuardadas.Columns.Add("procesado");
                guiasGuardadas.Columns.Add("tipoMovimiento");


                foreach (DataRow fila in dtTraspasos.Rows)
                {
                    string cadena = "";


                    // An empty or non-numeric count makes Convert.ToInt32 throw, and this method
                    // does not catch it.
                    nroCajas = Convert.ToInt32(fila["TR_CAJA"].ToString());
                    nroFundas = Convert.ToInt32(fila["TR_FUNDA"].ToString());
                    nroPacas = Convert.ToInt32(fila["TR_PACA"].ToString());
                    trFol = fila["TR_FOL"].ToString();
                    tipoMov = fila["TR_TIPOMOV"].ToString();


                    // Codes are concatenated in the order cajas, pacas, fundas into one pending
                    // list per guide.
                    cadena = cadena + GenerarCodigo("C");
                    cadena = cadena + GenerarCodigo("P");
                    cadena = cadena + GenerarCodigo("F");

                    DataRow dr = guias.NewRow();
                    // numTraspaso is TR_TIPOMOV + TR_FOL, the same prefix every code of the guide
                    // starts with, and is the key used to match saved progress.
                    dr["numTraspaso"] = fila["TR_TIPOMOV"].ToString()+ fila["TR_FOL"].ToString();
                    dr["pendiente"] = cadena;
                    dr["fecha"] = fila["tr_fecem"];
                    dr["procesado"] = "";
                    dr["tipoMovimiento"] = fila["TR_TIPOMOV"]; ;
                    guias.Rows.Add(dr);

                }


                if (guias.Rows.Count > 0) {
 
                    DataTable dtini = facturaPV.EjecutarConsulta("select * from VIRT_TRASPASOVERIFMERCADERIA where pendiente!=''");
                    dtini.PrimaryKey = new DataColumn[] { dtini.Columns["numTraspaso"] };
                    // Setting this key throws if two headers produce the same numTraspaso.
                    guias.PrimaryKey = new DataColumn[] { guias.Columns["numTraspaso"] };

                    if (dtini.Rows.Count > 0)
                    {
                        foreach (DataRow fila in guias.Rows)
                        {

                            DataRow dtRow = dtini.Rows.Find(fila["numTraspaso"]);

                            if (dtRow != null) {
                                // Saved lists replace the generated ones, so codes processed in
                                // earlier sessions stay processed instead of returning to pending.
                                fila["pendiente"] = dtRow["pendiente"];
                                fila["procesado"] = dtRow["procesado"];

                      
                                DataRow filaGuardada = guiasGuardadas.NewRow();
                                filaGuardada["numTraspaso"] = fila["numTraspaso"];
                                filaGuardada["procesado"] = fila["procesado"];
                                filaGuardada["pendiente"] = fila["pendiente"];
                                filaGuardada["tipoMovimiento"] = fila["tipoMovimiento"];
                                filaGuardada["fecha"] = fila["fecha"];
                                guiasGuardadas.Rows.Add(filaGuardada);
                            }

                           
                        }
                        // When any saved progress exists, guides with saved rows show their saved lists.
                        // Guides without saved progress keep their generated lists in the grid.
                        this.dgArticulos.DataSource = guias;
                   
                    }
                    else
                       this.dgArticulos.DataSource = guias;


                }
            }
            else
                MessageBox.Show("No existen guías pendientes", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Character 13 is Enter, which a scanner usually sends after each code; the box is
            // then cleared and refocused for the next scan.
            if (e.KeyChar == 13)
            {
                VerificarMercaderia(this.txtCodigo.Text);
                this.txtCodigo.Text = "";
                txtCodigo.Focus();
            }
          
        }
    }
}
