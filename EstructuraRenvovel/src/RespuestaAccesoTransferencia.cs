/*
 * Matches RespuestaAcceso in every field and type: code, status, title and message, plus business,
 * account, wallet and token data. It is a distinct type, so one cannot be assigned to the other.
 */
namespace EstructuraRenvovel
{
    public class RespuestaAccesoTransferencia
    {
        public string businessImage { get; set; }
        public string businessName { get; set; }
        public int code { get; set; }
        public string countryCode { get; set; }
        public string email { get; set; }
        public int id { get; set; }
        public string jwtToken { get; set; }
        public string message { get; set; }
        public string mobileNumber { get; set; }
        public string ruc { get; set; }
        public bool status { get; set; }
        public string title { get; set; }
        /// <summary>
        /// A 64-bit integer, so this field cannot hold a fractional value.
        /// </summary>
        public long walletBalance { get; set; }
    }
}
