/*
 * Mirrors EnvioCancelar field for field (booking number, feedback, reason and language), but as a
 * separate type.
 */
namespace EstructuraRenvovel
{
    public class EnvioCancelarTransferencia
    {
        public int bookingId { get; set; }
        public string cancelFeedback { get; set; }
        public string cancelReason { get; set; }
        public string lang { get; set; }
    }
}
