/*
 * Drives the point-of-sale data layer, LD_Promociones, through a remote component. Each fact
 * registers a server name in PV_IPSERVIDOR that points at a component on this machine, then builds
 * its invoice or sale with helpers from the other test classes and checks the rows the save left
 * behind. Two facts save a sale that carries a phone top-up and check the reply the top-up service
 * gave, including what happens when the same sale is sent again. Each fact uses its own office
 * code (F14, O15, O16), so their rows stay apart.
 */
using System;
using System.Data;
using LogicaDatos_PV;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// The jobs that reach the maker's other services through the project's clients, at the addresses of the settings and
    /// of database/: 014's invoicing (stubs/FarmaInvoincing), 021's top-ups (stubs/wcfRecargas), 016's credit service
    /// (stubs/WS_Credito).
    /// </summary>
    [Collection("BaseDatos")]
    public class ServiciosTests
    {
        const string Db = "EasyGestionEmpresarial";

        [Fact]
        public void Factura_ElServicioDeFacturacionLaGuardaYMueveLaSecuencia()
        {
            // Seeds the payment methods that the invoice's payment row refers to.
            FacturacionTests.FormasDePago();
            // The point-of-sale server pos14 sends its invoices to the invoicing service of this machine.
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('pos14', '127.0.0.1:8082', '02', 'F14')");
            // The sequence of office F14 is left at 40, so the invoice numbered 41 is the next
            // one; its series is 014, then 003, then 41 padded to nine digits.
            BaseDatos.Ejecutar(Db, "INSERT INTO Secuencia (Compania, Sucursal, Oficina, NumeroSerieSucursal, NumeroSerieOficina, tipo_doc, IdBodega, Numero_Autorizacion_Doc, "
                + "numero_doc, estado_secuencia) VALUES ('01', '02', 'F14', '014', '003', 'F', 'B1', 'AUT14', 40, 'ACTIVA')");
            // The invoice of F14 numbered 41 sells article ART14 paid with EFE for 11.20, the
            // total checked in two tables below.
            DataSet factura = FacturacionTests.Factura("F14", 41, "014003000000041", "ART14", "EFE", "11.20");

            // generaXML gets the invoice's tables 1 to 3 and the server name pos14, which the
            // routing row above sends to this machine's component.
            bool grabada = new LD_Promociones("PUNTOVENTA", "CONPVEASY").generaXML(factura.Tables[1], factura.Tables[2], factura.Tables[3], "pos14", "", "10.0.0.14");

            Assert.True(grabada);
            Assert.Equal(11.20m, Convert.ToDecimal(BaseDatos.Consultar(Db, "SELECT totalfactura FROM tbl_maestrofact WHERE Serie_Factura = '014003000000041'").Rows[0][0]));
            Assert.Equal(11.20m, Convert.ToDecimal(BaseDatos.Consultar(Db, "SELECT Valor FROM tbl_desglosecanc WHERE Serie_Factura = '014003000000041'").Rows[0][0]));
            // numero_doc must come back as a long for this Equal to pass, and its value shows that
            // the sequence moved from 40 to 41.
            Assert.Equal(41L, BaseDatos.Consultar(Db, "SELECT numero_doc FROM Secuencia WHERE Oficina = 'F14'").Rows[0][0]);
        }
        [Fact]
        public void Venta_ConRecargaLaHaceElServicioDeRecargasYSeFactura()
        {
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("V15", "O15", 20);
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('pos15', '127.0.0.1:8082', '02', 'O15')");
            DataSet venta = VentaConRecarga("O15", 15, "V15", true, "0991234567");
            // Table 7 of the sale holds the invoice header with its series.
            string serie = venta.Tables[7].Rows[0]["Serie_Factura"].ToString();
            string resultado = "";

            // resultado is passed by reference and receives the top-up service's reply.
            bool grabada = new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(venta, new DataSet(), false, "pos15", "N", "10.0.0.15", ref resultado);

            Assert.True(grabada, resultado);
            Assert.StartsWith("ok|", resultado);
            // The top-up row is filed under the prefix "002F" plus the invoice series, with
            // provider 'B'.
            DataRow recarga = BaseDatos.Consultar(Db, "SELECT rec_autorizacion, rec_respuesta FROM PV_Recargas WHERE rec_serie_factura = @p0 AND rec_proveedor = 'B'", "002F" + serie).Rows[0];
            // The reply is kept verbatim and ends with the authorization that is kept beside it.
            Assert.Equal(resultado, recarga["rec_respuesta"]);
            Assert.EndsWith(recarga["rec_autorizacion"].ToString(), resultado);
            Assert.Single(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestrofact WHERE Serie_Factura = @p0", serie).Rows);
        }
        [Fact]
        public void Venta_ConRecargaReenviadaGuardaElNumeroQueObtuvoYLaSiguienteOtro()
        {
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("V16", "O16", 20);
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('pos16', '127.0.0.1:8082', '02', 'O16')");
            string primera = "", reenviada = "", otra = "";

            // Without reprint rows the sale is undone after its top-up, and the cashier sends it again.
            Assert.False(new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(VentaConRecarga("O16", 16, "V16", false, "0991600001"), new DataSet(), false, "pos16", "N", "10.0.0.16", ref primera));
            // Resent with the same invoice number 16 and the same phone, the sale saves and gets
            // back exactly the reply of the first attempt.
            Assert.True(new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(VentaConRecarga("O16", 16, "V16", true, "0991600001"), new DataSet(), false, "pos16", "N", "10.0.0.16", ref reenviada), reenviada);
            // A new invoice, 17, to another phone gets a top-up of its own.
            Assert.True(new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(VentaConRecarga("O16", 17, "V16", true, "0991600002"), new DataSet(), false, "pos16", "N", "10.0.0.16", ref otra), otra);

            // Even the attempt that returned false leaves an ok reply in primera.
            Assert.StartsWith("ok|", primera);
            Assert.Equal(primera, reenviada);
            Assert.NotEqual(reenviada, otra);
        }

        /// <summary>A sale of two of codigo with a top-up of 5.00 to telefono (operator 01), a row of the top-ups that the invoice screen keeps.</summary>
        static DataSet VentaConRecarga(string oficina, long numero, string codigo, bool conReimpresion, string telefono)
        {
            // The sale has two units of the article, with or without the reprint rows.
            DataSet venta = LogicaDatosPVTests.Venta(oficina, numero, codigo, 2, conReimpresion);
            DataTable recargas = venta.Tables[12];
            recargas.TableName = "PV_Recargas";
            // An auto-increment key lets the row below pass null for rec_secuencial and still get
            // a number.
            recargas.Columns.Add("rec_secuencial", typeof(int)).AutoIncrement = true;
            recargas.PrimaryKey = new[] { recargas.Columns["rec_secuencial"] };
            foreach (string columna in new[] { "rec_serie_factura", "rec_cuenta", "rec_valor", "recarga", "CODIGO_PRODUCTO" })
                recargas.Columns.Add(columna);
            // The recarga field is pipe-separated and holds the operator 01, the value 5.00 and
            // the phone; for 0991234567 it reads S|01|1||5.00||||0991234567|.
            recargas.Rows.Add(null, venta.Tables[7].Rows[0]["Serie_Factura"], telefono, "5.00", "S|01|1||5.00||||" + telefono + "|", "RECARGA");
            return venta;
        }
    }
}
