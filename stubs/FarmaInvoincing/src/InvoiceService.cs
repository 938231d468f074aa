// Replacement for the invoicing WCF service (FarmaInvoincing/InvoiceService.svc), whose server is not in the tree:
// the operation that 014's FarmaFacturacion calls, under the contract of its generated client (IInvoiceService,
// namespace http://tempuri.org/, its InvoiceResponse), over BasicHttpBinding. It saves the invoice that the XML
// document describes through the project's invoice class (LogicaNegociosSchema.LN_Facturacion, which writes
// tbl_maestrofact, tbl_detallefact and tbl_desglosecanc on the point-of-sale database), moving its sequence as the
// client leaves it to the service, and answers "OK" with the invoice's series, or "ERROR" with the reason.
// Start: mono bin/FarmaInvoincing.exe; it listens at the address of the clients' endpoint in the settings.
using System.ServiceModel;
using Farma_Facturacion.F_Facturacion;
using LogicaNegociosSchema;

namespace FarmaInvoincing
{
    [ServiceContract(Name = "IInvoiceService", Namespace = "http://tempuri.org/")]
    public interface IInvoiceService
    {
        [OperationContract]
        InvoiceResponse SaveInvoinceForXmlParameters(bool isMatrix, bool generateGuide, string xmlInvoice);
    }

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class InvoiceService : IInvoiceService
    {
        public static void Main(string[] args)
        {
            Anfitrion.Servir(typeof(InvoiceService), typeof(IInvoiceService), "F_Facturacion.IInvoiceService");
        }

        /// <summary>Messaje "OK" and InvoinceSerial the invoice's series; or Messaje "ERROR" and InvoinceSerial the reason.</summary>
        public InvoiceResponse SaveInvoinceForXmlParameters(bool isMatrix, bool generateGuide, string xmlInvoice)
        {
            string[] resultado = new LN_Facturacion().GrabarFactura(xmlInvoice, "", "S", "").Split(new char[] { '|' }, 2);
            return new InvoiceResponse { Messaje = resultado[0], InvoinceSerial = resultado.Length > 1 ? resultado[1] : "" };
        }
    }
}
