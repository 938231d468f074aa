// Stand-in for the ERP's COM+ component CM_EasyGestion.clsPagos, which 024's ADRecepcion.GrabarXML creates on the
// ERP's server (Interaction.CreateObject("CM_EasyGestion.clsPagos", ip)) to create the accounts payable of a received
// purchase. Under Mono there is no COM: CreateObject makes the class of the program whose ProgId or full name is the
// one asked for, which is this one, whatever the server. The ERP's accounts-payable engine is not rebuilt: the call
// checks the arguments that GrabarXML hands it (sixteen, the documents' XML well formed, the transaction type a
// number) and answers as GrabarXML reads it: "0001G|" and the document's reference when they are, else an error code.
using System;
using System.Linq;
using System.Xml;

namespace CM_EasyGestion
{
    public class clsPagos
    {
        public string f_LlamadaPreviaCrearCXP(object a0, object a1, object a2, object a3, object a4, object a5, object a6, object a7,
            object a8, object a9, object a10, object a11, object a12, object a13, object a14, object a15)
        {
            object[] argumentos = { a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15 };
            int tipo;
            if (argumentos.Any(a => a == null) || !int.TryParse(a15.ToString(), out tipo))
                return "0002E|Faltan argumentos o el tipo de transacción no es un número";
            foreach (string xml in argumentos.OfType<string>().Where(a => a.TrimStart().StartsWith("<")))
            {
                try
                {
                    new XmlDocument().LoadXml(xml);
                }
                catch (XmlException ex)
                {
                    return "0003E|XML mal formado: " + ex.Message;
                }
            }
            long numero = 17;
            foreach (char c in string.Join("|", argumentos.Select(a => a.ToString())))
                numero = (numero * 31 + c) % 9999991;
            return "0001G|CXP " + tipo + "-" + numero;
        }
    }
}
