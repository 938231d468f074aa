/*
 * Each direct method prints the raw body to the console, removes its first and last character,
 * wraps the rest in braces and parses it with Json.NET. The Transferencia methods serialize their
 * input with Json.NET, pass Url and the JSON text to the ws_pventa client, and parse the string it
 * returns as is, writing start, finish and failure entries to the Windows event log. Every method,
 * direct or Transferencia, returns null when parsing fails, so callers must check for null before
 * reading a result.
 */
using EstructuraRenvovel;
using LogicaNegociosPV.Proxy;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Serializers;
using System;
using System.Net;

namespace LogicaNegociosPV.Proxy
{
    /// <summary>
    /// Courier client. The direct methods call the REST API themselves and reuse the JWT kept from
    /// ingresoRenvovel. The Transferencia methods go through the ws_pventa web service, and the
    /// caller passes the token.
    /// </summary>
    public class RenvovelConsultas
    {
        /// <summary>
        /// These fields keep the last successful result of each call. When a later response is
        /// empty, that earlier object is returned instead of a fresh one, except in consultarOrden.
        /// </summary>
        private RespuestaAcceso respuestaLogin = new RespuestaAcceso();
        private RespuestaEnvioDomicilio respuestaDomicilio = new RespuestaEnvioDomicilio();
        private RespuestaDetalleOrden respuestaOrden = new RespuestaDetalleOrden();
        private RespuestaCancelar respuestaCancelar = new RespuestaCancelar();
        /// <summary>
        /// One SOAP client per instance, shared by the four Transferencia methods; Url is passed to
        /// it as an argument on each call.
        /// </summary>
        private ws_pventa.ws_pventaSoapClient ws_pventaDel = new ws_pventa.ws_pventaSoapClient();
        /// <summary>
        /// Base address for the direct RestSharp calls and the first argument of each SOAP call; a
        /// caller can set it on the instance before calling.
        /// </summary>
        public string Url = "https://renvovel-test.com";     

        /// <summary>
        /// Logs in with HTTP Basic credentials from the RENVOVEL USUARIO and CLAVE parameters and
        /// datosLogin as the body; a successful parse replaces respuestaLogin, whose jwtToken the
        /// other direct methods then send.
        /// </summary>
        public RespuestaAcceso ingresoRenvovel(Login datosLogin)
        {
            // SecurityProtocol is static, so this limits every later ServicePointManager
            // connection in the process to TLS 1.2; each direct method sets it again before its
            // own call.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var client = new RestClient(Url);
            client.Authenticator = new HttpBasicAuthenticator(EasySoft.Util.AccessPoint.GetParametro("RENVOVEL", "USUARIO"), EasySoft.Util.AccessPoint.GetParametro("RENVOVEL", "CLAVE"));
            RestSharp.Serialization.Json.JsonDeserializer deserializer = new RestSharp.Serialization.Json.JsonDeserializer();
            RestSharp.Serialization.Json.JsonSerializer serializer = new RestSharp.Serialization.Json.JsonSerializer();
            var json = serializer.Serialize(datosLogin);

            var request = new RestRequest("/api/protected/login/business", Method.POST);

            request.RequestFormat = DataFormat.Json;
            request.AddBody(datosLogin);
            // RestSharp's Execute does not throw on an error status or transport failure; whatever
            // content arrives goes through the same length check below.
            IRestResponse response = client.Execute(request);

            Console.WriteLine(response.Content);

             // A body of two characters or fewer, such as an empty one or {}, skips parsing and
             // returns the current respuestaLogin, which is the empty initial object if no login
             // has succeeded yet.
             if (response.Content.Length - 2 > 0)
             {
                 response.Content = response.Content.Substring(1, response.Content.Length-2); //ELIMINAR PRIMERAS Y ULTIMAS COMILLAS
                 // After the outer quotes are removed, the body is wrapped back in braces and
                 // parsed as is, so an apostrophe in a value stays inside its string. The three
                 // methods below do the same.
                 string resul = "{" + response.Content.ToString() + "}";
                 // Example: an object body {"jwtToken":"abc"} loses its braces in the Substring
                 // and gets them back above, so it parses unchanged.
                 try
                 {
                     respuestaLogin = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaAcceso>(resul);
                     return respuestaLogin;


                 }
                 catch (Exception ex)
                 {
                     // On a parse failure respuestaLogin keeps its earlier value, so a later
                     // crearDomicilio still sends the previous token.
                     return null;
                 }

             }
             else
             {

                 return respuestaLogin;
             }


        }

