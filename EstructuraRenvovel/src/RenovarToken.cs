/*
 * Holds an email, a language and the old JWT token string as settable properties.
 */
namespace EstructuraRenvovel
{
    public class RenovarToken
    {
        public string email { get; set; }
        public string lang { get; set; }
        public string oldJwtToken { get; set; }
    }
}
