/*
 * Checks the boxes, bales and cases received for a transfer movement one scanned code at a time,
 * and records the result in dtMercaderia. Load builds a pending string of expected codes for each
 * type from the counts and identifiers passed to the constructor. It then moves any VERIFICADO
 * rows the caller supplied into the matching verified string. Each Enter in txtCajas tries the
 * code against the pending box, bale and case strings in turn through VerificarMercaderia, which
 * moves a match from pending to verified. Aceptar sets estadoVerificacion and writes both strings
 * of each type into dtMercaderia through Guardar before closing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using garreVio.PVME.CapaDatos;

namespace RecepcionTraspasos
{
    public partial class frmVerificarMercaderia : Form
    {
        /// <summary>
        /// Expected counts per type, set by the constructor. GenerarCodigo uses them to decide how
        /// many codes to build, and they are compared with the cont counters to decide whether
        /// verification is complete.
        /// </summary>
        private int nroCajas;
        private int nroPacas;
        private int nroFundas;
        /// <summary>
        /// Number of codes verified so far per type. Load seeds them from restored rows and each
        /// successful match adds one; reaching the matching nro value adds the completion line to
        /// the list box.
        /// </summary>
        private int contCajas;
        private int contPacas;
        private int contFundas;

        private LogicaNegociosPV.Proxy.FacturacionPV facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(RecepcionTraspasos.Properties.Settings.Default.UbicacionLogicaNegocios, ConexionComponente.Conexion);
        /// <summary>
        /// tipoMov and trFol form the prefix of every generated code, so a scanned code must carry
        /// the same prefix to match.
        /// </summary>
        private string tipoMov = "";
        private string trFol = "";
        /// <summary>
        /// Codes still pending per type, each followed by a comma. Verified codes are removed
        /// together with their comma, so box 1 leaves box 10's code whole; readers skip empty pieces.
        /// </summary>
        string cadVerifCajas = "";
        string cadVerifPacas = "";
        string cadVerifFundas = "";

        /// <summary>
        /// Verified codes per type, each followed by a comma. They grow as codes are restored or
        /// matched, and ExisteVerificadas and Guardar split them on commas.
        /// </summary>
        string cadCajasVerificada = "";
        string cadPacasVerificada = "";
        string cadFundasVerificada = "";

        /// <summary>
        /// Read by the caller after the form closes. Aceptar sets it to OK or INCOMPLETO; Escape
        /// sets OK only when every count is complete and otherwise leaves the previous value, which
        /// starts as an empty string.
        /// </summary>
        public string estadoVerificacion = "";
        private string usuario = "";

        /// <summary>
        /// The caller may hand in rows from an earlier check of the same movement. Load restores
        /// the VERIFICADO ones. Guardar appends codes that have no row yet and marks an earlier
        /// row VERIFICADO when its code is verified now.
        /// </summary>
        public DataTable dtMercaderia = new DataTable("Mercaderia");

        /// <summary>
        /// The counts and identifiers must be in place before Load runs, because Load builds the
        /// pending code strings from them.
        /// </summary>
        public frmVerificarMercaderia(int numCajas, int numPacas, int numFundas, string tipoMovimiento, string trfol, string usuario)
        {
            InitializeComponent();
            nroCajas = numCajas;
            nroFundas = numFundas;
            nroPacas = numPacas;
            tipoMov = tipoMovimiento;
            trFol = trfol;
            this.usuario = usuario;
        }

        /// <summary>
        /// With this constructor all counts stay 0, so every pending string is empty, every scan is
        /// reported as not belonging, and Aceptar yields OK because 0 equals 0 for each type.
        /// </summary>
        public frmVerificarMercaderia()
        {
            InitializeComponent();
        }

        private void frmVerificarMercaderia_Load(object sender, EventArgs e)
        {
            // Counters are reset here so that the only counts carried into the session are the
            // ones restored below from dtMercaderia.
            txtCajas.Focus();
            contCajas = 0;
            contPacas = 0;
            contFundas = 0;

            cadVerifCajas = GenerarCodigo("C");
            cadVerifPacas = GenerarCodigo("P");
            cadVerifFundas = GenerarCodigo("F");   

            // The schema is added only when the caller passed a table without columns. A supplied
            // table must already use these column names, because the filters and Guardar refer to
            // them.
            if (dtMercaderia.Columns.Count == 0)
            {
                dtMercaderia.Columns.Add("idMercaderiaVerificada");
                dtMercaderia.Columns.Add("fecha");
                dtMercaderia.Columns.Add("usuario");
                dtMercaderia.Columns.Add("estado");
                dtMercaderia.Columns.Add("tipoMercaderia");
            }  

            // Restores an earlier check. Each VERIFICADO row is listed, appended to the verified
            // string and removed from the pending string together with its comma; PENDIENTE rows
            // change nothing here because their codes are still in the generated pending string.
            if (dtMercaderia.Rows.Count > 0)
            {
                System.Data.DataTable dtMercadCaj = new DataTable();
                // The filter narrows the table's default view and ToTable copies the matching
                // rows, so the loop reads a copy and dtMercaderia itself is untouched.
                dtMercaderia.DefaultView.RowFilter = "tipoMercaderia='C' and estado='VERIFICADO'";
                dtMercadCaj = dtMercaderia.DefaultView.ToTable();
                int numC = 0;
                if (dtMercadCaj.Rows.Count > 0)
                {                    
                    foreach (DataRow fila in dtMercadCaj.Rows)
                    {
                        //Cajas
                        if(numC==0) lbxMercaderia.Items.Add("Cajas verificadas:");
                        lbxMercaderia.Items.Add("Caja:" + fila["idMercaderiaVerificada"].ToString());
                        cadCajasVerificada = cadCajasVerificada + fila["idMercaderiaVerificada"].ToString() + ",";
                        cadVerifCajas = cadVerifCajas.Replace(fila["idMercaderiaVerificada"].ToString() + ",", "");
                        numC++;
                        // The completion line appears only when the restored count lands exactly
                        // on the expected count, as it would for a live scan.
                        if (numC == nroCajas) { lbxMercaderia.Items.Add("Cajas verificadas correctamente"); lbxMercaderia.Items.Add(""); }
                    }
                    

                }
                // The counter starts from the number of restored codes, so later scans continue
                // the numbering, e.g. two restored boxes make the next label read 3 de N.
                contCajas = numC;
                //Pacas
                System.Data.DataTable dtMercadPac = new DataTable();
                dtMercaderia.DefaultView.RowFilter = "tipoMercaderia='P' and estado='VERIFICADO'";
                dtMercadPac = dtMercaderia.DefaultView.ToTable();
                int numP = 0;
                if (dtMercadPac.Rows.Count > 0)
                {
                    foreach (DataRow fila in dtMercadPac.Rows)
                    {
                        //Pacas
                        if (numP == 0) lbxMercaderia.Items.Add("Pacas verificadas:");
                        lbxMercaderia.Items.Add("Paca:" + fila["idMercaderiaVerificada"].ToString());
                        cadPacasVerificada = cadPacasVerificada + fila["idMercaderiaVerificada"].ToString() + ",";
                        cadVerifPacas = cadVerifPacas.Replace(fila["idMercaderiaVerificada"].ToString() + ",", "");
                        numP++;
                        if (numP == nroPacas) { lbxMercaderia.Items.Add("Pacas verificadas correctamente"); lbxMercaderia.Items.Add(""); }
                  
                    }
                }
                contPacas = numP;
                //Fundas
                System.Data.DataTable dtMercadFun = new DataTable();
                dtMercaderia.DefaultView.RowFilter = "tipoMercaderia='F' and estado='VERIFICADO'";
                dtMercadFun = dtMercaderia.DefaultView.ToTable();
                int numF = 0;
                if (dtMercadFun.Rows.Count > 0)
                {
                    foreach (DataRow fila in dtMercadFun.Rows)
                    {                       
                        //Fundas
                        if (numF == 0) lbxMercaderia.Items.Add("Fundas verificadas:");
                        lbxMercaderia.Items.Add("Funda:" + fila["idMercaderiaVerificada"].ToString());
                        cadFundasVerificada = cadFundasVerificada + fila["idMercaderiaVerificada"].ToString() + ",";
                        cadVerifFundas = cadVerifFundas.Replace(fila["idMercaderiaVerificada"].ToString() + ",", "");
                        numF++;
                        if (numF == nroFundas) { lbxMercaderia.Items.Add("Fundas verificadas correctamente"); lbxMercaderia.Items.Add(""); }
            
                    }
                }
                contFundas = numF;
            }
        }

        /// <summary>
        /// Only Enter (character 13) acts. The code is tried as a pending box, then a pending bale,
        /// then a pending case, stopping at the first match. If none matches, the verified strings
        /// tell whether it was already checked, and a message names the kind found or says the code
        /// is not part of this movement.
        /// </summary>
        private void txtCajas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                if (txtCajas.Text != string.Empty)
                {
                    bool flg = VerificarMercaderia(txtCajas.Text, "CAJA");
                    if (!flg)
                    {
                        flg = VerificarMercaderia(txtCajas.Text, "PACA");

                        if (!flg)
                        {
                            flg = VerificarMercaderia(txtCajas.Text, "FUNDA");

                            if (!flg)
                            {
                                flg = ExisteVerificadas(txtCajas.Text, cadCajasVerificada);
                                if (!flg)
                                {
                                    flg = ExisteVerificadas(txtCajas.Text, cadPacasVerificada);

                                    if (!flg)
                                    {
                                        flg = ExisteVerificadas(txtCajas.Text, cadFundasVerificada);
                                        if (!flg)
                                            MessageBox.Show("La mercadería " + txtCajas.Text + " no pertenece a éste movimiento", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        else
                                            MessageBox.Show("La funda " + txtCajas.Text + " ya fue verificada.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                        MessageBox.Show("La paca " + txtCajas.Text + " ya fue verificada.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                }
                                else
                                    MessageBox.Show("La caja " + txtCajas.Text + " ya fue verificada.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);


                                txtCajas.Text = "";
                            }
                        }
                    }
                }
                // The box is cleared after every Enter, matched or not, ready for the next scan.
                txtCajas.Text = "";
            }
        }

        /// <summary>
        /// Returns true when cadena equals one non-empty comma-separated piece of cadVerificada; an
        /// empty cadVerificada always gives false. Focus is returned to txtCajas in both cases.
        /// </summary>
        private bool ExisteVerificadas(string cadena, string cadVerificada)
        {
            int longitud = 0;
             bool flg = false;
          
            // Splitting an empty string still yields one piece, so the check on the next line is
            // what keeps an empty list from being searched.
            longitud = cadVerificada.Split(',').Length;

            if (cadVerificada != string.Empty)
            {

                // Stopping at longitud - 1 skips the empty piece after the trailing comma. For
                // example, "a,b," splits into 3 pieces and only 2 are compared.
                for (int i = 0; i < longitud - 1; i++)
                {
                    if (cadVerificada.Split(',')[i] != string.Empty)
                    {
                        if (cadena.Equals(cadVerificada.Split(',')[i]))
                        {
                            flg = true;
                            break;
                        }
                    }
                }              

            }
            txtCajas.Focus();
            return flg;
        }
        /// <summary>
        /// Enter compares the text with each comma-separated piece of the pending bale string. On a
        /// match it moves the code to the verified string, updates the counter label and list box,
        /// and otherwise reports that the bale does not belong.
        /// </summary>
        private void txtPacas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                int longitud = cadVerifPacas.Split(',').Length;
                bool flg = false;

                if (cadVerifPacas != string.Empty)
                {                   

                    for (int i = 0; i < longitud; i++)
                    {
                        if (txtPacas.Text.Equals(cadVerifPacas.Split(',')[i]))
                        {
                            cadPacasVerificada = cadPacasVerificada == string.Empty ? txtPacas.Text + "," : cadPacasVerificada + txtPacas.Text + ",";
                            flg = true;
                            break;
                        }
                    }

                    if (flg)
                    {
                        cadVerifPacas = cadVerifPacas.Replace(txtPacas.Text, "");
                        lblNPacas.Text = (contPacas + 1).ToString() + " de " + nroPacas.ToString();
                        if (contPacas == 0) lbxMercaderia.Items.Add("Pacas verificadas:");
                        lbxMercaderia.Items.Add("Paca:" + txtPacas.Text);
                        contPacas++;
                        if (contPacas == nroPacas)
                        {
                            lbxMercaderia.Items.Add("Pacas verificadas correctamente");
                            lbxMercaderia.Items.Add("");
                        }
                    }
                    else
                    {
                        MessageBox.Show("La paca " + txtPacas.Text + " no pertenece a éste movimiento", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            // Runs on every key press, not only Enter: focus goes to the case field once all bales
            // are counted, and otherwise stays on the bale field.
            if (contPacas == nroPacas) txtFundas.Focus();
            else txtPacas.Focus();
        }

        /// <summary>
        /// Same flow as txtPacas_KeyPress, applied to cases and their own strings and counters.
        /// </summary>
        private void txtFundas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                int longitud = cadVerifFundas.Split(',').Length;
                bool flg = false;

                if (cadVerifFundas != string.Empty)
                {

                    for (int i = 0; i < longitud; i++)
                    {
                        if (txtFundas.Text.Equals(cadVerifFundas.Split(',')[i]))
                        {
                            cadFundasVerificada = cadFundasVerificada == string.Empty ? txtFundas.Text + "," : cadFundasVerificada + txtFundas.Text + ",";
                            flg = true;
                            break;
                        }
                    }

                    if (flg)
                    {
                        cadVerifFundas = cadVerifFundas.Replace(txtFundas.Text, "");
                        lblNFundas.Text = (contFundas + 1).ToString() + " de " + nroFundas.ToString();
                        if (contFundas == 0) lbxMercaderia.Items.Add("Fundas verificadas:");
                        lbxMercaderia.Items.Add("Funda:" + txtFundas.Text);
                        contFundas++;
                        if (contFundas == nroFundas)
                        {
                            lbxMercaderia.Items.Add("Fundas verificadas correctamente");
                            lbxMercaderia.Items.Add("");
                        }
                    }
                    else
                    {
                        MessageBox.Show("La funda " + txtFundas.Text + " no pertenece a éste movimiento", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            // Focus moves to Aceptar once all cases are counted, checked on every key press.
            if (contFundas == nroFundas) btnAceptar.Focus();
            else txtFundas.Focus();
        }

        /// <summary>
        /// Builds the pending string for one type as tipoMov + trFol + type letter + sequence
        /// number, each followed by a comma. For example, with tipoMov "T", trFol "12" and 3 boxes,
        /// "C" gives "T12C1,T12C2,T12C3,". An unknown letter or a count of 0 or less gives an empty
        /// string.
        /// </summary>
        private string GenerarCodigo(string tipoP)
        {
            int maxMercad=0;
            string cad = "";            
           
            if (tipoP.Equals("C")) maxMercad=nroCajas;
            else{
                if (tipoP.Equals("P")) maxMercad = nroPacas;
                else{
                    if (tipoP.Equals("F")) maxMercad = nroFundas;
                }

            }

            for (int i = 0; i < maxMercad; i++)
            {
                if (cad == string.Empty) cad = tipoMov + trFol + tipoP + (i + 1) + ",";
                else cad = cad + tipoMov + trFol + tipoP + (i + 1) + ",";
            }

            return cad;
        }

        /// <summary>
        /// Status is OK only when all three counters match their expected counts. Both strings of
        /// each type are then saved, so every expected code ends up with a row, verified or
        /// pending.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {

            if (contCajas == nroCajas && contPacas == nroPacas && contFundas == nroFundas) estadoVerificacion = "OK";
            else estadoVerificacion = "INCOMPLETO";

            // Verified codes are saved before pending ones for each type. Guardar never changes an
            // existing row to PENDIENTE, because its update branch runs only for VERIFICADO.
            Guardar(cadCajasVerificada, "VERIFICADO","C");
            Guardar(cadVerifCajas, "PENDIENTE","C");

            Guardar(cadPacasVerificada, "VERIFICADO","P");
            Guardar(cadVerifPacas, "PENDIENTE","P");

            Guardar(cadFundasVerificada, "VERIFICADO","F");
            Guardar(cadVerifFundas, "PENDIENTE","F");


            Close();
        }

        /// <summary>
        /// Escape closes the form without calling Guardar, so dtMercaderia keeps whatever rows it
        /// had when the form opened.
        /// </summary>
        private void frmVerificarMercaderia_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                if (contCajas == nroCajas && contPacas == nroPacas && contFundas == nroFundas) estadoVerificacion = "OK";
                
                Close();                
            }
        }

        /// <summary>
        /// Splits cadena on commas and skips empty pieces, such as the one after the trailing
        /// comma. For each code it either adds a new row with the current time, usuario, the given
        /// estado and the type letter, or, for VERIFICADO, updates existing rows of that code that
        /// have another status.
        /// </summary>
        private void Guardar(string cadena, string estado, string tipoMerc)
        {
            for (int i = 0; i < cadena.Split(',').Length; i++)
            {
                if (!cadena.Split(',')[i].Equals(""))
                {
                    DataRow fila;

                    // A row is added only when no row with that code exists yet, whatever its
                    // status. Rows restored at Load are therefore not duplicated; an existing row
                    // that is not yet VERIFICADO is updated when the code is now verified.
                    dtMercaderia.DefaultView.RowFilter = "idMercaderiaVerificada='" + cadena.Split(',')[i] + "'";
                    if (dtMercaderia.DefaultView.ToTable().Rows.Count == 0)
                    {
                        fila = dtMercaderia.NewRow();
                        fila["idMercaderiaVerificada"] = cadena.Split(',')[i];
                        // The date is stored as text in the current culture's format, because the
                        // columns were added without a type.
                        fila["fecha"] = System.DateTime.Now.ToString();
                        fila["usuario"] = usuario;
                        fila["estado"] = estado;
                        fila["tipoMercaderia"] = tipoMerc;

                        dtMercaderia.Rows.Add(fila);
                    }
                    else if (estado.Equals("VERIFICADO"))
                    {
                        // Select reuses the same code filter, so only rows with this exact
                        // identifier are updated, and rows that are already VERIFICADO keep their
                        // original date and user.
                        foreach (DataRow existente in dtMercaderia.Select(dtMercaderia.DefaultView.RowFilter))
                        {
                            if (!existente["estado"].ToString().Equals(estado))
                            {
                                existente["estado"] = estado;
                                existente["fecha"] = System.DateTime.Now.ToString();
                                existente["usuario"] = usuario;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Selects the pending string for CAJA, PACA or FUNDA and looks for cadena among its
        /// non-empty pieces. On a match it appends the code to the verified string of that type,
        /// removes it from pending and updates the counter, label and list box, then returns true.
        /// Any other type name leaves cadLote empty, so the result is false.
        /// </summary>
        private bool VerificarMercaderia(string cadena, string tipoVerificacion)
        {
            int longitud = 0;
            string cadLote = "";
            bool flg = false;
            bool flgCaj=false;
            bool flgPac=false;
            bool flgFun=false;

            if (tipoVerificacion.Equals("CAJA"))
            {
                longitud = cadVerifCajas.Split(',').Length;
                cadLote = cadVerifCajas;

                flgCaj = true;
            }
            else
            {
                if (tipoVerificacion.Equals("PACA"))
                {
                    longitud = cadVerifPacas.Split(',').Length;
                    cadLote = cadVerifPacas;

                    flgPac = true;
                }
                else
                {
                    if (tipoVerificacion.Equals("FUNDA"))
                    {
                        longitud = cadVerifFundas.Split(',').Length;
                        cadLote = cadVerifFundas;

                        flgFun = true;

                    }
                }
                

            }


            if (cadLote != string.Empty)
            {
                int i = 0;
                // The loop stops one short of the piece count to skip the empty piece after the
                // trailing comma, e.g. "T12C1,T12C2," splits into 3 pieces and only 2 are
                // compared.
                for (i = 0; i < longitud - 1; i++)
                {
                    if (cadLote.Split(',')[i] != string.Empty)
                    {
                        if (cadena.Equals(cadLote.Split(',')[i]))
                        {
                            if (flgCaj) cadCajasVerificada = cadCajasVerificada == string.Empty ? cadena + "," : cadCajasVerificada + cadena + ",";
                            else
                                if (flgPac) cadPacasVerificada = cadPacasVerificada == string.Empty ? cadena + "," : cadPacasVerificada + cadena + ",";
                                else
                                    if (flgFun) cadFundasVerificada = cadFundasVerificada == string.Empty ? cadena + "," : cadFundasVerificada + cadena + ",";
                            
                            flg = true;
                            break;
                        }

                    }
                }
                if (flg)
                {
                    if (flgCaj)
                    {
                        // Removing the code together with its comma keeps the pending string in
                        // its comma-terminated form, so a second scan of the same code no longer
                        // matches and goes on to the already-verified check in txtCajas_KeyPress.
                        cadVerifCajas = cadVerifCajas.Replace(cadena + ",", "");
                        // The label shows the position of this code before the counter is
                        // incremented, e.g. the first box of 4 reads 1 de 4.
                        lblNCajas.Text = (contCajas + 1).ToString() + " de " + nroCajas.ToString();
                        if (contCajas == 0) lbxMercaderia.Items.Add("Cajas verificadas:");
                        lbxMercaderia.Items.Add("Caja:" + cadena + " correcta.");
                        contCajas++;
                        if (contCajas == nroCajas)
                        {
                            lbxMercaderia.Items.Add("Cajas verificadas correctamente");
                            lbxMercaderia.Items.Add("");
                        }

                        return flg;
                    }
                    else
                    {
                        if (flgPac)
                        {

                            cadVerifPacas = cadVerifPacas.Replace(cadena + ",", "");
                            lblNPacas.Text = (contPacas + 1).ToString() + " de " + nroPacas.ToString();
                            if (contPacas == 0) lbxMercaderia.Items.Add("Pacas verificadas:");
                            lbxMercaderia.Items.Add("Paca:" + cadena + " correcta.");
                            contPacas++;
                            if (contPacas == nroPacas)
                            {
                                lbxMercaderia.Items.Add("Pacas verificadas correctamente");
                                lbxMercaderia.Items.Add("");
                            }
                            return flg;

                        }
                        else {

                            if (flgFun)
                            {
                                cadVerifFundas = cadVerifFundas.Replace(cadena + ",", "");
                                lblNFundas.Text = (contFundas + 1).ToString() + " de " + nroFundas.ToString();
                                if (contFundas == 0) lbxMercaderia.Items.Add("Fundas verificadas:");
                                lbxMercaderia.Items.Add("Funda:" + cadena + " correcta.");
                                contFundas++;
                                if (contFundas == nroFundas)
                                {
                                    lbxMercaderia.Items.Add("Fundas verificadas correctamente");
                                    lbxMercaderia.Items.Add("");
                                }

                                return flg;

                            }  
                            return flg;

                        }

                    }
                }
            }
           
            // Reached only when nothing matched. Focus goes back to the scan box before false is
            // returned.
            txtCajas.Focus();
            return flg;            
        }

        /// <summary>
        /// Key presses in the list box have no extra handling here.
        /// </summary>
        private void lbxMercaderia_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
