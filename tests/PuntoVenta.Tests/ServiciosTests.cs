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
            FacturacionTests.FormasDePago();
            // The point-of-sale server pos14 sends its invoices to the invoicing service of this machine.
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('pos14', '127.0.0.1:8082', '02', 'F14')");
            BaseDatos.Ejecutar(Db, "INSERT INTO Secuencia (Compania, Sucursal, Oficina, NumeroSerieSucursal, NumeroSerieOficina, tipo_doc, IdBodega, Numero_Autorizacion_Doc, "
                + "numero_doc, estado_secuencia) VALUES ('01', '02', 'F14', '014', '003', 'F', 'B1', 'AUT14', 40, 'ACTIVA')");
            DataSet factura = FacturacionTests.Factura("F14", 41, "014003000000041", "ART14", "EFE", "11.20");

            bool grabada = new LD_Promociones("PUNTOVENTA", "CONPVEASY").generaXML(factura.Tables[1], factura.Tables[2], factura.Tables[3], "pos14", "", "10.0.0.14");

            Assert.True(grabada);
            Assert.Equal(11.20m, Convert.ToDecimal(BaseDatos.Consultar(Db, "SELECT totalfactura FROM tbl_maestrofact WHERE Serie_Factura = '014003000000041'").Rows[0][0]));
            Assert.Equal(11.20m, Convert.ToDecimal(BaseDatos.Consultar(Db, "SELECT Valor FROM tbl_desglosecanc WHERE Serie_Factura = '014003000000041'").Rows[0][0]));
            Assert.Equal(41L, BaseDatos.Consultar(Db, "SELECT numero_doc FROM Secuencia WHERE Oficina = 'F14'").Rows[0][0]);
        }
    }
}
