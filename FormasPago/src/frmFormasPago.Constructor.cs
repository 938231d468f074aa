/*
 * Builds the payment-method screen for an invoice. The constructor stores the sale's totals,
 * tables and session settings, sets up the payment table and pre-fills cash with the invoice
 * total. Unless the invoice is a rental or the server IP is "-1", it then works out which
 * promotions apply: it runs the promotion engine, drops promotions whose customer allowance is
 * used up or cannot be checked, lets the cashier confirm or enter barcodes, strips promotions
 * whose barcodes failed, resets line totals, applies the prizes and splits prize values into tax
 * bases. prepararTablasPremiosCupon must run before the prizes are worked out, because it rebuilds
 * the coupon tables they fill. Last, the constructor limits payment tabs for generic customers and
 * rental invoices and loads card, laboratory and retention data.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IngresoKardex;
using MedicacionFrecuente;
using Promociones.Reportes;
using Promociones.Clases;
using Promociones.CodigoBarra;
using FormasPago.Clases;
using Promociones;
using Generales;

namespace FormasPago
{
    #region Atributos FormaPagoCS
    public partial class frmFormasPago : Form
    {

        #region Relacionados Servicios Ventas
        #endregion
    }
    #endregion

    public partial class frmFormasPago : Form
    {

        #region Variables
        string consultaSql;

		#region Mapejo Datafast autorizacion automatica

        string autorizacionCupon;

        #endregion

        #region variables de promocion

        #region NuevosParticipanteClases

        #endregion

        DataTable dtUsuariosEspcial;

        string OBSERVACION;
        string TIPO;

        // The coupons of the invoice available to a promotion, laid out by prepararTablasPremiosCupon.
        DataTable dtCuponesFacturaDisponiblesH;

        /// <summary>
        /// Empties the coupon tables and lays out the columns of dtPremiosCupon_O and dtCuponesFacturaDisponiblesH before
        /// the prizes are worked out (ver_premiosPromociones). ver_premiosPromocionesDescuento shows the prizes' dialog.
        /// </summary>
        private void prepararTablasPremiosCupon()
        {
            // Columns are cleared along with rows, so each call rebuilds these tables from
            // nothing. dtPromocionesCupon and dtArticulosCupon are left with no columns at all
            // once this method returns.
            dtPromocionesCupon.Columns.Clear();
            dtPromocionesCupon.Rows.Clear();

            dtArticulosCupon.Columns.Clear();
            dtArticulosCupon.Rows.Clear();

            dtPremiosCupon_O.Columns.Clear();
            dtPremiosCupon_O.Rows.Clear();

            // Every column of dtPremiosCupon_O is untyped and so holds text, except TipoPremio
            // below. Code that reads values such as cantidad or Total from this table must parse
            // them itself.
            dtPremiosCupon_O.Columns.Add("idpromociones");
            dtPremiosCupon_O.Columns.Add("Codigoarticulo");
            dtPremiosCupon_O.Columns.Add("Descripcion");
            dtPremiosCupon_O.Columns.Add("cantidad");
            dtPremiosCupon_O.Columns.Add("porcentajedescuento");
            dtPremiosCupon_O.Columns.Add("maximodescuento");
            dtPremiosCupon_O.Columns.Add("valorunitario");
            dtPremiosCupon_O.Columns.Add("ValorReferencial");
            dtPremiosCupon_O.Columns.Add("Total");
            dtPremiosCupon_O.Columns.Add("OrigenPromoIntercambiable");

            // TipoPremio is the only decimal column, so row filters on it compare numbers, while
            // every other column here compares as text.
            dtPremiosCupon_O.Columns.Add("TipoPremio", System.Type.GetType("System.Decimal"));
            dtPremiosCupon_O.Columns.Add("Verificador");

            dtPremiosCupon_O.Columns.Add("cupon");
            dtPremiosCupon_O.Columns.Add("requiereCupon");

            // idpromocion is a different column from idpromociones above. The names differ by more
            // than letter case, so the DataTable keeps both.
            dtPremiosCupon_O.Columns.Add("idpromocion");
            dtPremiosCupon_O.Columns.Add("idcupones");



            // DATOS DEL CUPON
            dtCuponesFacturaDisponiblesH = new DataTable();
            // The table was created on the line above, so the fifteen columns below are added on
            // every call. Any coupon rows from an earlier call are lost with the old table.
            if (dtCuponesFacturaDisponiblesH.Columns.Count == 0)
            {
                dtCuponesFacturaDisponiblesH.Columns.Add("IDCUPON");
                dtCuponesFacturaDisponiblesH.Columns.Add("IDCAB_FACTURA");
                dtCuponesFacturaDisponiblesH.Columns.Add("IDDET_FACTURA");
                dtCuponesFacturaDisponiblesH.Columns.Add("idpromocion");
                dtCuponesFacturaDisponiblesH.Columns.Add("nombre");
                dtCuponesFacturaDisponiblesH.Columns.Add("ValordescuentoDetalle");
                dtCuponesFacturaDisponiblesH.Columns.Add("Descripcion");
                dtCuponesFacturaDisponiblesH.Columns.Add("codigoArticulo");
                dtCuponesFacturaDisponiblesH.Columns.Add("EstadoCupon");
                dtCuponesFacturaDisponiblesH.Columns.Add("pro_tipo_valor");
                dtCuponesFacturaDisponiblesH.Columns.Add("fechaGeneracion");

                dtCuponesFacturaDisponiblesH.Columns.Add("idcondicion");
                dtCuponesFacturaDisponiblesH.Columns.Add("ValorDescuento");
                
                dtCuponesFacturaDisponiblesH.Columns.Add("ContadorPromocion");
                dtCuponesFacturaDisponiblesH.Columns.Add("TipoGenerado");
            }
        }

        #endregion
        #endregion

        #region Atributos

        #endregion
        #region Datatables a utilizar CE
        #endregion

        #region Instanciar FacturaPuntoVenta con conexion
        #endregion
     
        decimal valorSobrante;
        
        // The insurance-cover boxes that limpiaCamposSeguro clears; no designer part creates them.
        System.Windows.Forms.TextBox txtCoberturaTotalSeguro, txtValorCoberturaTotalSeguro;

        /// <summary>
        /// Empties both insurance-cover boxes. Both fields must already refer to boxes, or setting
        /// Text throws.
        /// </summary>
        private void limpiaCamposSeguro() {
            txtCoberturaTotalSeguro.Text = "";
            txtValorCoberturaTotalSeguro.Text = "";
        }

        #region Instanciar Promociones
        clsDistrDescuentos clsDistrDesc1;
        #endregion
        string usuarioCheque;
        string passcheque;
        string oficina;
        string nombreOficina;
        string nombreSucursal;
        string centroCosto;

        /// <summary>
        /// Takes the invoice's totals, detail grid, tables and session values. The grid is kept by
        /// reference, while the product, client and promotion tables are copied, so the filtering
        /// done here does not change the caller's data. dtProductosAsignadosFact and
        /// dtClientesFact1 must not be null, since Copy is called on them.
        /// </summary>
        public frmFormasPago(string UbicacionLogicaNegocios,
            object Conexion,
            decimal total1,
            decimal iva,
            decimal subtotaliva,
            decimal subtotalnoiva
            , ref DataGridView dgDetalleFact,
            DataTable dtProductosAsignadosFact,
            DataTable dtClientesFact1,
            decimal IVAFormulario, 
            DataSet dsTabPromociones,
            DataTable datosFacturacion,
            string cedulaRuc,
            string oficina
            ,string idbodega
            ,string caja
            ,string usuario
       ,string sucursal
       ,string compania
       ,bool esFacturaAlquiler
       ,string tipoDocumento,
       bool sd_esPedido,
       string sd_ipServidorFarma
       ,bool esTarj
       ,string strUbicacionSistema
       ,string usuarioCheque
       , string strNombreOficina
            , string strNombreSucursal
            , string strCentroCosto
            ,int GetErroresFactura
       , string passcheque
       , string strMoneda
       , string strNombreUsuario
            )
        {
            // Must run first, because the text boxes, tabs and panels it creates are written to
            // further down.
            InitializeComponent();

            // Both calls come before any field below is assigned, so neither can rely on the
            // values the constructor stores afterwards.
            generarTablaResultadoCupoPromociones();
            crearEstructuraTableCodExternos();

            // The parameters are stored in fields first, because the proxies and checks below read
            // these fields rather than the parameters.
            EsTarjeta = esTarj;
            strUsuario = usuario;
            strSucursal = sucursal;
            strCompania = compania;
            TipoDocumento = tipoDocumento;
            strUbicacionLogicaNegocios = UbicacionLogicaNegocios;
            objConexion = Conexion;
            this.strUbicacionSistema = strUbicacionSistema;
            this.strNombreOficina = strNombreOficina;
            this.strNombreSucursal = strNombreSucursal;
            this.strCentroCosto = strCentroCosto;

            SD_EsPedido = sd_esPedido;
            sd_ipServidorF = sd_ipServidorFarma;
            this.GetErroresFactura = GetErroresFactura;
            // The cheque password, and further down the cheque user, are stored on
            // ConfiguracionGeneral rather than on this form's own fields.
            ConfiguracionGeneral.Passcheque = passcheque;
            this.strMoneda = strMoneda;
            this.strNombreUsuario = strNombreUsuario;

            // Three proxies are built on the same logic location and connection: this invoice
            // proxy, and the ones owned by the general and promotion helpers below. Each gets the
            // same order flag and server IP, so every query path treats the sale alike.
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(strUbicacionLogicaNegocios, objConexion);
            facturaPV.SD_esPedido = sd_esPedido;
            facturaPV.sd_ipServidorF = sd_ipServidorFarma;

            consultaPromociones = new clsPromociones(strUbicacionLogicaNegocios, objConexion);
            consultasGenerales = new clsGeneral(strUbicacionLogicaNegocios, objConexion);
            consultasMF = new clsMedicacionFrecuente(strUbicacionLogicaNegocios, objConexion);

            consultasGenerales.facturaPV.SD_esPedido = sd_esPedido;
            consultasGenerales.facturaPV.sd_ipServidorF = sd_ipServidorFarma;

            // These lines read the fields set from sd_esPedido and sd_ipServidorFarma above, so
            // they must stay after those assignments.
            consultaPromociones.facturaPV.SD_esPedido = SD_EsPedido;
            consultaPromociones.facturaPV.sd_ipServidorF = sd_ipServidorF;

            ConfiguracionGeneral.Usuariocheque = usuarioCheque;


            // IVA1 is the tax rate as a percentage. It is later used as 1 + IVA1 / 100 to take the
            // tax out of prize totals.
            IVA1 = IVAFormulario;
            valorSubtotalNoIva = subtotalnoiva;
            strIdBodega = idbodega;

            // This instance distributes discounts over dgDetalle below. Later it resets the grid's
            // totals before the prizes are applied again, and reports the reset total through
            // ValorTotal.
            clsDistrDesc = new FormasPago.Clases.clsDistrDescuentos();

            // DatosFormasPago runs for the office passed in, and ValorFPPar is read from the
            // helper only after that call. The call's return value is not kept here.
            consultasGenerales.DatosFormasPago(oficina, "");
            valorFPPar = consultasGenerales.ValorFPPar;

            // A null input leaves dsTablasPromociones or dtDatosPromociones with whatever it
            // already holds. A non-null input is copied, so the filtering below never touches the
            // caller's objects.
            if (dsTabPromociones != null)
                dsTablasPromociones = dsTabPromociones.Copy();
            if (datosFacturacion != null)
                dtDatosPromociones = datosFacturacion.Copy();

            cedulaCliente = cedulaRuc;

            // The card track strings and the credit-note list start empty for each new form.
            trackI = trackII = "";

            notascredito_pago = "";
            // total starts as the full invoice amount. When prizes are applied, it is replaced by
            // the grid total after regresarTotales.
            total = total1;
            ValorIva = iva;
            ValorSubtotalIva = subtotaliva;
            // The grid is the caller's own object, so the discount distribution and total resets
            // below change the invoice detail the caller sees.
            dgDetalle = dgDetalleFact;
            dtProductosAsignados = dtProductosAsignadosFact.Copy();
            dtClientesFact = dtClientesFact1.Copy();

            // The payment table's columns are untyped, so paid amounts and change are stored as
            // text and must be parsed wherever they are summed.
            dtFormasPago.Columns.Add(new DataColumn("TipoPago"));
            dtFormasPago.Columns.Add(new DataColumn("valor_pagado"));
            dtFormasPago.Columns.Add(new DataColumn("vuelto"));
            dtFormasPago.Columns.Add(new DataColumn("IDFILA"));
            dtFormasPago.Columns.Add(new DataColumn("DESCUENTO"));

            // IDFILA is the primary key, so each payment row needs its own ID. Adding a duplicate
            // ID throws.
            dtFormasPago.PrimaryKey = new DataColumn[] { dtFormasPago.Columns["IDFILA"] };

            // With EsCalravex set, the shown total is reduced by the difference from the pro-forma
            // percentage. The total is rounded to 4 decimals, and cash payment starts pre-filled
            // with the full total.
            if (EsCalravex)
                txtTotalFactura.Text = Math.Round((total - valorPorcentajeProformaDif), 4).ToString();
            else
                txtTotalFactura.Text = Math.Round(total, 4).ToString();
            // Cash starts equal to the shown total, with the same 4-decimal rounding, so accepting
            // right away pays everything in cash.
            txtEfectivo.Text = txtTotalFactura.Text;
            strOficina = oficina;

            // Keeps the starting cash text apart from the box, which the cashier can edit.
            txtEfectivoAuxiliar = txtEfectivo.Text;

            strCaja = caja;
            // The register code is padded on the left with zeros to 3 characters, so "7" becomes
            // "007". strCaja must also parse as an integer for the next line.
            codCajaRegistradora = string.Format("{0,3}", strCaja).Replace(' ', '0');

            // Convert.ToInt32 gives 0 for a null caja, which formats above as "000". The width in
            // {0,3} is only a minimum, so a code such as "1234" is kept whole.
            codCajaRegistrador = Convert.ToInt32(strCaja);

            // gen.SchemaDatosFP is given dtDatosFP. The office's payment data then comes back into
            // dtValorFormasPago from a second DatosFormasPago call, this time with strOficina,
            // which holds the same office as the oficina parameter.
            gen.SchemaDatosFP(dtDatosFP);
            dtValorFormasPago = consultasGenerales.DatosFormasPago(strOficina, "");

            // The value "-1" for the server IP skips discount distribution and all promotion
            // handling.
            if (sd_ipServidorF != "-1")
                clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, false, dtArticulosDesc, IVA1, "");


            // Rental invoices skip the whole promotion pass, and aplicaPromocion is left as it
            // was.
            if (esFacturaAlquiler == false)
            {
                if(sd_ipServidorF != "-1")
                {

                    // Both discount tables get their columns only on this path, and
                    // dtDescuentosTabla2 also gets a Porcentaje column. Their rows are cleared
                    // again before the prizes are applied, and dtDescuentosTabla is the table
                    // handed to the discount summary.
                    dtDescuentosTabla.Columns.Add("IDPROMOCIONES");
                    dtDescuentosTabla.Columns.Add("CODIGOPRODUCTO");
                    dtDescuentosTabla.Columns.Add("NOMBREPROMOCION");
                    dtDescuentosTabla.Columns.Add("Nombre");
                    dtDescuentosTabla.Columns.Add("Cantidad");
                    // Copying and then clearing rows gives dtPV_PROMOCIONES_FACTURAS the same five
                    // columns with no rows.
                    dtPV_PROMOCIONES_FACTURAS = dtDescuentosTabla.Copy();
                    dtPV_PROMOCIONES_FACTURAS.Rows.Clear();

                    dtDescuentosTabla2.Columns.Add("IDPROMOCIONES");
                    dtDescuentosTabla2.Columns.Add("CODIGOPRODUCTO");
                    dtDescuentosTabla2.Columns.Add("NOMBREPROMOCION");
                    dtDescuentosTabla2.Columns.Add("Nombre");
                    dtDescuentosTabla2.Columns.Add("Cantidad");
                    dtDescuentosTabla2.Columns.Add("Porcentaje");

                    cargarDatosPromociones();
                
                    #region Iniciar Promo con CE
                    // promoMet works on the copied promotion set. It is later given the prizes and
                    // fulfilled list for the customer check and the unique-barcode lookup.
                    promoMet = new PromocionesMethodos(strUbicacionLogicaNegocios, objConexion, dsTablasPromociones);
                    DataTable dtIp = null;


                    // The engine gets its server IP from this query, not from the
                    // sd_ipServidorFarma parameter.
                    dtIp = consultasGenerales.ObtenerIpServidor();

                    // Assumes the server query returns at least one row.
                    string sIpServidor = dtIp.Rows[0]["ipServidor"].ToString();

                    // With no invoice data rows or no promotion tables, aplicaPromocion is set
                    // false and the rest of the pass does not run.
                    if (dtDatosPromociones.Rows.Count > 0)
                    {
                        if (dsTablasPromociones.Tables.Count > 0)
                        {
                            // The engine receives the grid by reference, together with the user,
                            // office and branch stored above.
                            procesar = new Promociones.Clases.clsProcesarDatos(dtDatosPromociones, dsTablasPromociones, sIpServidor, strUsuario, strOficina, strSucursal, ref dgDetalle);
                            procesar.DesdeLoadCE = false;
                            // ValorFactura is the shown total, so it is the reduced one when
                            // EsCalravex is set. The text was produced by ToString in the same
                            // culture, so parsing it reads the value back unchanged.
                            procesar.ValorFactura = decimal.Parse(txtTotalFactura.Text);
                            // The PVP value is passed through a string and parsed back, so it must
                            // be in the current culture's decimal format.
                            procesar.ValorFacturaPVP = decimal.Parse(ValorFacturaPVP.ToString());
                            // iniciarProceso decides whether any promotion applies.
                            // DtValorPorPromocion is taken from the engine whether it does or not.
                            bool aplicapromo = procesar.iniciarProceso();

                            DtValorPorPromocion = procesar.DtValorPorPromocion;

                            // When iniciarProceso returns false, this whole block is skipped and
                            // aplicaPromocion is not assigned along this path.
                            if (aplicapromo == true)
                            {
                                // The copies separate these sets from the engine, so the removals
                                // below don't change procesar's own tables.
                                dsCondiciones = procesar.dsCondiciones.Copy();
                                dsPremios = procesar.dsPremios.Copy();
                                dtTablaResultadoPromocion = procesar.dtTablaResultadoPromocion.Copy();
                                dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.Copy();

                                // Without a PV_PROMOCIONES table no allowance check is made, and
                                // every fulfilled promotion goes on to the cashier step.
                                if (dsTablasPromociones.Tables.Contains("PV_PROMOCIONES"))
                                {
                                    DataTable dtCeFacturas = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                                    // The promotions that apply a discount or value ('D','V') are
                                    // gathered into a comma-separated ID list, later used to drop
                                    // promotions when no allowance data is available.
                                    dtCeFacturas.DefaultView.RowFilter = "pro_tipo_valor in('D','V')";
                                    dtCeFacturas = dtCeFacturas.DefaultView.ToTable().Copy();
                                    string idsPromocionesExcluidas = "";

                                    // For example, rows with IDs 4 and 7 give "4,7". With no
                                    // 'D'/'V' rows the list stays empty, and no exclusion of any
                                    // kind happens below.
                                    for (int p = 0; p < dtCeFacturas.Rows.Count; p++)
                                    {
                                        if (idsPromocionesExcluidas == "")
                                        {
                                            idsPromocionesExcluidas = dtCeFacturas.Rows[p]["IdPromociones"].ToString();
                                        }
                                        else
                                        {
                                            idsPromocionesExcluidas = idsPromocionesExcluidas + "," + dtCeFacturas.Rows[p]["IdPromociones"].ToString();
                                        }
                                    }

                                    if (idsPromocionesExcluidas != "")
                                    {
                                        // The allowance query runs only when validarenlace returns
                                        // exactly "OK". Any other answer takes the branch that
                                        // excludes every 'D'/'V' promotion.
                                        if (validarenlace() == "OK")
                                        {
                                            // Asks the server for this customer's promotion
                                            // totals. Single quotes in the ID are doubled so it
                                            // stays one literal, and a null ID is sent as an empty
                                            // string.
                                            string sql = "exec [dbo].[PA_PV_ObtenerTotalesPromociones] '" + (cedulaCliente ?? "").Replace("'", "''") + "'";

                                            // Each row read below needs idpromociones,
                                            // EstadoComparacion, ValorComparacion and
                                            // pro_tipo_valor.
                                            dtCupoPromociones = facturaPV.EjecutarConsulta(sql);

                                            // When the query returns null or no rows, the else
                                            // branch below runs while idsPromocionesExcluidas
                                            // still holds the 'D'/'V' list, so all of those
                                            // promotions are dropped.
                                            if (dtCupoPromociones != null && dtCupoPromociones.Rows.Count > 0)
                                            {
                                                dtCeFacturas = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                                                idsPromocionesExcluidas = "";
                                                for (int p = 0; p < dtCupoPromociones.Rows.Count; p++)
                                                {
                                                    // Rows marked "N" in EstadoComparacion are gathered
                                                    // into idsPromocionesExcluidas. idsPromocionesExcluidas is rebuilt from scratch here, so
                                                    // it now holds only these IDs and no longer the
                                                    // 'D'/'V' list built above.
                                                    if (dtCupoPromociones.Rows[p]["EstadoComparacion"].ToString() == "N")
                                                    {
                                                        if (idsPromocionesExcluidas == "")
                                                            idsPromocionesExcluidas = dtCupoPromociones.Rows[p]["idpromociones"].ToString();
                                                        else
                                                            idsPromocionesExcluidas = idsPromocionesExcluidas + "," + dtCupoPromociones.Rows[p]["idpromociones"].ToString();
                                                    }
                                                }
                                                // From here on only rows marked "S" are kept. Each
                                                // of them gets a row in dtResultadoCupoPromociones
                                                // that shows how much of the prize still fits in the
                                                // customer's remaining allowance.
                                                dtCupoPromociones.DefaultView.RowFilter = "EstadoComparacion='S'";
                                                dtCupoPromociones = dtCupoPromociones.DefaultView.ToTable().Copy();

                                                decimal valor_premio_total = 0;
                                                decimal valorTotalCofiguracion = 0;
                                                decimal Porcentaje = 0;

                                                // One result row is added for each "S" row.
                                                // dtResultadoCupoPromociones is not cleared here, so
                                                // these rows are added to any it already holds.
                                                for (int p = 0; p < dtCupoPromociones.Rows.Count; p++)
                                                {

                                                    DataRow fila = dtResultadoCupoPromociones.NewRow();
                                                    fila["idPromociones"] = dtCupoPromociones.Rows[p]["idPromociones"].ToString();
                                                    fila["pro_tipo_valor"] = dtCupoPromociones.Rows[p]["pro_tipo_valor"].ToString();
                                                    // Type "D" measures the prize as a money value:
                                                    // ValorDetalle, or ValorFactura when ValorDetalle is
                                                    // zero. The other types measure it as
                                                    // CantidadPremios.
                                                    if (dtCupoPromociones.Rows[p]["pro_tipo_valor"].ToString() == "D")
                                                    {

                                                            // The filter stays on DtValorPorPromocion's shared
                                                            // DefaultView after the loop. The ID is inserted
                                                            // unquoted, so it must be numeric.
                                                            DtValorPorPromocion.DefaultView.RowFilter = "idpromociones=" + dtCupoPromociones.Rows[p]["idPromociones"].ToString();
                                                            dtValorPorPromocionAux = DtValorPorPromocion.DefaultView.ToTable().Copy();

                                                            if (dtValorPorPromocionAux != null && dtValorPorPromocionAux.Rows.Count > 0)
                                                            {
                                                                // decimal.Parse throws on empty text, so a null
                                                                // ValorDetalle or ValorFactura stops the
                                                                // constructor.
                                                                valor_premio_total = decimal.Parse(dtValorPorPromocionAux.Rows[0]["ValorDetalle"].ToString());
                                                                // For example, a ValorDetalle of 0 with a
                                                                // ValorFactura of 15 makes the prize count as 15.
                                                                if (valor_premio_total == 0)
                                                                {
                                                                    valor_premio_total = decimal.Parse(dtValorPorPromocionAux.Rows[0]["ValorFactura"].ToString());
                                                                }
                                                            }
                                                            else
                                                                valor_premio_total = 0;

                                                        // ValorComparacion must parse as a decimal. It is
                                                        // set against the prize on the next lines.
                                                        valorTotalCofiguracion = decimal.Parse(dtCupoPromociones.Rows[p]["ValorComparacion"].ToString());

                                                        fila["ValorCompleto"] = valor_premio_total;
                                                        // A negative valorNeto means the prize is larger
                                                        // than the allowance.
                                                        decimal valorNeto = valorTotalCofiguracion - valor_premio_total;
                                                        // If the allowance (ValorComparacion) covers the
                                                        // prize, the full prize is kept at 100%. For
                                                        // example, an allowance of 10 and a prize of 8 gives
                                                        // a net of 8 at 100%.
                                                        if (valorNeto >= 0)
                                                        {
                                                            fila["valorNeto"] = valor_premio_total;
                                                            fila["PorcentajeNeto"] = "100";
                                                        }
                                                        else
                                                        {
                                                            // When the allowance is short, the net becomes the
                                                            // absolute value of the allowance and is shown as a
                                                            // percentage of the prize. For example, an allowance
                                                            // of 6 and a prize of 8 gives 6 and 75%. A prize of
                                                            // zero cannot reach this branch, because the
                                                            // allowance would then have to be negative; in that
                                                            // case the division would throw.
                                                            valorNeto = valorTotalCofiguracion;
                                                            // Math.Abs changes nothing for a positive allowance.
                                                            // It only matters when ValorComparacion itself is
                                                            // negative, and then the stored net is positive.
                                                            valorNeto = Math.Abs(valorNeto);
                                                            fila["valorNeto"] = valorNeto;

                                                            // With an allowance of 6 and a prize of 8, 6 * 100 /
                                                            // 8 gives 75. Decimal division keeps fractions, so 1
                                                            // out of 3 gives 33.33 and so on.
                                                            valorNeto = (valorNeto * 100) / valor_premio_total;

                                                            // This column name differs from "PorcentajeNeto"
                                                            // only in case. DataRow column lookup falls back to
                                                            // a case-insensitive match, so it resolves to the
                                                            // same column.
                                                            fila["POrcentajeNeto"] = valorNeto.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                            DtValorPorPromocion.DefaultView.RowFilter = "idpromociones=" + dtCupoPromociones.Rows[p]["idPromociones"].ToString();
                                                            dtValorPorPromocionAux = DtValorPorPromocion.DefaultView.ToTable().Copy();

                                                            if (dtValorPorPromocionAux != null && dtValorPorPromocionAux.Rows.Count > 0)
                                                            {
                                                                // For any type other than "D", the prize size is the
                                                                // count in CantidadPremios, read the same way as
                                                                // ValorDetalle above.
                                                                valor_premio_total = decimal.Parse(dtValorPorPromocionAux.Rows[0]["CantidadPremios"].ToString());

                                                            }
                                                            else
                                                                valor_premio_total = 0;
                                                        
                                                        valorTotalCofiguracion = decimal.Parse(dtCupoPromociones.Rows[p]["ValorComparacion"].ToString());

                                                        fila["ValorCompleto"] = valor_premio_total;

                                                        decimal valorNeto = valorTotalCofiguracion - valor_premio_total;
                                                        if (valorNeto >= 0)
                                                        {
                                                            fila["valorNeto"] = valor_premio_total;

                                                            fila["PorcentajeNeto"] = "100";
                                                        }
                                                        else
                                                        {
                                                            // The same allowance split as the "D" branch,
                                                            // applied to prize counts. For example, an allowance
                                                            // of 2 against 4 prizes gives 2 and 50%.
                                                            valorNeto = valorTotalCofiguracion;
                                                            valorNeto = Math.Abs(valorNeto);
                                                            fila["valorNeto"] = valorNeto;

                                                            // With an allowance of 0 and 4 prizes, the net is 0
                                                            // and the percentage is 0.
                                                            valorNeto = (valorNeto * 100) / valor_premio_total;

                                                            fila["PorcentajeNeto"] = valorNeto.ToString();
                                                        }
                                                    }
                                                    dtResultadoCupoPromociones.Rows.Add(fila);
                                                }

                                                // Promotions whose allowance is used up (the "N"
                                                // rows) are removed from the fulfilled list, from
                                                // the result table, and from the per-promotion
                                                // condition and prize sets. idsPromocionesExcluidas is used as a raw
                                                // list inside "not in(...)", so every ID must be
                                                // numeric.
                                                if (idsPromocionesExcluidas != "")
                                                {
                                                    if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                                    {
                                                        // The ID list is spliced into the filter text, so
                                                        // "4,7" yields the filter idpromociones not in(4,7).
                                                        dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + idsPromocionesExcluidas + ")";
                                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                                        // The result table is filtered only when the
                                                        // fulfilled list has rows. Both tables are replaced
                                                        // by new tables built from their filtered views.
                                                        dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + idsPromocionesExcluidas + ")";
                                                        dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                        if (dtPromocionesCumplidas.Rows.Count > 0)
                                                        {
                                                            // For example, with promotions 3 and 9 still
                                                            // fulfilled, only tables Promocion_3 and Promocion_9
                                                            // are carried over. A fulfilled promotion with no
                                                            // table in the set is skipped.
                                                            DataSet dsNuevo = new DataSet();
                                                            for (int pr = 0; pr < dtPromocionesCumplidas.Rows.Count; pr++)
                                                            {
                                                                // The condition and prize sets are rebuilt so they
                                                                // keep only the "Promocion_<id>" tables of
                                                                // promotions still fulfilled. If none remain, both
                                                                // sets become empty.
                                                                if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()))
                                                                {
                                                                    dsNuevo.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()].Copy());
                                                                }
                                                            }
                                                            // The copy becomes dsCondiciones, so the temporary
                                                            // set can be reused for the prize pass that follows.
                                                            dsCondiciones = dsNuevo.Copy();


                                                            dsNuevo = new DataSet();
                                                            for (int pr = 0; pr < dtPromocionesCumplidas.Rows.Count; pr++)
                                                            {
                                                                if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()))
                                                                {
                                                                    dsNuevo.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()].Copy());
                                                                }
                                                            }
                                                            dsPremios = dsNuevo.Copy();


                                                        }
                                                        else
                                                        {
                                                            // When every fulfilled promotion was excluded, both
                                                            // sets are emptied so that no conditions or prizes
                                                            // remain.
                                                            dsCondiciones = new DataSet();
                                                            dsPremios = new DataSet();
                                                        }
                                                    }
                                                }

                                            }
                                            else
                                                if (idsPromocionesExcluidas != "")
                                                {
                                                    // The same trimming of the fulfilled list, result
                                                    // table, condition set and prize set as in the
                                                    // branch above.
                                                    if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                                    {
                                                        dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + idsPromocionesExcluidas + ")";
                                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                                        dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + idsPromocionesExcluidas + ")";
                                                        dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                        if (dtPromocionesCumplidas.Rows.Count > 0)
                                                        {
                                                            DataSet dsNuevo = new DataSet();
                                                            for (int pr = 0; pr < dtPromocionesCumplidas.Rows.Count; pr++)
                                                            {
                                                                if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()))
                                                                {
                                                                    dsNuevo.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()].Copy());
                                                                }
                                                            }
                                                            dsCondiciones = dsNuevo.Copy();


                                                            dsNuevo = new DataSet();
                                                            for (int pr = 0; pr < dtPromocionesCumplidas.Rows.Count; pr++)
                                                            {
                                                                if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()))
                                                                {
                                                                    dsNuevo.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()].Copy());
                                                                }
                                                            }
                                                            dsPremios = dsNuevo.Copy();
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
                                            #region Excluir promociones que ya estan utilizadas
                                            // The link check failed, so there is no allowance
                                            // data. All 'D'/'V' promotions are excluded from this
                                            // sale.
                                            if (idsPromocionesExcluidas != "")
                                            {
                                                // The same trimming again, here with the full
                                                // 'D'/'V' list.
                                                if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                                {
                                                    dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + idsPromocionesExcluidas + ")";
                                                    dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                                    dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + idsPromocionesExcluidas + ")";
                                                    dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                    if (dtPromocionesCumplidas.Rows.Count > 0)
                                                    {
                                                        DataSet dsNuevo = new DataSet();
                                                        for (int pr = 0; pr < dtPromocionesCumplidas.Rows.Count; pr++)
                                                        {
                                                            if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()))
                                                            {
                                                                dsNuevo.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()].Copy());
                                                            }
                                                        }
                                                        dsCondiciones = dsNuevo.Copy();


                                                        dsNuevo = new DataSet();
                                                        for (int pr = 0; pr < dtPromocionesCumplidas.Rows.Count; pr++)
                                                        {
                                                            if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()))
                                                            {
                                                                dsNuevo.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[pr]["idPromociones"].ToString()].Copy());
                                                            }
                                                        }
                                                        dsPremios = dsNuevo.Copy();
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



                                    }

                                }



                                // dsPremios1 and dtPromocionesCumplidasAux are taken after the
                                // exclusions, so they stay in step with the filtered lists.
                                dsPremios1 = dsPremios.Copy();

                                // dtPromocionesCumplidasAux is a copy taken before the cashier
                                // step. After this point it changes only when barcodes fail.
                                dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();

                                // When no promotion is left after the exclusions, aplicaPromocion
                                // is set false and the cashier is never asked.
                                if (dtPromocionesCumplidas.Rows.Count > 0)
                                {
                                    aplicaPromocion = true;
                                    // promocionProforma takes the same true value as
                                    // aplicaPromocion.
                                    promocionProforma = aplicaPromocion;

                                    // Promotions that validate by barcode (S, E, T, I, F) go to
                                    // the barcode entry dialog as its first table. The full
                                    // fulfilled list goes as its second table.
                                    dtPromocionesCumplidas.DefaultView.RowFilter = "pro_valida_codigo_barra='S' or pro_valida_codigo_barra='E' or pro_valida_codigo_barra='T' or pro_valida_codigo_barra='I' or pro_valida_codigo_barra='F'";
                                    DataTable dtPro = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                    // The dialog is created in every case. Whether it is shown or
                                    // run silently is decided below.
                                    frmIngresarCodigoBarra IngCode = new frmIngresarCodigoBarra(dtPro, dtPromocionesCumplidas);
                                    
                                    // The dialog gets its own copy of the promotion tables.
                                    IngCode.dsTablasPromociones = dsTablasPromociones.Copy();
                                    Boolean hayalert = false;

                                    // This pass looks only at promotions that don't ask the
                                    // cashier. It reads the prizes of the first such row
                                    // (dtPromocionesSinPregunta.Rows[0]) for every row in the loop. A missing prize
                                    // table throws, and the catch then forces the dialog to show.
                                    dtPromocionesCumplidas.DefaultView.RowFilter = "pro_pregunta_promocion='N'";
                                    // This filter stays on dtPromocionesCumplidas.DefaultView. The
                                    // second loop below reads the table's Rows, which a view
                                    // filter does not affect, so that loop sees every fulfilled
                                    // promotion.
                                    DataTable dtPromocionesSinPregunta = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                    foreach (DataRow dr_promo_sp in dtPromocionesSinPregunta.Rows)
                                    {
                                        // A row is looked at only when it needs no S or E barcode,
                                        // has no prerequisite (idrequisitoprevio "0"), needs no
                                        // lab coupon and has no extra value.
                                        if (dr_promo_sp["pro_pregunta_promocion"].ToString() == "N" && dr_promo_sp["Pro_valida_codigo_barra"].ToString() != "S" && dr_promo_sp["Pro_valida_codigo_barra"].ToString() != "E" &&
                                            dr_promo_sp["idrequisitoprevio"].ToString() == "0" && dr_promo_sp["RequiereCupLaboratorio"].ToString() == "N" && dr_promo_sp["ValorExtrapromocion"].ToString() == "0")
                                        {

                                                try
                                                {
                                                    DataTable dtPremiosPromocion = dsPremios1.Tables["Promocion_" + dtPromocionesSinPregunta.Rows[0]["idpromociones"].ToString()].Copy();

                                                    if (dtPremiosPromocion.Rows.Count > 0)
                                                    {
                                                        foreach (DataRow dr in dtPremiosPromocion.Rows)
                                                        {
                                                            // Prizes with article code "001" are left out of
                                                            // this check.
                                                            if (dr["codigoArticulo"].ToString() != "001")
                                                            {
                                                                if (dr_promo_sp["Pro_valida_codigo_barra"].ToString() == "S" || dr_promo_sp["Pro_valida_codigo_barra"].ToString() == "E" ||
                                                                    dr_promo_sp["idrequisitoprevio"].ToString() != "0" || dr_promo_sp["RequiereCupLaboratorio"].ToString() == "S" || dr_promo_sp["ValorExtrapromocion"].ToString() != "0")
                                                                {
                                                                    hayalert = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                    hayalert = true;
                                                }

                                            
                                        }
                                    }


                                    // Any promotion that asks the cashier (S or blank), needs a
                                    // barcode, has a prerequisite, needs a lab coupon or has an
                                    // extra value forces the dialog. Otherwise the prompts run
                                    // silently and are treated as accepted.
                                    foreach (DataRow dr_promo_sp in dtPromocionesCumplidas.Rows)
                                    {
                                        // A blank pro_pregunta_promocion counts the same as "S".
                                        if (dr_promo_sp["pro_pregunta_promocion"].ToString() == "S" || dr_promo_sp["pro_pregunta_promocion"].ToString() == ""
                                            || dr_promo_sp["Pro_valida_codigo_barra"].ToString() == "S" || dr_promo_sp["Pro_valida_codigo_barra"].ToString() == "E" || dr_promo_sp["idrequisitoprevio"].ToString() != "0" || dr_promo_sp["RequiereCupLaboratorio"].ToString() == "S" || dr_promo_sp["ValorExtrapromocion"].ToString() != "0")
                                        {
                                            hayalert = true;
                                        }
                                    }


                                    DialogResult respuestaPromocion;
                                    if (hayalert)
                                    {
                                        // The dialog is modal, and IngCode.resultado carries the
                                        // cashier's Yes or No.
                                        IngCode.ShowDialog();
                                        respuestaPromocion = IngCode.resultado;
                                    }
                                    else
                                    {
                                        // Without the dialog, inicio_Promociones runs first and
                                        // FunSi then runs the accept path, so the answer is set to
                                        // Yes directly.
                                        IngCode.inicio_Promociones();
                                        respuestaPromocion = DialogResult.Yes;
                                        IngCode.FunSi();
                                    }

                                    // If the cashier declines, promotions that don't ask ("N") are
                                    // kept in lstPromocionSinPregunta. All other promotions go
                                    // into limitador.
                                    string limitador = "";
                                    // For example, on No with promotion 3 marked "N" and promotion
                                    // 5 marked "S", 3 goes to lstPromocionSinPregunta and
                                    // limitador becomes "5". On Yes, every promotion goes into
                                    // limitador.
                                    for (int p = 0; p < dtPromocionesCumplidas.Rows.Count; p++)
                                    {
                                        if (respuestaPromocion == DialogResult.No && dtPromocionesCumplidas.Rows[p]["pro_pregunta_promocion"].ToString() == "N")
                                        {
                                            lstPromocionSinPregunta.Add(dtPromocionesCumplidas.Rows[p]["idpromociones"].ToString());
                                        }
                                        else
                                        {
                                            if (limitador == "")
                                                limitador = dtPromocionesCumplidas.Rows[p]["idpromociones"].ToString();
                                            else
                                                limitador = limitador + "," + dtPromocionesCumplidas.Rows[p]["idpromociones"].ToString();
                                        }
                                    }

                                    // On "No", promotions that don't ask still apply. Every asked
                                    // promotion is filtered out, and the answer is turned into
                                    // "Yes" so processing goes on with just those.
                                    if (respuestaPromocion == DialogResult.No && lstPromocionSinPregunta.Count > 0)
                                    {
                                        // An empty limitador means every fulfilled promotion was
                                        // an "N" one, so the list is kept whole.
                                        if (limitador != "")
                                        {
                                            // In the example above, the filter not in(5) leaves
                                            // only promotion 3.
                                            dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + limitador + ")";
                                            dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable();
                                        }
                                        // A No with no "N" promotions stays No and reaches the
                                        // else below, which sets aplicaPromocion false.
                                        respuestaPromocion = DialogResult.Yes;
                                    }

                                    if (respuestaPromocion == DialogResult.Yes)
                                    {
                                        // dtPro is replaced by the dialog's own fulfilled list,
                                        // which holds what the cashier entered, and the barcode
                                        // checks read that list.
                                        dtPro = IngCode.dtPromocionesCumplidas.Copy();
                                        // prCodBarras lists the promotions whose barcode check
                                        // failed. They are stripped below from every promotion
                                        // table and set, including the auxiliary copies.
                                        List<string> prCodBarras = verificarPromocionesCodigoBarras(dtPro);
                                        // lstPromCBUnica comes from promoMet for the same list.
                                        lstPromCBUnica = promoMet.promocionesCumplidasCbUnica(dtPro);
                                        lstPromoCBSintarjeta = prCodBarras;

                                        // The warning needs both a failed barcode and a true
                                        // result from gen.confirmarMensaje for dtPro.
                                        if (prCodBarras.Count > 0 && gen.confirmarMensaje(dtPro))
                                        {
                                            MessageBox.Show("Algunos códigos de barra ingresados no son los correctos.\nO no fueron ingresados.", "Promociones", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }

                                        // promoMet is given the current prizes and fulfilled list
                                        // before verificarClientePromociones runs, and the
                                        // fulfilled list is taken back from promoMet afterwards.
                                        promocionYESNO = respuestaPromocion;
                                        promoMet.DsPremios = dsPremios;
                                        promoMet.DtPromocionesCumplidas = dtPromocionesCumplidas;
                                        promoMet.esTarjetaDescuento = EsTarjeta;
                                        // When the customer check returns false, none of the steps
                                        // below run and aplicaPromocion keeps the true value set
                                        // earlier.
                                        if (promoMet.verificarClientePromociones(cedulaCliente))
                                        {
                                            dtPromocionesCumplidas = promoMet.dtPromocionesCumplidas.Copy();

                                            // Failed IDs are removed one at a time, so for IDs 4
                                            // and 7 each list is filtered twice, first with not
                                            // in(4) and then with not in(7).
                                            for (int nIn = 0; nIn < prCodBarras.Count; nIn++)
                                            {
                                                // Table names are written here with "PROMOCION_",
                                                // while above they are "Promocion_". DataSet table
                                                // lookup is case-insensitive when the names differ
                                                // only in case, so both spellings match the same
                                                // table.
                                                if (dsCondiciones.Tables.Contains("PROMOCION_" + prCodBarras[nIn]))
                                                    dsCondiciones.Tables.Remove("PROMOCION_" + prCodBarras[nIn]);

                                                if (dsPremios.Tables.Contains("PROMOCION_" + prCodBarras[nIn]))
                                                    dsPremios.Tables.Remove("PROMOCION_" + prCodBarras[nIn]);

                                                dtTablaResultadoPromocion.DefaultView.RowFilter = "IDPROMOCIONES not in(" + prCodBarras[nIn] + ")";
                                                dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + prCodBarras[nIn] + ")";
                                                dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();


                                                if (dsPremios1.Tables.Contains("PROMOCION_" + prCodBarras[nIn]))
                                                    dsPremios1.Tables.Remove("PROMOCION_" + prCodBarras[nIn]);

                                                dtPromocionesCumplidasAux.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + prCodBarras[nIn] + ")";
                                                dtPromocionesCumplidasAux = dtPromocionesCumplidasAux.DefaultView.ToTable().Copy();


                                            }

                                            // When there are unique-barcode promotions, only those
                                            // stay in the fulfilled list, and all other fulfilled
                                            // promotions are dropped.
                                            if (lstPromCBUnica.Count > 0)
                                            {
                                                string idpromoU = "";
                                                for (int nIn = 0; nIn < lstPromCBUnica.Count; nIn++)
                                                {
                                                    if (idpromoU == "")
                                                        idpromoU = lstPromCBUnica[nIn];
                                                    else
                                                        idpromoU = idpromoU + "," + lstPromCBUnica[nIn];
                                                }
                                                // For unique-barcode IDs 2 and 6 the filter is
                                                // idpromociones in(2,6), so every other fulfilled
                                                // promotion is dropped, including ones that passed
                                                // their own check.
                                                dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones in(" + idpromoU + ")";
                                                dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                            }



                                            // When the barcode and customer steps leave nothing,
                                            // the promotion is marked as not applied and the
                                            // cashier's answer is still kept.
                                            if (dtPromocionesCumplidas.Rows.Count > 0)
                                            {
                                                #region Cargar promociones a descuento

                                                // Rebuilds the coupon tables before
                                                // ver_premiosPromociones works out the prizes below.
                                                prepararTablasPremiosCupon();
                                                //Separar cupones qse generaron de forma externa
                                                for (int i = 0; i < dtArticulosCupon.Rows.Count; i++)
                                                {
                                                    // Coupons marked "C" are treated as already holding
                                                    // a coupon ("S") before the prizes are worked out.
                                                    if (dtArticulosCupon.Rows[i]["TieneCupon"].ToString() == "C")
                                                    {
                                                        dtArticulosCupon.Rows[i]["TieneCupon"] = "S";
                                                    }
                                                }

                                                // Rows from any earlier fill are removed, while the
                                                // columns set up above stay.
                                                dtDescuentosTabla.Rows.Clear();
                                                dtDescuentosTabla2.Rows.Clear();

                                                // Line totals are reset through regresarTotales
                                                // before the prizes are applied again, so the
                                                // discount is not stacked on top of an earlier one.
                                                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                                // From here on, total is the grid total after the
                                                // reset.
                                                decimal newTotal = clsDistrDesc.ValorTotal;
                                                total = newTotal;

                                                // ver_premiosPromociones works on the rebuilt tables
                                                // and the reset grid. totalDescuento and
                                                // banCancelarpromociones are read right after it.
                                                ver_premiosPromociones();
                                                // This is set just before the check below, so that
                                                // check depends only on the discount amount and the
                                                // cancel flag.
                                                esClienteEspecifico = true;

                                                // The discount summary is shown only when there is a
                                                // positive discount and promotions weren't
                                                // cancelled. The total is rounded half away from
                                                // zero to 2 decimals first.
                                                if (totalDescuento > 0 && esClienteEspecifico && !banCancelarpromociones)
                                                {
                                                    totalDescuento = Math.Round(totalDescuento, 2, MidpointRounding.AwayFromZero);
                                                    // The summary dialog is given dtDescuentosTabla and
                                                    // shown modally.
                                                    frmVerPromocionesDescuento verPromo = new frmVerPromocionesDescuento(dtDescuentosTabla);
                                                    verPromo.ShowDialog();

                                                    // valorAnteriorDescuento gets the rounded total only
                                                    // when the summary was shown.
                                                    valorAnteriorDescuento = totalDescuento;
                                                }

                                                #endregion

                                                #region calculo de base imponible
                                                // Each prize is split into tax bases according to
                                                // its IVA flag. A coupon-bound prize counts only
                                                // when it has its coupon. Flag "0" adds the whole
                                                // VTotal to base0. Flag "1" divides by 1 + IVA1 / 100:
                                                // with IVA1 12, VTotal 11.20 gives a base of 10.0000
                                                // and IVA of 1.2000.
                                                // Only the first matching IVA row is used, then the
                                                // loop breaks.
                                                decimal ValorPremios = 0;
                                                // base0, base12 and valorExtraIva are added to and
                                                // never reset here, so they keep any amounts they
                                                // already held.
                                                if (dtPremios != null && dtPremios.Rows.Count > 0)
                                                {
                                                    for (int d = 0; d < dtPremios.Rows.Count; d++)
                                                    {
                                                        // A coupon-bound prize without its coupon adds
                                                        // nothing to any base.
                                                        if (dtPremios.Rows[d]["REQUIERECUPON"].ToString() == "S")
                                                        {
                                                            if (dtPremios.Rows[d]["TIENECUPON"].ToString() == "S")
                                                            {
                                                                for (int c = 0; c < dtPremiosIva.Rows.Count; c++)
                                                                {
                                                                    if (dtPremios.Rows[d]["CODIGOARTICULO"].ToString() == dtPremiosIva.Rows[c]["CODIGOARTICULO"].ToString() &&
                                                                        dtPremios.Rows[d]["idpromociones"].ToString() == dtPremiosIva.Rows[c]["IDPROMOCIONES"].ToString())
                                                                    {
                                                                        // An IVA flag other than "0" or "1" matches no case,
                                                                        // but the loop still breaks, so that prize adds
                                                                        // nothing.
                                                                        switch (dtPremiosIva.Rows[c]["iva"].ToString())
                                                                        {
                                                                            case "0":
                                                                                base0 = base0 + decimal.Parse(dtPremios.Rows[d]["VTotal"].ToString());
                                                                                break;
                                                                            case "1":
                                                                                // VTotal is rounded to 4 places before and after the
                                                                                // tax is taken out. The tax part is VTotal minus the
                                                                                // rounded base.
                                                                                ValorPremios = Math.Round(decimal.Parse(dtPremios.Rows[d]["VTotal"].ToString()), 4);
                                                                                ValorPremios = Math.Round(ValorPremios / (1 + IVA1 / 100), 4);

                                                                                base12 = base12 + ValorPremios;

                                                                                //valor iva
                                                                                ValorPremios = Math.Round(decimal.Parse(dtPremios.Rows[d]["VTotal"].ToString()) - ValorPremios, 4);

                                                                                //total iva
                                                                                valorExtraIva = valorExtraIva + ValorPremios;
                                                                                break;
                                                                        }
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Prizes that don't need a coupon are always
                                                            // counted, using the same match on article code and
                                                            // promotion ID.
                                                            for (int c = 0; c < dtPremiosIva.Rows.Count; c++)
                                                            {
                                                                if (dtPremios.Rows[d]["CODIGOARTICULO"].ToString() == dtPremiosIva.Rows[c]["CODIGOARTICULO"].ToString() &&
                                                                     dtPremios.Rows[d]["idpromociones"].ToString() == dtPremiosIva.Rows[c]["IDPROMOCIONES"].ToString())
                                                                {
                                                                    switch (dtPremiosIva.Rows[c]["iva"].ToString())
                                                                    {
                                                                        case "0":

                                                                            base0 = base0 + decimal.Parse(dtPremios.Rows[d]["VTotal"].ToString());
                                                                            break;
                                                                        case "1":

                                                                            ValorPremios = Math.Round(decimal.Parse(dtPremios.Rows[d]["VTotal"].ToString()), 4);
                                                                            ValorPremios = Math.Round(ValorPremios / (1 + IVA1 / 100), 4);

                                                                            base12 = base12 + ValorPremios;

                                                                            //valor iva
                                                                            ValorPremios = Math.Round(decimal.Parse(dtPremios.Rows[d]["VTotal"].ToString()) - ValorPremios, 4);

                                                                            //total iva
                                                                            valorExtraIva = valorExtraIva + ValorPremios;
                                                                            break;
                                                                    }
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            else
                                            {
                                                // The answer is still stored in promocionYESNO even
                                                // when nothing is left to apply.
                                                aplicaPromocion = false;
                                                promocionYESNO = respuestaPromocion;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Reached on a No when no promotion runs without asking.
                                        // The No is kept in promocionYESNO.
                                        aplicaPromocion = false;
                                        promocionYESNO = respuestaPromocion;
                                    }


                                }
                                else
                                {
                                    // Reached when no fulfilled promotion remains after the
                                    // allowance exclusions.
                                    aplicaPromocion = false;
                                }
                            }
                        }
                        else aplicaPromocion = false;
                    }
                    else aplicaPromocion = false;

                    #endregion
                }
            }

            // Customer IDs that start with "999" (generic customers) can't pay by agreement,
            // cheque, credit or card, so the screen opens on the credit-note tab. This throws when
            // the ID is shorter than 3 characters or dtClientesFact has no rows.
            if (dtClientesFact.Rows[0]["numero_idcliente"].ToString().Substring(0, 3).Equals("999"))
            {
                // The panels are disabled, not hidden. The credit-note tab is selected and focus
                // is moved to its text box. The last Focus call decides where the cursor lands.
                pConvenio.Enabled = pCheques.Enabled = pcredito.Enabled = pTarjetas.Enabled = false;
                tabFormasPago.SelectedTab = tabNotasCredito;
                tabNotasCredito.Focus();
                txtNotaCredito.Focus();
            }

            // Rental invoices can't use agreement or credit payment.
            if (es_factura_alquiler.Equals("SI"))
            {
                pConvenio.Enabled = pcredito.Enabled = false;
            }
            // The card-and-cash form is built for the oficina parameter, the same office given to
            // DatosFormasPago earlier.
            TarjEfect = new frmTarjetaEfectivo(strUbicacionLogicaNegocios, objConexion, oficina);
            dtLaboratorioConsentimiento = consultasMF.CargarLaboratoriosConsentimiento();
            // EsCalravex is cleared only here, after the shown total has already been worked out
            // from its earlier value.
            EsCalravex = false;
            // The filter text is passed with a leading space and selects rows whose pcr_aplica_pos
            // is 'S'.
            dtGE_PAR_ComprobantesRetencion = facturaPV.Obtener_PARComprobantesRetencion(" pcr_aplica_pos='S'", "");

        }













    }
}
