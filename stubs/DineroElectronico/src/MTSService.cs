// Stand-in for the electronic-money service MTS (MTSService; a payment partner's service, which cannot be had). It
// answers the member of the contract (MTSServicePortType, namespace http://bce.webservices.mts.inswitch.us) that the
// project calls through 006's client, over BasicHttpBinding: getVersionId, the version of the service that answers,
// this stand-in's. It moves no money. Start: mono bin/DineroElectronico.exe; it listens at the address of the client's
// endpoint in the settings.
using System.ServiceModel;

namespace DineroElectronico
{
    [ServiceContract(Name = "MTSServicePortType", Namespace = "http://bce.webservices.mts.inswitch.us")]
    public interface MTSServicePortType
    {
        [OperationContract(Action = "urn:getVersionId", ReplyAction = "urn:getVersionIdResponse")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        string getVersionId();
    }

    public class MTSService : MTSServicePortType
    {
        public static void Main(string[] args)
        {
            Anfitrion.Servir(typeof(MTSService), typeof(MTSServicePortType), "ws_DineroElectronico.MTSServicePortType");
        }

        public string getVersionId()
        {
            return "MTS (reemplazo) " + typeof(MTSService).Assembly.GetName().Version;
        }
    }
}
