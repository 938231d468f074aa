using EstructuraRenvovel;
using RestSharp;
using System;
using System.Net;

namespace ConsultasRenvovel
{
    /// <summary>
    /// Client of the Renvovel courier REST API for transfers between branches: signs in with the
    /// company's RUC, API key and e-mail, then books a motorbike courier for the route of branches.
    /// The address is the one given to asignarUrl (the RENVOVEL settings of tbl_tablas).
    /// </summary>
    public class consultaMotorizados
    {
        private string url = "";

        public void asignarUrl(string url)
        {
            this.url = url;
        }

        public RespuestaAccesoTransferencia registroLoginTransferencia(string ruc, string apiKey, string email)
        {
            LoginTransferencia login = new LoginTransferencia();
            login.ruc = ruc;
            login.apiKey = apiKey;
            login.email = email;
            return Enviar<RespuestaAccesoTransferencia>("/api/protected/login/business", null, login);
        }

        public RespuestaEnvioDomicilioTransferencia registroDomicilioTransferencia(string jwtToken, string[] puntos, string usuario, string codigoPais, string comprobante)
        {
            EnvioDomicilioTransferencia envio = new EnvioDomicilioTransferencia();
            envio.businessBranchNamesToTransfer = puntos;
            envio.businessUserEmail = usuario;
            envio.countryCode = codigoPais;
            envio.orderReference = comprobante;
            return Enviar<RespuestaEnvioDomicilioTransferencia>("/api/private/business-bookings/create-domicile", jwtToken, envio);
        }

        /// <summary>Posts the body as JSON and reads the answer; null when there is no answer that can be read.</summary>
        private T Enviar<T>(string recurso, string jwtToken, object cuerpo) where T : class
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            RestClient client = new RestClient(url);
            RestRequest request = new RestRequest(recurso, Method.POST);
            request.RequestFormat = DataFormat.Json;
            if (jwtToken != null)
                request.AddHeader("Authorization", jwtToken);
            request.AddParameter("application/json", Newtonsoft.Json.JsonConvert.SerializeObject(cuerpo), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(response.Content);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
