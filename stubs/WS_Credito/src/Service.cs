// Replacement for the credit web service WS_Credito (WS_Credito/Service.asmx), whose server is not in the tree: the
// operations that 016's payment screen calls through its client (WSCreditoPV.ServiceSoap; SOAP document/literal,
// namespace http://tempuri.org/), each handed on to the credit service's business class, 008's
// Valmenia.Covenios.logicanegocios.cLogicaNegocios (the customer's credit line, authorisations, gift vouchers), on
// the database of its setting VALMENIA/CONEASY; the cash-discount quota, which that class does not carry, is read
// from the customer's quotas (tbl_clientes_cupos_totales) on the same database.
using System.Data;
using System.Web.Services;
using EasySoft.LogicaDatos;
using Valmenia.Covenios.logicanegocios;

namespace WsCredito
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Service : WebService
    {
        /// <summary>The customer's credit line: 17 slots, as cLogicaNegocios.cliente gives them.</summary>
        [WebMethod]
        public string[] creditocliente(string tipoid, string numeroid)
        {
            return new cLogicaNegocios().cliente(numeroid, tipoid);
        }

        /// <summary>The authorisation's number, or the reason ("Error: ...") it was refused.</summary>
        [WebMethod]
        public string generarAutorizacion(string tipoid, string numeroid, string montopedido, string bodega, string solicitante, string usuario,
            string referencia, DataTable dtcupocliente, string sobregiro, string yes)
        {
            return new cLogicaNegocios().generarAutorizacionCre(tipoid, numeroid, montopedido, bodega, solicitante, usuario, referencia, dtcupocliente, sobregiro, yes);
        }

        [WebMethod]
        public DataTable obtenStrucAuto(string numero)
        {
            return new cLogicaNegocios().obtenStrucAuto(numero);
        }

        [WebMethod]
        public DataTable sacarbono(string codigocab, string codigodet)
        {
            return new cLogicaNegocios().sacarbono(codigocab, codigodet);
        }

        /// <summary>Charges each voucher of dtbonos its amount; each row's respuesta tells how it went.</summary>
        [WebMethod]
        public DataTable acreditarbonos(DataTable dtbonos, string usuario, string compania, string sucursal, string oficina, string bodega, string serie_factura)
        {
            return new cLogicaNegocios().acreditarbonos(dtbonos, usuario, compania, sucursal, oficina, bodega, serie_factura);
        }

        /// <summary>The customer's cash quota: authorised and used (cct_monto_autorizado_efectivo, cct_monto_utilizado_efectivo).</summary>
        [WebMethod]
        public DataTable CupoClienteEfectivo(string numero_idcliente, string tipo_idcliente)
        {
            DataTable cupo = ADParametros.Consultar(new ADGenerico("VALMENIA", "CONEASY"), "tbl_clientes_cupos_totales",
                "SELECT u.cct_monto_autorizado_efectivo, u.cct_monto_utilizado_efectivo FROM tbl_clientes c INNER JOIN tbl_clientes_cupos_totales u"
                + " ON u.id_cliente = c.id_cliente WHERE c.numero_idcliente = @p0 AND c.tipo_idcliente = @p1", numero_idcliente, tipo_idcliente);
            if (cupo == null)
                throw new DataException("No se pudo leer el cupo en efectivo del cliente " + numero_idcliente);
            return cupo;
        }
    }
}
