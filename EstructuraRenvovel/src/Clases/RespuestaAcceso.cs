namespace EstructuraRenvovel.Clases
{
    /// <summary>
    /// OAuth token reply of the agreement partner's sign-in (its "accessToken" is read as access_token).
    /// </summary>
    public class RespuestaAcceso
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
    }
}
