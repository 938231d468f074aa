using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using FormasPago;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// Frequent medication's redemption (MedicacionFrecuente.frm_ArticulosDisponibles through 041's LN_MF and ws_pventa), as
    /// the payment screen and the cash screen run it when the start opens them (PuntoVenta FormasPago|ClienteEfectivo cliente
    /// articulo cantidad): what is checked is what the screen hands back to the invoice screen.
    /// </summary>
    [Collection("BaseDatos")]
    public class MedicacionFrecuenteTests
    {
        const string Bdd = "EasyGestionEmpresarial";
        // A company's RUC whose check digit fits: the cash screen checks the one the cashier types.
        const string Cliente = "1799000004001";

        static void Fila(string tabla, string clave, object valorClave, string columnas, params object[] valores)
        {
            BaseDatos.FilaEn(Bdd, tabla, clave, valorClave, columnas, valores);
        }


        static void Invocar(Control control, string metodo, object argumento)
        {
            typeof(Control).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new[] { argumento });
        }

        static T Campo<T>(Form form, string nombre)
        {
            return (T)form.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        public MedicacionFrecuenteTests()
        {
            Fila("tbl_clientes", "numero_idcliente", Cliente, "compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial",
                "002", "R", "FARMACOS FRECUENTES S.A.", 1, "", "N");
            // A bank that issues a card, that the payment screen loads.
            Fila("BCO_BANCO", "banco", "MF9", "descripcion", "BANCO MF");
            BaseDatos.FilaEn("EasyContabilidad", "bco_banco", "banco", "MF9", "descripcion", "BANCO MF");
            Fila("VTC_Frecuencia_Pago", "Banco_Emisor", "MF9", "Financiadora, Codigo_MediaNet, codigo_Financiadora, Inicio, Limite, Peridocidad, Estado",
                "MFV", "00", "MFV", 0, 0, 0, "A");
            Fila("tbl_unidadmedida", "idunidadmedida", "MFU", "unidadmedida, abreviatura", "UNIDAD", "UN");
            Fila("tbl_clases", "clase", "MF", "descripcion", "MEDICACION FRECUENTE");
            foreach (string codigo in new[] { "MF01", "MF02" })
            {
                Fila("tbl_articulos", "codigo", codigo, "descripcion, clase, linea, UNIDAD_POS, valor_POS, iva, es_psicotropico, compania, es_mf",
                    codigo == "MF01" ? "LOSARTAN MF X 30" : "LOSARTAN MF X 10", "MF", 91, "MFU", 1, "N", "N", "002", codigo == "MF01" ? "S" : "N");
                Fila("TBL_PRECIOS_SUCURSALES", "COD_ARTICULO", codigo, "COMPANIA, SUCURSAL, PRECIO_ACT, PRECIO_FACTOR, DSC_APLICADO, ENVIO_POS", "002", "003", 8.00m, 1, 0, "S");
            }
            // MF01 in the programme: buy 3, take 1 free, the prize MF02; the customer has bought 2 at another pharmacy.
            Fila("VarticuloMF", "CODIGO", "MF01", "FECHA_INICIO, FECHA_FIN, ESTADO", DateTime.Today.AddDays(-30), DateTime.Today.AddDays(30), "ACTIVO");
            Fila("TBL_ARTICULOS_PROMOCIONES", "ID_ARTICULOS_PROMOCION", 951, "CODIGO, FECHA_INICIO, FECHA_FIN, ESTADO, CANTIDAD, BONIFICACION, ES_ACUMULABLE, CODIGO_PROMOCION, DESCRIPCION",
                "MF01", DateTime.Today.AddDays(-30), DateTime.Today.AddDays(30), "ACTIVO", 3, 1, "S", 951, "LOSARTAN 3+1");
            Fila("VPREMIOS", "CODIGO", "MF02", "DESCRIPCION", "LOSARTAN MF X 10");
            Fila("VPROMOCION_PREMIOS", "CODIGO", "MF02", "ID_ARTICULOS_PROMOCION, ESTADO", "951", "ACTIVO");
            Fila("tbl_maestrofact_auxiliar", "NUMERO_FACTURA", "0090010000077", "COMPANIA, SUCURSAL, OFICINA, CODIGO_ARTICULO, CODIGO_BODEGA, TIPO_ID_CIENTE, "
                + "NUMERO_IDCLIENTE, CANTIDAD_ARTICULO, ESTADO, FECHA_FACTURA, tipo_MF", "002", "003", "009", "MF01", "009", "R", Cliente, 2, "NOPROCESADA", DateTime.Today.AddDays(-20), "CUPON");
            Fila("pv_medicosespecialidad", "mesp_id", 951, "mesp_codigo", "MEDICINA GENERAL");
            Fila("tbl_zona", "zona", "MZ", "descripcion", "PICHINCHA");
            Fila("tbl_ciudad", "ciudad", "MC", "descripcion", "QUITO");
            Fila("pv_medicos", "med_codigo", "M951", "med_tipo_idmedico, med_numero_idmedico, med_nombres, mesp_id, zona, ciudad",
                "C", "1799999951", "DR. FRECUENTE PRUEBA", 951, "MZ", "MC");
        }

        /// <summary>The doctor of the frequent medication, while the screen loads; then the prize reached, marked and accepted.</summary>
        static void Dialogo(Form f)
        {
            if (f is frmMedico)
            {
                Campo<Control>(f, "txtCod").Text = "FRECUENTE";
                Invocar(Campo<Control>(f, "txtCod"), "OnKeyPress", new KeyPressEventArgs('\r'));
                Ventana<Form>.Tecla(f, Keys.F5);
            }
            else if (f is MedicacionFrecuente.frm_ArticulosDisponibles)
            {
                DataTable disponibles = (DataTable)Campo<DataGridView>(f, "dgProductos").DataSource;
                Assert.Equal("MF02", disponibles.Rows[0]["PREMIO"]);
                disponibles.Rows[0]["MARCADO"] = true;
                Campo<Button>(f, "btnAceptar").PerformClick();
            }
        }

        /// <summary>
        /// What the screen hands back: MF02 to invoice free for MF01, on this invoice; the coupon of the redemption; the
        /// invoice of the 2 bought marked as redeemed on this one.
        /// </summary>
        static void Canjeado(string serie, DataTable articulos, DataTable cupones, DataTable cruce)
        {
            DataRow articulo = articulos.Rows[0];
            Assert.Equal("MF02", articulo["codigo"]);
            Assert.Equal("1", articulo["cantidad"]);
            Assert.Equal("MF01", articulo["codigo_original"]);
            Assert.Equal("CPMF", articulo["forma_pago"]);
            Assert.Equal(serie, articulo["numero_factura_canje"]);
            Assert.Contains(cupones.Select(), c => c["titulo"].ToString() == "CANJE MEDICACIÓN FRECUENTE" && c["codigo"].ToString() == "MF02");
            DataRow factura = cruce.Rows[0];
            Assert.Equal("0090010000077", factura["NUMERO_FACTURA"]);
            Assert.Equal("PROCESADA", factura["ESTADO"]);
            Assert.Equal(serie, factura["NUMERO_FACTURA_CANJE"]);
        }

        [Fact]
        public void Canje_DelPremioAlcanzado()
        {
            // The till's invoice sequence: the start hands the screen the new invoice's series, its next number.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM Secuencia WHERE Oficina = '001' AND NumeroSerieOficina = '001' AND tipo_doc = 'F'");
            BaseDatos.Ejecutar(Bdd, "INSERT INTO Secuencia (Compania, Sucursal, Oficina, NumeroSerieSucursal, NumeroSerieOficina, tipo_doc, IdBodega, Numero_Autorizacion_Doc, "
                + "numero_doc, estado_autorizacion, FechaInicioSistema, FechaFinSistema) VALUES ('002', '003', '001', '001', '001', 'F', '001', 'AUTMF', 500, 'Activa', @p0, @p1)",
                DateTime.Today.AddDays(-1), DateTime.Today.AddDays(30));
            frmFormasPago pago = null;
            // As the start's Main shows it, modally: the accept closes the screen and then redeems.
            string escrito = Ventana<frmFormasPago>.DesdeElInicio(Dialogo, p =>
            {
                pago = p.Form;
                Assert.True(p.Form.AceptaMF);
                // 3.00 by cheque, the rest in cash.
                p.Tecla(Keys.F4);
                p.Control<ComboBox>("cboBancoChq").SelectedValue = "MF9";
                p.Escribir("txtValorChq", "3");
                p.Escribir("txtNoChq", "000951");
                p.Escribir("txtcuentaChq", "2200951951");
                p.Escribir("txtTelefonoChq", "022555951");
                p.Escribir("txtAutorizacionChq", "MF-1");
                p.Control<ComboBox>("cboTipoDoc").SelectedIndex = 1;
                p.Control<ComboBox>("cboGenerocheque").SelectedIndex = 0;
                p.Tecla(Keys.F9);
                p.Tecla(Keys.F5);
            }, "FormasPago", Cliente, "MF01", "1");

            Assert.True(pago.bancerrar);
            Canjeado("002F0010010000501", pago.dtarticuloscanje, pago.dtcuponesMedF, pago.dtFacturasCruce);
            Assert.True(pago.EsFacturaCanjeMF);
            // What the start wrote after the screen returned: the free article, the coupon, the invoice redeemed.
            Assert.Contains("dtarticuloscanje\tMF02\t1\tPROCESADA\t", escrito);
            Assert.Contains("dtcuponesMedF\tCANJE MEDICACIÓN FRECUENTE\tMF02\t", escrito);
            Assert.Matches("dtFacturasCruce\t.*0090010000077.*PROCESADA.*002F0010010000501", escrito);
            Assert.Contains("EsFacturaCanjeMF", escrito);
        }

        [Fact]
        public void SinIpDeLaMatriz_LaPantallaDeEfectivoAbre()
        {
            const string Facturas = "EasyFacturas_Data";
            object matriz = BaseDatos.Consultar(Facturas, "SELECT tabladescripcion FROM Tablas WHERE IDTabla = 'IP_MATRIZ'").Rows[0][0];
            BaseDatos.Ejecutar(Facturas, "UPDATE Tablas SET tabladescripcion = '' WHERE IDTabla = 'IP_MATRIZ'");
            try
            {
                // No head office to ping: the cashier is told, and the screen opens with the sale's frequent medication.
                using (Ventana<frmClienteEfectivo> p = new Ventana<frmClienteEfectivo>(Dialogo, "ClienteEfectivo", Cliente, "MF01", "1"))
                {
                    Assert.Contains(p.Mensajes, m => m.Contains("Ip se Encuentra Vacia"));
                    Assert.True(p.Form.Visible);
                    Assert.Equal("8.00", p.Texto("txtTotalFactura"));
                }
            }
            finally
            {
                BaseDatos.Ejecutar(Facturas, "UPDATE Tablas SET tabladescripcion = @p0 WHERE IDTabla = 'IP_MATRIZ'", matriz);
            }
        }

        [Fact]
        public void Canje_DelPremioAlcanzado_EnLaPantallaDeEfectivo()
        {
            using (Ventana<frmClienteEfectivo> p = new Ventana<frmClienteEfectivo>(Dialogo, "ClienteEfectivo", Cliente, "MF01", "1"))
            {
                Assert.True(p.Form.AceptaMF);
                // The invoice's number, which the redemption's document ends with (002, F, establishment, till).
                p.Form.NumeroFactura = "0000502";
                // Accepting the frequent medication clears the buyer: the cashier identifies him again, and pays in cash.
                p.Escribir("txtcedula", Cliente);
                p.Enter("txtcedula");
                p.Escribir("txtPago", "10");
                p.Tecla(Keys.F5);

                Assert.True(p.Form.Aceptado);
                Canjeado("002F0010010000502", p.Form.dtarticuloscanje, p.Form.dtcuponesMedF, p.Form.dtFacturasCruce);
            }
        }
    }
}
