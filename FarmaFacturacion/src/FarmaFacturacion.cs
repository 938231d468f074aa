/*
 * Posts an invoice XML string to a SOAP invoice service on the given server and returns the
 * service's message and serial joined by a pipe. A first client supplies its configured binding
 * and the address, the binding's size limits are raised to the maximum, and a second client built
 * from both makes the call. Any exception becomes an error string instead.
 */
using System;
using System.ServiceModel;
using System.Xml;

namespace Farma_Facturacion
{
    public class FarmaFacturacion
    {
        public string Facturacion(string XmlInvoice, bool isMatrix, bool GenerateGuide, string servidorcomp)
        {
            BasicHttpBinding binding = null;
            try
            {
                string Url = "http://" + servidorcomp + "/FarmaInvoincing/InvoiceService.svc";
                F_Facturacion.InvoiceServiceClient client = new F_Facturacion.InvoiceServiceClient();
                client.Endpoint.Address = new EndpointAddress(Url);
                // If the configured binding is not a BasicHttpBinding, the cast throws, and
                // binding stays null in the catch.
                binding = (BasicHttpBinding)client.Endpoint.Binding;


                binding.ReaderQuotas = new XmlDictionaryReaderQuotas()
                {
                    MaxStringContentLength = Int32.MaxValue,
                    MaxNameTableCharCount = Int32.MaxValue,
                    MaxDepth = Int32.MaxValue,
                    MaxBytesPerRead = Int32.MaxValue,
                    MaxArrayLength = Int32.MaxValue
                };

                binding.MaxBufferSize = Int32.MaxValue;
                binding.MaxBufferPoolSize = Int32.MaxValue;
                binding.MaxReceivedMessageSize = Int32.MaxValue;

                var endpointAddress = client.Endpoint.Address;

                // The client is rebuilt so that the raised limits take effect for the call.
                client = new F_Facturacion.InvoiceServiceClient(binding, endpointAddress);
                var response = client.SaveInvoinceForXmlParameters(isMatrix, GenerateGuide, XmlInvoice);
                return response.Messaje + "|" + response.InvoinceSerial;
            }
            catch (Exception ex)
            {
                int maxStringContentLength = binding != null ? binding.ReaderQuotas.MaxStringContentLength : 0;
                // The trailing "|0" keeps the message|serial shape, so callers get serial 0; the
                // bracket shows the string quota, or 0 when no binding was obtained.
                return "Error " + ex.Message + " [" + maxStringContentLength + "]" + "|0";
            }

        }
    }
}
