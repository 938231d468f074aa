/*
 * Holds a response code, boolean status, title and message alongside business, account, wallet and
 * JWT token data. Value-type fields left unset read as 0 or false.
 */
namespace EstructuraRenvovel
{
    public class RespuestaAcceso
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
        /// Stored as a 64-bit integer, so it holds whole numbers only and cannot keep a fractional
        /// balance.
        /// </summary>
        public long walletBalance { get; set; }
    }
}
