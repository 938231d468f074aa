namespace EstructuraRenvovel
{
    /// <summary>
    /// Same shape as RespuestaCancelar, kept as its own type for the branch-transfer cancellation.
    /// </summary>
    public class RespuestaCancelarTransferencia
    {
        public int code { get; set; }
        public string message { get; set; }
        public bool status { get; set; }
    }
}
