/*
 * Carries an API key, an email, a language and a ruc value as four settable string properties.
 */
namespace EstructuraRenvovel
{
    public class Login
    {
        public string apiKey { get; set; }
        public string email { get; set; }
        public string lang { get; set; }
        public string ruc { get; set; }
    }
}
