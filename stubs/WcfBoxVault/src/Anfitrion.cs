// The host of the WCF replacements (stubs/WcfBoxVault, stubs/FarmaInvoincing, stubs/wcfRecargas; the others link
// this file): each is a console program under Mono that serves its service over BasicHttpBinding at the address
// that the program's settings (PuntoVenta/App.config, its exe.config) give the service's clients.
using System;
using System.Configuration;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;

static class Anfitrion
{
    /// <summary>Serves servicio (its contract contrato) at the address of the client endpoint for contratoCliente, until the process ends.</summary>
    public static void Servir(Type servicio, Type contrato, string contratoCliente)
    {
        string direccion = null;
        foreach (ChannelEndpointElement cliente in ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints)
            if (cliente.Contract == contratoCliente)
                direccion = cliente.Address.ToString();
        ServiceHost host = new ServiceHost(servicio, new Uri(direccion));
        host.AddServiceEndpoint(contrato, new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact, MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = { MaxStringContentLength = int.MaxValue } }, "")
            .Behaviors.Add(new CerrarConexion());
        host.Open();
        Console.WriteLine(servicio.Name + " escuchando en " + direccion);
        Thread.Sleep(Timeout.Infinite);
    }
}

/// <summary>
/// Each answer closes its connection (as ws_pventa's host): Mono's HttpListener, under ServiceHost, drops a kept-alive
/// connection after 15 s idle, and the program's client that reuses one waits out its whole timeout.
/// </summary>
class CerrarConexion : IEndpointBehavior, IDispatchMessageInspector
{
    public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection parametros) { }
    public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime cliente) { }
    public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher despachador) { despachador.DispatchRuntime.MessageInspectors.Add(this); }
    public void Validate(ServiceEndpoint endpoint) { }
    public object AfterReceiveRequest(ref Message solicitud, IClientChannel canal, InstanceContext instancia) { return null; }

    public void BeforeSendReply(ref Message respuesta, object estado)
    {
        object propiedad;
        HttpResponseMessageProperty http = respuesta.Properties.TryGetValue(HttpResponseMessageProperty.Name, out propiedad)
            ? (HttpResponseMessageProperty)propiedad
            : new HttpResponseMessageProperty { StatusCode = respuesta.IsFault ? HttpStatusCode.InternalServerError : HttpStatusCode.OK };
        http.Headers["Connection"] = "close";
        respuesta.Properties[HttpResponseMessageProperty.Name] = http;
    }
}
