/*
 * Holds a booking number together with cancellation feedback, cancellation reason and language
 * text, all as settable properties.
 */
namespace EstructuraRenvovel
{
    public class EnvioCancelar
    {
        public int bookingId { get; set; }
        public string cancelFeedback { get; set; }
        public string cancelReason { get; set; }
        public string lang { get; set; }
    }
}
