// The host of the WCF replacements (stubs/WcfBoxVault, stubs/FarmaInvoincing, stubs/wcfRecargas; the others link
// this file): each is a console program under Mono that serves its service over BasicHttpBinding at the address
// that the program's settings (PuntoVenta/App.config, its exe.config) give the service's clients.
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;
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
        host.AddServiceEndpoint(contrato, new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact, MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = { MaxStringContentLength = int.MaxValue } }, "");
        host.Open();
        Console.WriteLine(servicio.Name + " escuchando en " + direccion);
        Thread.Sleep(Timeout.Infinite);
    }
}
