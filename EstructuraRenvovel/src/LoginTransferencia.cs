/*
 * Holds the same four string fields as Login, in a separate type of identical shape.
 */
namespace EstructuraRenvovel
{
    public class LoginTransferencia
    {
        public string apiKey { get; set; }
        public string email { get; set; }
        public string lang { get; set; }
        public string ruc { get; set; }
    }
}