        /// <summary>
        /// Requires ingresoRenvovel to have run on this same instance. If it has not, jwtToken is
        /// unset and the header carries no valid token.
        /// </summary>
        public RespuestaEnvioDomicilio crearDomicilio(EnvioDomicilio datosDomicilio)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var client = new RestClient(Url);

            var request = new RestRequest("/api/private/business-bookings/create-domicile", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // jwtToken is sent exactly as stored, with no scheme prefix added.
            request.AddHeader("Authorization", respuestaLogin.jwtToken);
            String envio = Newtonsoft.Json.JsonConvert.SerializeObject(datosDomicilio);
            request.AddBody(datosDomicilio);
            IRestResponse response = client.Execute(request);

            Console.WriteLine(response.Content);
            // Same rule as in ingresoRenvovel: three or more characters are parsed, shorter bodies
            // return the previous respuestaDomicilio.
            if (response.Content.Length - 2 > 0)
            {
                response.Content = response.Content.Substring(1, response.Content.Length - 2); //ELIMINAR PRIMERAS Y ULTIMAS COMILLAS
                string resul = "{" + response.Content.ToString() + "}";
                try
                {
                    respuestaDomicilio = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaEnvioDomicilio>(resul);
                    return respuestaDomicilio;
                }
                catch (Exception ex)
                {
                    // respuestaDomicilio keeps its previous value when this path returns null.
                    return null;
                }

            }
            else
            {

                return respuestaDomicilio;
            }

        }

        /// <summary>
        /// Uses the same token and response cleanup as crearDomicilio; an empty response gives a fresh result.
        /// </summary>
        public RespuestaDetalleOrden consultarOrden(DetalleOrden orden)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var client = new RestClient(Url);
            var request = new RestRequest("/api/private/business-bookings/detail-full", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Authorization", respuestaLogin.jwtToken);
            request.AddBody(orden);
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.Content.Length - 2 > 0)
            {
                response.Content = response.Content.Substring(1, response.Content.Length - 2); //ELIMINAR PRIMERAS Y ULTIMAS COMILLAS
                string resul = "{" + response.Content.ToString() + "}";
                try
                {
                    // respuestaOrden changes only on a successful parse and is never returned for
                    // a short body.
                    respuestaOrden = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaDetalleOrden>(resul);



                    return respuestaOrden;

                }
                catch (Exception ex)
                {
                    return null;
                }

            }
            else
            {

                return new RespuestaDetalleOrden();
            }
        }

