/*
 * Carries a booking number and a language code as two settable properties.
 */
namespace EstructuraRenvovel
{
    public class DetalleOrden
    {
        public int bookingId { get; set; }
        public string lang { get; set; }
    }
}
