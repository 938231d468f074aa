namespace EstructuraRenvovel
{
    /// <summary>
    /// Reply to a home-delivery booking: its status, the booking id and the courier's message.
    /// </summary>
    public class RespuestaEnvioDomicilio
    {
        public int bookingId { get; set; }
        public int code { get; set; }
        public string message { get; set; }
        public bool status { get; set; }
    }
}
