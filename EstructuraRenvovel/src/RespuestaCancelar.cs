namespace EstructuraRenvovel
{
    /// <summary>
    /// Reply to the cancellation of a booking.
    /// </summary>
    public class RespuestaCancelar
    {
        public int code { get; set; }
        public string message { get; set; }
        public bool status { get; set; }
    }
}
