/*
 * Holds a response code, id, message, result string, boolean status and title. When unset, the
 * ints read as 0 and status reads as false.
 */
namespace EstructuraRenvovel
{
    public class RespuestaRenovarToken
    {
        public int code { get; set; }
        public int id { get; set; }
        public string message { get; set; }
        public string result { get; set; }
        public bool status { get; set; }
        public string title { get; set; }
    }
}
