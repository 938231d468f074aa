/*
 * Runs the promotion pass for the cash-customer form. It loads promotion data and evaluates the
 * invoice with clsProcesarDatos. It then removes cupo-type promotions (pro_tipo_valor D or V) that
 * the stored procedure marks 'N' or that cannot be checked for the entered cedula. Next it decides
 * whether frmIngresarCodigoBarra is shown or run silently, and whether frmVerPromocionesDescuento
 * is shown. Finally it reprices discounted rows in dgDetalle. Results stay in form fields
 * (dsCondiciones, dsPremios, dtPromocionesCumplidas and its Aux and Static copies,
 * aplicaPromocion), and esClienteEspecifico set here feeds DesdeLoadCE on the next call. A second
 * method fills the subtotal, IVA, discount and total boxes from a clsDistrDescuentos result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Promociones.CodigoBarra;
using Promociones.Clases;
using Promociones.Reportes;
using LogicaNegociosPV.Proxy;
using FormasPago.Clases;
using System.Text;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        private void ObtenerPromociones()
        {            
            // Built before the promotion data is loaded; further down it is used only to get
            // lstPromCBUnica from the tables the barcode form returns.
            PromocionesMethodos metodosPromociones = new PromocionesMethodos(UbicacionLogicaNegocios, Conexion, dsTablasPromociones);

            // Columns are added without a type, so all five hold strings; this table is later
            // handed to frmVerPromocionesDescuento when a discount is shown.
            dtDescuentosTabla = new DataTable();            
            dtDescuentosTabla.Columns.Add("IDPROMOCIONES");
            dtDescuentosTabla.Columns.Add("CODIGOPRODUCTO");
            dtDescuentosTabla.Columns.Add("NOMBREPROMOCION");
            dtDescuentosTabla.Columns.Add("Nombre");
            dtDescuentosTabla.Columns.Add("Cantidad");

            
            // Gives the invoice-promotions table the same five-column schema as dtDescuentosTabla,
            // with no rows.
            dtPV_PROMOCIONES_FACTURAS = dtDescuentosTabla.Copy();
            dtPV_PROMOCIONES_FACTURAS.Rows.Clear();

            // Same layout as dtDescuentosTabla plus a Porcentaje column.
            dtDescuentosTabla2 = new DataTable();
            dtDescuentosTabla2.Columns.Add("IDPROMOCIONES");
            dtDescuentosTabla2.Columns.Add("CODIGOPRODUCTO");
            dtDescuentosTabla2.Columns.Add("NOMBREPROMOCION");
            dtDescuentosTabla2.Columns.Add("Nombre");
            dtDescuentosTabla2.Columns.Add("Cantidad");
            dtDescuentosTabla2.Columns.Add("Porcentaje");

            // Runs before dtDatosPromociones and dsTablasPromociones are read by the checks below.
            cargarDatosPromociones();

            DataTable dtRecargar = null;
            DataTable dtPremCodigoBarra = null;
            // The server address is read from the first row, so an empty result throws at Rows[0]
            // before any promotion work starts.
            dtRecargar=consultasGenerales.ObtenerIpServidor();
            ipServerFarmacia = dtRecargar.Rows[0]["ipServidor"].ToString();

            #region Procesamiento

            // With no promotion data, or no promotion tables, aplicaPromocion is set to false and
            // the flow goes straight to the detail-row repricing at the end.
            if (dtDatosPromociones.Rows.Count > 0)
            {
                if (dsTablasPromociones.Tables.Count > 0)
                {
                    // dgDetalle is passed by ref so the processor works on the form's own grid.
                    procesar = new clsProcesarDatos(dtDatosPromociones, dsTablasPromociones, ipServerFarmacia, strUsuario: strUsuario,
                                                    strOficina: strOficina, strSucursal: strSucursal, dtgDetalleProductos: ref dgDetalle);

                    // DesdeLoadCE ends up true only when no client is selected and the previous
                    // run of this method left esClienteEspecifico false.
                    if (clienteSeleccionado)
                    {
                        procesar.DesdeLoadCE = false;
                    }
                    else
                    {
                        if (esClienteEspecifico)
                            procesar.DesdeLoadCE = false;
                        else
                            procesar.DesdeLoadCE = true;
                    }

                    // Both amounts are parsed with the current culture; a non-numeric total in
                    // txtTotalFactura throws a FormatException here.
                    procesar.ValorFactura = decimal.Parse(txtTotalFactura.Text);
                    procesar.ValorFacturaPVP = decimal.Parse(ValorFacturaPVP.ToString());


                    // DtValorPorPromocion is taken even when the process returns false, but
                    // everything below only runs on true; on false, aplicaPromocion keeps whatever
                    // value it already had.
                    bool iniciarProceso = procesar.iniciarProceso();
                    DtValorPorPromocion = procesar.DtValorPorPromocion;

                    if (iniciarProceso)
                    {
                        DataRow drBuscarPromocion;
                        DataTable dtResultado;
                        bool MuestraMensaje = false;

                        // The processor's tables are copied so the row filters and pruning below
                        // never touch the processor's own data.
                        inicio = true;
                        dsCondiciones = procesar.dsCondiciones.Copy();
                        dsPremios = procesar.dsPremios.Copy();
                        dtTablaResultadoPromocion = procesar.dtTablaResultadoPromocion.Copy();
                        dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.Copy();

                        #region CUPO CLIENTE                        

                        DataTable dtLoadPromCupo = null;
                        string idPromCupo = "";
                        // Builds a comma list of every promotion id whose pro_tipo_valor is D or
                        // V; for ids 4 and 7 idPromCupo becomes "4,7". These ids are the ones the
                        // cupo check can remove.
                        if (dsTablasPromociones.Tables.Contains("PV_PROMOCIONES"))
                        {
                            dtLoadPromCupo = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                            dtLoadPromCupo.DefaultView.RowFilter = "pro_tipo_valor in('D','V')";
                            dtLoadPromCupo = dtLoadPromCupo.DefaultView.ToTable().Copy();

                            for (int i = 0; i < dtLoadPromCupo.Rows.Count; i++)
                            {
                                if (idPromCupo == "")
                                {
                                    idPromCupo = dtLoadPromCupo.Rows[i]["IdPromociones"].ToString();
                                }
                                else
                                {
                                    idPromCupo = idPromCupo + "," + dtLoadPromCupo.Rows[i]["IdPromociones"].ToString();
                                }
                            }

                            if (idPromCupo != "")
                            {
                                // The cupo query runs only for a non-empty cedula other than the
                                // fixed value tested here, and only when validarenlace() returns
                                // "OK"; otherwise the else branch removes every D/V promotion and
                                // sets MuestraMensaje.
                                if (!txtcedula.Text.Equals("9999999999999") && txtcedula.Text != "" && validarenlace().Equals("OK"))
                                {
                                    // Single quotes in the cedula are doubled so the value stays
                                    // inside the quoted argument of the stored procedure call.
                                    string strCadena = "exec [dbo].[PA_PV_ObtenerTotalesPromociones] '" + txtcedula.Text.Replace("'", "''") + "'";
                                    dtCupoPromociones = facturaPV.EjecutarConsulta(strCadena);
                                    // With rows, the id list is rebuilt from the query result;
                                    // with no rows, the else-if branch below removes the full D/V
                                    // list built above.
                                    if (dtCupoPromociones != null && dtCupoPromociones.Rows.Count > 0)
                                    {

                                        dtLoadPromCupo = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();

                                        // The list is rebuilt from scratch so it holds only ids
                                        // whose EstadoComparacion is "N"; those promotions are
                                        // removed further down.
                                        idPromCupo = "";
                                        #region aplicar cupo cliente
                                        for (int i = 0; i < dtCupoPromociones.Rows.Count; i++)
                                        {
                                            if (dtCupoPromociones.Rows[i]["EstadoComparacion"].ToString() == "N")
                                            {
                                                if (idPromCupo == "")
                                                    idPromCupo = dtCupoPromociones.Rows[i]["idpromociones"].ToString();
                                                else
                                                    idPromCupo = idPromCupo + "," + dtCupoPromociones.Rows[i]["idpromociones"].ToString();
                                            }
                                        }

                                        // Only the "S" rows get a row in
                                        // dtResultadoCupoPromociones with the granted value and
                                        // percentage.
                                        dtCupoPromociones.DefaultView.RowFilter = "EstadoComparacion='S'";
                                        dtCupoPromociones = dtCupoPromociones.DefaultView.ToTable().Copy();

                                        decimal ValorCupoDescuento = 0;
                                        decimal ValorCupoCliente = 0;
                                        decimal ValorCompleto = 0;

                                        for (int i = 0; i < dtCupoPromociones.Rows.Count; i++)
                                        {
                                            drBuscarPromocion = dtResultadoCupoPromociones.NewRow();
                                            drBuscarPromocion["idPromociones"] = dtCupoPromociones.Rows[i]["idPromociones"].ToString();
                                            drBuscarPromocion["pro_tipo_valor"] = dtCupoPromociones.Rows[i]["pro_tipo_valor"].ToString();
                                            // Type D compares against a money value: ValorDetalle
                                            // of the promotion, or ValorFactura when ValorDetalle
                                            // is 0. Type V uses CantidadPremios instead.
                                            if (dtCupoPromociones.Rows[i]["pro_tipo_valor"].ToString() == "D")
                                            {
                                                DtValorPorPromocion.DefaultView.RowFilter = "idpromociones=" + dtCupoPromociones.Rows[i]["idPromociones"].ToString();
                                                dtResultado = DtValorPorPromocion.DefaultView.ToTable().Copy();
                                                if (dtResultado != null && dtResultado.Rows.Count > 0)
                                                {
                                                    ValorCupoDescuento = decimal.Parse(dtResultado.Rows[0]["ValorDetalle"].ToString());
                                                    if (ValorCupoDescuento == 0)
                                                    {
                                                        ValorCupoDescuento = decimal.Parse(dtResultado.Rows[0]["ValorFactura"].ToString());
                                                    }
                                                }
                                                else
                                                    ValorCupoDescuento = 0;

                                                // ValorComparacion is what the cupo allows. If it
                                                // covers the promotion value, the full value is
                                                // granted at 100%. Otherwise the cupo itself is
                                                // granted and the percentage is its share. Example:
                                                // cupo 30 against value 50 gives valorNeto 30 and
                                                // PorcentajeNeto 30*100/50 = 60; cupo 80 against 50
                                                // gives valorNeto 50 and 100.
                                                ValorCupoCliente = decimal.Parse(dtCupoPromociones.Rows[i]["ValorComparacion"].ToString());
                                                drBuscarPromocion["ValorCompleto"] = ValorCupoDescuento;
                                                ValorCompleto = ValorCupoCliente - ValorCupoDescuento;
                                                if (ValorCompleto >= 0)
                                                {
                                                    drBuscarPromocion["valorNeto"] = ValorCupoDescuento;
                                                    drBuscarPromocion["PorcentajeNeto"] = 100;
                                                }
                                                else
                                                {
                                                    ValorCompleto = ValorCupoCliente;
                                                    ValorCompleto = Math.Abs(ValorCompleto);
                                                    drBuscarPromocion["valorNeto"] = ValorCompleto;
                                                    ValorCompleto = ((ValorCompleto * 100) / ValorCupoDescuento);
                                                    drBuscarPromocion["POrcentajeNeto"] = ValorCompleto.ToString();
                                                }
                                            }
                                            else
                                            {
                                                // Same calculation as the D branch, but the
                                                // promotion value is the CantidadPremios of the
                                                // promotion; with no matching row the value is 0.
                                                DtValorPorPromocion.DefaultView.RowFilter = "idpromociones=" + dtCupoPromociones.Rows[i]["idPromociones"].ToString();
                                                dtResultado = DtValorPorPromocion.DefaultView.ToTable().Copy();
                                                if (dtResultado != null && dtResultado.Rows.Count > 0)
                                                {
                                                    ValorCupoDescuento = decimal.Parse(dtResultado.Rows[0]["CantidadPremios"].ToString());
                                                }
                                                else
                                                    ValorCupoDescuento = 0;

                                                // Example: cupo 2 against 5 prizes gives valorNeto 2
                                                // and PorcentajeNeto 40; cupo 6 against 5 gives
                                                // valorNeto 5 and 100.
                                                ValorCupoCliente = decimal.Parse(dtCupoPromociones.Rows[i]["ValorComparacion"].ToString());
                                                drBuscarPromocion["ValorCompleto"] = ValorCupoDescuento;
                                                ValorCompleto = ValorCupoCliente - ValorCupoDescuento;
                                                if (ValorCompleto >= 0)
                                                {
                                                    drBuscarPromocion["valorNeto"] = ValorCupoDescuento;
                                                    drBuscarPromocion["PorcentajeNeto"] = 100;
                                                }
                                                else
                                                {
                                                    ValorCompleto = ValorCupoCliente;
                                                    ValorCompleto = Math.Abs(ValorCompleto);
                                                    drBuscarPromocion["valorNeto"] = ValorCompleto;
                                                    ValorCompleto = ((ValorCompleto * 100) / ValorCupoDescuento);
                                                    drBuscarPromocion["PorcentajeNeto"] = ValorCompleto.ToString();
                                                }
                                            }
                                            dtResultadoCupoPromociones.Rows.Add(drBuscarPromocion);
                                        }

                                        // Nothing is removed when no promotion came back with
                                        // EstadoComparacion "N".
                                        if (idPromCupo != "")
                                        {
                                            if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                            {
                                            
                                                // Drops the rejected ids from both the fulfilled
                                                // list and the result table, e.g. "idpromociones not
                                                // in(3,9)".
                                                dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + idPromCupo + ")";
                                                dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                                dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + idPromCupo + ")";
                                                dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                // dsCondiciones is rebuilt to hold only tables named
                                                // "Promocion_" plus a remaining fulfilled id (id 12
                                                // gives "Promocion_12"); tables of removed
                                                // promotions are left out. When nothing remains,
                                                // both sets become empty.
                                                if (dtPromocionesCumplidas.Rows.Count > 0)
                                                {
                                                    DataSet dsCondicionesAux = new DataSet();
                                                    for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                    {
                                                        if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                        {
                                                            dsCondicionesAux.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                        }
                                                    }
                                                    dsCondiciones = dsCondicionesAux.Copy();

                                                    // The same pruning is applied to dsPremios, reusing
                                                    // the auxiliary DataSet variable.
                                                    dsCondicionesAux = new DataSet();
                                                    for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                    {
                                                        if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                        {
                                                            dsCondicionesAux.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                        }
                                                    }
                                                    dsPremios = dsCondicionesAux.Copy();
                                                }
                                                else
                                                {
                                                    dsCondiciones = new DataSet();
                                                    dsPremios = new DataSet();
                                                }
                                            }
                                        }
                                        #endregion

                                    }
                                    else if (idPromCupo != "")
                                    {
                                        if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                        {

                                            dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + idPromCupo + ")";
                                            dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                            dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + idPromCupo + ")";
                                            dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                            if (dtPromocionesCumplidas.Rows.Count > 0)
                                            {
                                                DataSet dsCondicionesAux = new DataSet();
                                                for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                {
                                                    if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                    {
                                                        dsCondicionesAux.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                    }
                                                }
                                                dsCondiciones = dsCondicionesAux.Copy();

                                                dsCondicionesAux = new DataSet();
                                                for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                {
                                                    if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                    {
                                                        dsCondicionesAux.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                    }
                                                }
                                                dsPremios = dsCondicionesAux.Copy();
                                            }
                                            else
                                            {
                                                dsCondiciones = new DataSet();
                                                dsPremios = new DataSet();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The cupo check could not run. The flag makes aplicaPromocion
                                    // true below even if no fulfilled promotion is left, and every
                                    // D/V promotion is still removed.
                                    MuestraMensaje = true;
                                    if (idPromCupo != "")
                                    {
                                        if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                        {
                                            dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + idPromCupo + ")";
                                            dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                            dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + idPromCupo + ")";
                                            dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                            if (dtPromocionesCumplidas.Rows.Count > 0)
                                            {
                                                DataSet dsCondicionesAux = new DataSet();
                                                for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                {
                                                    if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                    {
                                                        dsCondicionesAux.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                    }
                                                }
                                                dsCondiciones = dsCondicionesAux.Copy();

                                                dsCondicionesAux = new DataSet();
                                                for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                {
                                                    if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                    {
                                                        dsCondicionesAux.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                    }
                                                }
                                                dsPremios = dsCondicionesAux.Copy();
                                            }
                                            else
                                            {
                                                dsCondiciones = new DataSet();
                                                dsPremios = new DataSet();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        
                        // From here on the work depends on at least one fulfilled promotion
                        // surviving the cupo filtering.
                        if (dtPromocionesCumplidas.Rows.Count > 0)
                        {
                            aplicaPromocion = true;

                            // Customer name, address and cedula are cleared unless this is a
                            // proforma or an order.
                            if (!iniciarProforma)
                            {
                                if (!sd_esPedido)
                                {
                                    txtnombres.Clear();
                                    txtdireccion.Clear();
                                    txtcedula.Clear();                                
                                }
                            }                            

                            dtPromocionesCumplidas.DefaultView.RowFilter = "TODOS_CLIENTES='N' or pro_valida_campo_bdd='S'";
                            dtPremCodigoBarra = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                            if (dtPremCodigoBarra.Rows.Count > 0)
                                esClienteEspecifico = true;
                            else
                                esClienteEspecifico = false;                           

                            //comprobar las promociones que no dependen de la campaña
                            if (!clienteSeleccionado)
                            {
                                // Without a selected client only all-customer promotions that
                                // don't need the pro_valida_campo_bdd check go to the barcode set,
                                // and campo_bdd promotions are dropped from the fulfilled list.
                                // With a selected client every fulfilled promotion is kept.
                                dtPromocionesCumplidas.DefaultView.RowFilter = "TODOS_CLIENTES='S' and (pro_valida_campo_bdd<>'S' or pro_valida_campo_bdd is null)";                                
                                dtPremCodigoBarra = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                
                                dtPromocionesCumplidas.DefaultView.RowFilter = "pro_valida_campo_bdd<>'S' or pro_valida_campo_bdd is null";
                                dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable();
                            }
                            else
                                dtPremCodigoBarra = dtPromocionesCumplidas.Copy();

                            //procesamos las promociones que no tienen campeñas
                            dsPremios1 = dsPremios.Copy();
                            // Snapshots are taken after that filtering; the unverified-barcode
                            // loop below has to prune them as well.
                            dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();
                            dtPromocionesCumplidasStatic = dtPromocionesCumplidas.Copy();

                            #region Formulario Codigo Barra

                            // With no candidate promotions the barcode form is skipped and
                            // ver_premiosPromocionesDescuento1 is called instead.
                            if (dtPremCodigoBarra.Rows.Count > 0)
                            {
                                // Any client-specific promotion with one of the listed
                                // pro_valida_codigo_barra codes sets preguntaPromociones to false;
                                // nothing here sets it back to true.
                                dtPromocionesCumplidas.DefaultView.RowFilter = "(pro_valida_codigo_barra='S' or pro_valida_codigo_barra='E' or pro_valida_codigo_barra='T' " +
                                     " or pro_valida_codigo_barra='I' or pro_valida_codigo_barra='F') and Todos_Clientes='N'";
                                DataTable dtPromocionesNoPreguntas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                if (dtPromocionesNoPreguntas.Rows.Count > 0)
                                    preguntaPromociones = false;

                                // The all-customer promotions with those codes go to the form
                                // constructor together with the full fulfilled table.
                                dtPromocionesCumplidas.DefaultView.RowFilter = "(pro_valida_codigo_barra='S'or pro_valida_codigo_barra='E' or pro_valida_codigo_barra='T' " +
                                    " or pro_valida_codigo_barra='I' or pro_valida_codigo_barra='F') and Todos_Clientes='S'";
                                DataTable datosTablaPromocioneCompletas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                frmIngresarCodigoBarra ingresarCodigoBarra = new frmIngresarCodigoBarra(datosTablaPromocioneCompletas,dtPromocionesCumplidas);
                                ingresarCodigoBarra.dsTablasPromociones = dsTablasPromociones.Copy();

                                // The form stays disabled until the barcode step finishes, and is
                                // re-enabled below on every path through it.
                                txtcedula.Focus();
                                Enabled = false;
                                bool enlace = false;

                                dtPromocionesCumplidas.DefaultView.RowFilter = "pro_pregunta_promocion='N'";
                                // The no-question set is taken separately, so the scan below still
                                // checks the all-customers barcode set passed to the constructor.
                                DataTable dtEnlacePromociones = dtPromocionesCumplidas.DefaultView.ToTable().Copy();


                                // A promotion that is not asked about can still force the dialog:
                                // if reading its prize table fails, for example because no
                                // "Promocion_" table exists for the id, the catch sets enlace.
                                foreach (DataRow drRow in dtEnlacePromociones.Rows)
                                {
                                    if (drRow["pro_pregunta_promocion"].ToString() == "N" && drRow["Pro_valida_codigo_barra"].ToString()!="S" 
                                        && drRow["Pro_valida_codigo_barra"].ToString()!="E" && drRow["idrequisitoprevio"].ToString()=="0"
                                        && drRow["RequiereCupLaboratorio"].ToString()=="N" && drRow["ValorExtrapromocion"].ToString()=="0")
                                    {
                                        try
                                        {

                                            DataTable dtPremios = dsPremios1.Tables["Promocion_" + dtEnlacePromociones.Rows[0]["idpromociones"].ToString()].Copy();

                                            if (dtPremios.Rows.Count > 0)
                                            {
                                                foreach (DataRow drPremios in dtPremios.Rows)
                                                {
                                                    // Prize rows whose codigoArticulo is "001" are
                                                    // skipped.
                                                    if (drPremios["codigoArticulo"].ToString() != "001")
                                                    {

                                                        if (drRow["Pro_valida_codigo_barra"].ToString() == "S" || drRow["Pro_valida_codigo_barra"].ToString() == "E" ||
                                                            drRow["idrequisitoprevio"].ToString() != "0" || drRow["RequiereCupLaboratorio"].ToString() == "S"
                                                            || drRow["ValorExtrapromocion"].ToString() != "0")
                                                        {
                                                            enlace = true;

                                                        }
                                                    }

                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            enlace = true;
                                        }
                                    }
                                }

                                // The dialog is also needed when any all-customer barcode
                                // promotion is asked about (pro_pregunta_promocion "S" or empty),
                                // needs a barcode of type S or E, has a prior requirement,
                                // requires the laboratory cupo, or has a non-zero extra value.
                                foreach (DataRow drRow in datosTablaPromocioneCompletas.Rows)
                                {
                                    if (drRow["pro_pregunta_promocion"].ToString() == "S" || drRow["pro_pregunta_promocion"].ToString() == "" ||
                                        drRow["Pro_valida_codigo_barra"].ToString() == "S" || drRow["Pro_valida_codigo_barra"].ToString() == "E" ||
                                            drRow["idrequisitoprevio"].ToString() != "0" || drRow["RequiereCupLaboratorio"].ToString() == "S"
                                                            || drRow["ValorExtrapromocion"].ToString() != "0")
                                    {
                                        enlace = true;
                                    }
                                }

                                DialogResult resultado;
                                // When nothing needs input, the form is never shown:
                                // inicio_Promociones and FunSi are called directly and the result
                                // is taken as Yes.
                                if (enlace)
                                {
                                    ingresarCodigoBarra.ShowDialog();
                                    resultado = ingresarCodigoBarra.resultado;
                                }
                                else
                                {
                                    ingresarCodigoBarra.inicio_Promociones();
                                    resultado = DialogResult.Yes;
                                    ingresarCodigoBarra.FunSi();
                                }
                                //Validacion de idprom es por si el codigo fue cancelado
                                string idprom = "";
                                // On a No answer, promotions not asked about go into
                                // lstPromocionSinPregunta and all other ids go into idprom. On any
                                // other answer every id goes into idprom. This method only adds to
                                // the list.
                                for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                {
                                    if (resultado == DialogResult.No && dtPromocionesCumplidas.Rows[i]["pro_pregunta_promocion"].ToString() == "N")
                                    {
                                        lstPromocionSinPregunta.Add(dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString());
                                    }
                                    else
                                    {
                                        if (idprom == "")
                                            idprom = dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString();
                                        else
                                            idprom = idprom + "," + dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString();
                                    }
                                }
                                // After a No answer with at least one promotion not asked about,
                                // only those promotions are kept. The answer is then turned into
                                // Yes so they are still applied.
                                if (resultado == DialogResult.No && lstPromocionSinPregunta.Count > 0)
                                {
                                    if (idprom != "")
                                    {
                                        dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + idprom + ")";
                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable();
                                    }
                                    resultado = DialogResult.Yes;
                                }
                                Enabled = true;
                                panel3.Enabled = true;
                                txtcedula.Focus();
                                if (resultado == DialogResult.Yes)
                                {

                                    // Continues with the table the barcode form returns, not the
                                    // one passed to its constructor.
                                    datosTablaPromocioneCompletas = ingresarCodigoBarra.dtPromocionesCumplidas.Copy();
                                    List<string> idsPromocionesNoVerificadas = verificarPromocionesCodigoBarras(datosTablaPromocioneCompletas);

                                    lstPromCBUnica = metodosPromociones.promocionesCumplidasCbUnica(datosTablaPromocioneCompletas);
                                    //comprobar si los codigos de barra son los correctos
                                    if (idsPromocionesNoVerificadas.Count > 0 && general.confirmarMensaje(datosTablaPromocioneCompletas))
                                    {
                                        //si no son los correctos mostrar un mensaje
                                        MessageBox.Show("Los códigos de barra ingresados no son los correctos.", "Promociones",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    // Each unverified id is removed from every promotion structure
                                    // built so far: condition and prize sets (including
                                    // dsPremios1), result table, fulfilled list and its Aux and
                                    // Static copies, and the barcode set. Otherwise later steps
                                    // would still apply it.
                                    for (int i = 0; i < idsPromocionesNoVerificadas.Count; i++)
                                    {
                                        if (dsCondiciones.Tables.Contains("PROMOCION_" + idsPromocionesNoVerificadas[i]))
                                            dsCondiciones.Tables.Remove("PROMOCION_" + idsPromocionesNoVerificadas[i]);

                                        if (dsPremios.Tables.Contains("PROMOCION_" + idsPromocionesNoVerificadas[i]))
                                            dsPremios.Tables.Remove("PROMOCION_" + idsPromocionesNoVerificadas[i]);

                                        dtTablaResultadoPromocion.DefaultView.RowFilter = "IDPROMOCIONES not in(" + idsPromocionesNoVerificadas[i] + ")";
                                        dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();


                                        dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + idsPromocionesNoVerificadas[i] + ")";
                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();


                                        if (dsPremios1.Tables.Contains("PROMOCION_" + idsPromocionesNoVerificadas[i]))
                                            dsPremios1.Tables.Remove("PROMOCION_" + idsPromocionesNoVerificadas[i]);

                                        dtPromocionesCumplidasAux.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + idsPromocionesNoVerificadas[i] + ")";
                                        dtPromocionesCumplidasAux = dtPromocionesCumplidasAux.DefaultView.ToTable().Copy();

                                        dtPromocionesCumplidasStatic.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + idsPromocionesNoVerificadas[i] + ")";
                                        dtPromocionesCumplidasStatic = dtPromocionesCumplidasStatic.DefaultView.ToTable().Copy();

                                        dtPremCodigoBarra.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + idsPromocionesNoVerificadas[i] + ")";
                                        dtPremCodigoBarra = dtPremCodigoBarra.DefaultView.ToTable().Copy();                                   
                                    }

                                    // A non-empty lstPromCBUnica restricts the fulfilled list to
                                    // those ids, e.g. ["12","15"] gives "idpromociones in(12,15)".
                                    // The Static copy is reset to that reduced list.
                                    if (lstPromCBUnica.Count > 0)
                                    {                                  
                                        string idProm = "";
                                        for (int i = 0; i < lstPromCBUnica.Count; i++)
                                        {
                                            if (idProm == "")
                                                idProm = lstPromCBUnica[i];
                                            else
                                                idProm = idProm + "," + lstPromCBUnica[i];
                                        }
                                        dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones in(" + idProm + ")";
                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                        dtPromocionesCumplidasStatic = dtPromocionesCumplidas.Copy();
                                    }

                                    // Only all-customer promotions are kept; if none remain,
                                    // aplicaPromocion becomes false and no discount is shown.
                                    dtPromocionesCumplidas.DefaultView.RowFilter = "Todos_Clientes='S'";
                                    dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable();
                                    if (dtPromocionesCumplidas.Rows.Count > 0)
                                    {
                                        ver_premiosPromocionesDescuento();
                                        // The discount window opens only for a positive
                                        // totalDescuento as it stands after
                                        // ver_premiosPromocionesDescuento.
                                        if (totalDescuento > 0)
                                        {
                                            // Rounds away from zero, so 12.345 becomes 12.35
                                            // rather than the banker's 12.34; the rounded value is
                                            // also stored in valorAnteriorDescuento.
                                            totalDescuento = Math.Round(totalDescuento, 2, MidpointRounding.AwayFromZero);
                                            frmVerPromocionesDescuento promocionesDescuento = new frmVerPromocionesDescuento(dtDescuentosTabla);
                                            valorAnteriorDescuento = totalDescuento;
                                            base.Enabled = false;
                                            promocionesDescuento.ShowDialog();
                                            base.Enabled = true;
                                            panel3.Enabled = true;
                                            txtcedula.Focus();
                                        }

                                    }
                                    else
                                        aplicaPromocion = false;
                                }
                                else
                                {
                                    // Any answer other than Yes, such as a cancelled dialog,
                                    // leaves no promotion applied.
                                    aplicaPromocion = false;
                                }
                                #endregion
                            }
                            else
                            {
                                preguntaPromociones = false;
                                ver_premiosPromocionesDescuento1();
                            }
                            // Re-enables the form and selects the cedula text on both the barcode
                            // and the no-barcode path.
                            Enabled = true;
                            panel3.Enabled = true;
                            txtcedula.Focus();
                            txtcedula.SelectAll();

                        }
                        else
                        {
                            // With no fulfilled promotion left, aplicaPromocion follows
                            // MuestraMensaje, so it is true only when the cupo check was skipped.
                            if (MuestraMensaje)
                                aplicaPromocion = true;
                            else
                                aplicaPromocion = false;
                        }
                            
                    }
                }
                else
                    aplicaPromocion = false;
            }
            else
                aplicaPromocion = false;

            // Runs after every path above. Each row with a positive PORCENTAJE_DESCUENTO and a
            // COSTO other than "0" or empty gets PU_EDITAR = COSTO + COSTO * PORCENTAJE / 100. For
            // example, cost 10 at 15 gives 11.5.
            if (dgDetalle.Rows.Count > 0)
            {
                for (int i = 0; i < dgDetalle.Rows.Count; i++)
                {
                    // The cell value is parsed as a decimal, so an empty or non-numeric
                    // PORCENTAJE_DESCUENTO throws here.
                    if (decimal.Parse(dgDetalle.Rows[i].Cells["PORCENTAJE_DESCUENTO"].Value.ToString()) > 0)
                    {
                        if (dgDetalle.Rows[i].Cells["COSTO"].Value.ToString() != "0" &&
                            dgDetalle.Rows[i].Cells["COSTO"].Value.ToString() != "")
                        {
                            dgDetalle.Rows[i].Cells["PU_EDITAR"].Value =
                               (decimal.Parse(dgDetalle.Rows[i].Cells["COSTO"].Value.ToString()) +
                               ((decimal.Parse(dgDetalle.Rows[i].Cells["COSTO"].Value.ToString()) * decimal.Parse(dgDetalle.Rows[i].Cells["PORCENTAJE_DESCUENTO"].Value.ToString()))) / 100).ToString();
                        }
                    }
                }
            }

            #endregion
        }

        private void AsignarCamposDistDescuentos(bool esProm, bool regresaTotales, clsDistrDescuentos clsDistrDesctos)
        {
            // Subtotals and IVA use Math.Round with its default midpoint rule (to even). IVA is
            // SubtotalIva times IVA1/100, so a subtotal of 100 at IVA1 12 shows 12.
            txtsubtotaliva.Text = Math.Round(clsDistrDesctos.SubtotalIva, 4).ToString();
            txtsubtotalnoiva.Text = Math.Round(clsDistrDesctos.SubtotalNoIva, 4).ToString();
            txtiva.Text = Math.Round(clsDistrDesctos.SubtotalIva * (IVA1 / 100), 4).ToString();
            // When regresaTotales is false, only one discount box is written: the header discount,
            // or the promotion discount when esProm is true. The total is rebuilt from the
            // subtotals.
            if (!regresaTotales)
            {
                if (!esProm)
                    txtDescuento.Text = Math.Round(clsDistrDesctos.TotalDescCabecera, 4).ToString();
                else
                    txtDescProm.Text = Math.Round(clsDistrDesctos.TotalDescprom, 4).ToString();

                // The total uses the unrounded subtotals and IVA: 100 + 50 + 12 gives 162. It is
                // rounded to 4 places and then to 2, both away from zero, so 162.345 shows as
                // 162.35.
                decimal total = Math.Round(clsDistrDesctos.SubtotalIva + clsDistrDesctos.SubtotalNoIva + (clsDistrDesctos.SubtotalIva * (IVA1 / 100)), 4, MidpointRounding.AwayFromZero);
                txttotal.Text = Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString();
            }
            else
            {
                // When regresaTotales is true, both discount boxes are reset to "0" and the total
                // comes from ValorTotal instead of the subtotals.
                txtDescuento.Text = "0";
                txtDescProm.Text = "0";
                decimal total = Math.Round(clsDistrDesctos.ValorTotal, 4, MidpointRounding.AwayFromZero);
                txttotal.Text = Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString();  
            }
        }
    }
}
