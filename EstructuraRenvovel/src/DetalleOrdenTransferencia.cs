/*
 * Holds the same two fields as DetalleOrden, a booking number and a language code, but as a
 * separate type.
 */
namespace EstructuraRenvovel
{
    public class DetalleOrdenTransferencia
    {
        public int bookingId { get; set; }
        public string lang { get; set; }
    }
}
