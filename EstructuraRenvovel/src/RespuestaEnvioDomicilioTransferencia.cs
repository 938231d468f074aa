namespace EstructuraRenvovel
{
    /// <summary>
    /// Same shape as RespuestaEnvioDomicilio, kept as its own type for the branch-transfer booking.
    /// </summary>
    public class RespuestaEnvioDomicilioTransferencia
    {
        public int bookingId { get; set; }
        public int code { get; set; }
        public string message { get; set; }
        public bool status { get; set; }
    }
}