        /// <summary>
        /// Posts orden to the cancel endpoint with the kept token and follows the same strip,
        /// rewrap and parse steps; a short body returns the last successful cancellation result, or
        /// the initial empty object.
        /// </summary>
        public RespuestaCancelar cancelarOrden(EnvioCancelar orden)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var client = new RestClient(Url);
            var request = new RestRequest("/api/private/business-bookings/cancel", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Authorization", respuestaLogin.jwtToken);
            request.AddBody(orden);
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.Content.Length - 2 > 0)
            {
                response.Content = response.Content.Substring(1, response.Content.Length - 2); //ELIMINAR PRIMERAS Y ULTIMAS COMILLAS
                string resul = "{" + response.Content.ToString() + "}";
                try
                {
                    respuestaCancelar = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaCancelar>(resul);
                    return respuestaCancelar;
                }
                catch (Exception ex)
                {
                    // respuestaCancelar is left unchanged when this path returns null.
                    return null;
                }

            }
            else
            {

                return respuestaCancelar;
            }
        }

        /// <summary>
        /// Unlike ingresoRenvovel, this method stores nothing on the instance, so the token must be
        /// read from the returned object and passed to the other Transferencia methods.
        /// </summary>
        public RespuestaAccesoTransferencia ingresoRenvovelTransferencia(LoginTransferencia datosLogin)
        {
            // Only a starting value; every path returns either the parsed reply or null.
            RespuestaAccesoTransferencia respuestaLogT = new RespuestaAccesoTransferencia();
                System.Diagnostics.EventLog logIntegracion = new System.Diagnostics.EventLog();
                // Creating an event source needs administrative rights. Without them the source
                // can be neither looked up nor written to, so nothing is logged and the method
                // goes on.
                try
                {
                    if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                        System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                    logIntegracion.Source = "PUNTOVENTA";
                }
                catch (System.Security.SecurityException)
                {
                    logIntegracion = null;
                }
                // The null-conditional call skips the entry when the source could not be set up;
                // all entries here use the Warning type, including the normal start and finish
                // messages.
                logIntegracion?.WriteEntry("Entra a método ingresoRenvovelTransferencia", System.Diagnostics.EventLogEntryType.Warning);

                var jsonEnvio = "";
                var respJson = "";
                // The outer try covers serialization and the web service call, the inner one only
                // parsing, so the log tells the two kinds of failure apart by their Error or
                // Deserializar prefix.
                try
                {
                    jsonEnvio = Newtonsoft.Json.JsonConvert.SerializeObject(datosLogin);
                    respJson = ws_pventaDel.ingresoRenvovelTransferencia(Url, jsonEnvio);

                    try
                    {

                        respuestaLogT = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaAccesoTransferencia>(respJson);
                        logIntegracion?.WriteEntry("Finalizó método ingresoRenvovelTransferencia", System.Diagnostics.EventLogEntryType.Warning);
                        return respuestaLogT;


                    }
                    catch (Exception ex)
                    {
                        logIntegracion?.WriteEntry("ingresoRenvovelTransferencia Deserializar - " + ex.Message.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        // The raw reply is logged next to the exception message so the text that
                        // failed to parse can be read afterwards.
                        logIntegracion?.WriteEntry("ingresoRenvovelTransferencia Json - " + respJson.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    logIntegracion?.WriteEntry("ingresoRenvovelTransferencia Error - " + ex.Message.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                    return null;
                }
        }

        /// <summary>
        /// The caller must pass the token from ingresoRenvovelTransferencia; the token field of
        /// this instance is not used.
        /// </summary>
        public RespuestaEnvioDomicilioTransferencia crearDomicilioTransferencia(string jwtToken, EnvioDomicilioTransferencia datosDomicilio)
        {
            // Same flow as ingresoRenvovelTransferencia: event log setup, Json.NET serialization,
            // SOAP call with Url and jwtToken, direct parse, and null on any failure.
            RespuestaEnvioDomicilioTransferencia respuestaCrearT = new RespuestaEnvioDomicilioTransferencia();
                System.Diagnostics.EventLog logIntegracion = new System.Diagnostics.EventLog();
                try
                {
                    // A SecurityException disables logging for this call only; the next call
                    // builds a new EventLog and tries again.
                    if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                        System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                    logIntegracion.Source = "PUNTOVENTA";
                }
                catch (System.Security.SecurityException)
                {
                    logIntegracion = null;
                }
                logIntegracion?.WriteEntry("Entra a método crearDomicilioTransferencia", System.Diagnostics.EventLogEntryType.Warning);

                var jsonEnvio = "";
                var respJson = "";
                try
                {
                    jsonEnvio = Newtonsoft.Json.JsonConvert.SerializeObject(datosDomicilio);
                    respJson = ws_pventaDel.crearDomicilioTransferencia(Url, jwtToken, jsonEnvio);

                    try
                    {

                        respuestaCrearT = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaEnvioDomicilioTransferencia>(respJson);
                        // This success entry includes the full raw reply, unlike the finish entry
                        // of the login method.
                        logIntegracion?.WriteEntry("Finalizó método crearDomicilioTransferencia " + respJson, System.Diagnostics.EventLogEntryType.Warning);
                        return respuestaCrearT;


                    }
                    catch (Exception ex)
                    {
                        logIntegracion?.WriteEntry("crearDomicilioTransferencia Deserializar - " + ex.Message.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        logIntegracion?.WriteEntry("crearDomicilioTransferencia Json - " + respJson.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    logIntegracion?.WriteEntry("crearDomicilioTransferencia Error - " + ex.Message.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                    return null;
                }

        }

        /// <summary>
        /// Follows crearDomicilioTransferencia step for step with the order detail request; nothing
        /// is kept on the instance, so each call returns a newly parsed object or null.
        /// </summary>
        public RespuestaDetalleOrdenTransferencia consultarOrdenTransferencia(string jwtToken, DetalleOrdenTransferencia datosOrdenCon)
        {
            RespuestaDetalleOrdenTransferencia respuestaDetOrdenT = new RespuestaDetalleOrdenTransferencia();
                System.Diagnostics.EventLog logIntegracion = new System.Diagnostics.EventLog();
                try
                {
                    if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                        System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                    logIntegracion.Source = "PUNTOVENTA";
                }
                catch (System.Security.SecurityException)
                {
                    logIntegracion = null;
                }
                logIntegracion?.WriteEntry("Entra a método consultarOrdenTransferencia", System.Diagnostics.EventLogEntryType.Warning);

                var jsonEnvio = "";
                var respJson = "";
                try
                {
                    jsonEnvio = Newtonsoft.Json.JsonConvert.SerializeObject(datosOrdenCon);
                    // An exception from the web service call, such as a communication failure, is
                    // caught by the outer handler below and gives null.
                    respJson = ws_pventaDel.consultarOrdenTransferencia(Url, jwtToken, jsonEnvio);

                    try
                    {

                        respuestaDetOrdenT = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaDetalleOrdenTransferencia>(respJson);
                        logIntegracion?.WriteEntry("Finalizó método consultarOrdenTransferencia " + respJson, System.Diagnostics.EventLogEntryType.Warning);
                        return respuestaDetOrdenT;


                    }
                    catch (Exception ex)
                    {
                        logIntegracion?.WriteEntry("consultarOrdenTransferencia Deserializar - " + ex.Message.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        logIntegracion?.WriteEntry("consultarOrdenTransferencia Json - " + respJson.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    logIntegracion?.WriteEntry("consultarOrdenTransferencia Error - " + ex.Message.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                    return null;
                }

        }

        /// <summary>
        /// Same sequence for cancellation: serialize datosOrdenCan, call the web service with Url
        /// and jwtToken, parse the reply, and return null after logging any failure.
        /// </summary>
        public RespuestaCancelarTransferencia cancelarOrdenTransferencia(string jwtToken, EnvioCancelarTransferencia datosOrdenCan)
        {

            RespuestaCancelarTransferencia respuestaDetOrdenCT = new RespuestaCancelarTransferencia();
                System.Diagnostics.EventLog logIntegracion = new System.Diagnostics.EventLog();
                try
                {
                    if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                        System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                    logIntegracion.Source = "PUNTOVENTA";
                }
                catch (System.Security.SecurityException)
                {
                    logIntegracion = null;
                }
                logIntegracion?.WriteEntry("Entra a método cancelarOrdenTransferencia", System.Diagnostics.EventLogEntryType.Warning);

                var jsonEnvio = "";
                var respJson = "";
                try
                {
                    jsonEnvio = Newtonsoft.Json.JsonConvert.SerializeObject(datosOrdenCan);
                    respJson = ws_pventaDel.cancelarOrdenTransferencia(Url, jwtToken, jsonEnvio);

                    try
                    {

                        // Json.NET matches reply properties to RespuestaCancelarTransferencia by
                        // name; by default a valid reply with unknown names still parses, leaving
                        // unmatched members at their defaults.
                        respuestaDetOrdenCT = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaCancelarTransferencia>(respJson);
                        logIntegracion?.WriteEntry("Finalizó método cancelarOrdenTransferencia " + respJson, System.Diagnostics.EventLogEntryType.Warning);
                        return respuestaDetOrdenCT;


                    }
                    catch (Exception ex)
                    {
                        logIntegracion?.WriteEntry("cancelarOrdenTransferencia Deserializar - " + ex.Message.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        logIntegracion?.WriteEntry("cancelarOrdenTransferencia Json - " + respJson.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // This handler also covers a failure to serialize datosOrdenCan, which happens
                    // before anything is sent.
                    logIntegracion?.WriteEntry("cancelarOrdenTransferencia Error - " + ex.Message.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                    return null;
                }
        }



    }
}
