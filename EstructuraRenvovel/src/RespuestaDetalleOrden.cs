/*
 * Describes a booking's details: its status, driver data, first and last point data, an array of
 * extraPoint entries and money amounts. The response code, status, title and message sit alongside
 * them. RespuestaDetalleOrden reaches its extraPoint objects only through the extraPoints array.
 * Each extraPoint carries its own address, times, id, order number, reference and name. All times
 * are kept as strings, so these types do no parsing or format checks.
 */
using System;

namespace EstructuraRenvovel
{
    public class RespuestaDetalleOrden
    {
        public int bookingId { get; set; }
        public string bookingStatus { get; set; }
        public string bookingStatusName { get; set; }
        public int code { get; set; }
        /// <summary>
        /// Nullable&lt;long&gt;, so an unset value reads as null, unlike int fields such as
        /// bookingId, which fall back to 0.
        /// </summary>
        public Nullable<long> currentExtraPointId { get; set; }
        public string description { get; set; }
        public string driverEmail { get; set; }
        public string driverFirstName { get; set; }
        /// <summary>
        /// Also nullable, so a missing driver id stays null and does not read as 0.
        /// </summary>
        public Nullable<long> driverId { get; set; }
        public string driverLastName { get; set; }
        public string driverMobileNumber { get; set; }
        public string driverRegistrationNumber { get; set; }
        public string driverTransport { get; set; }
        public string driverTransportModeName { get; set; }
        /// <summary>
        /// Array of extraPoint. It is null when never assigned, and nothing here sorts its entries
        /// by pointOrder.
        /// </summary>
        public extraPoint[] extraPoints { get; set; }
        /// <summary>
        /// Money fields (fare, insuredAmount, itemsPrice, iva, totalAmount) are double, so sums can
        /// round in binary: for example, 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public double fare { get; set; }
        public string firstPointAddress { get; set; }
        public string firstPointArrivalTime { get; set; }
        public string firstPointInitialTime { get; set; }
        public string firstPointSender { get; set; }
        public int generalUserId { get; set; }
        public int id { get; set; }
        public double insuredAmount { get; set; }
        public double itemsPrice { get; set; }
        public double iva { get; set; }
        public string lastPointAddress { get; set; }
        public string lastPointArrivalTime { get; set; }
        public string lastPointRecipient { get; set; }
        public string message { get; set; }
        public string otherImage { get; set; }
        public string publicGuid { get; set; }
        public string publicUrl { get; set; }
        public bool receiptStatus { get; set; }
        public bool status { get; set; }
        public string storeName { get; set; }
        public string title { get; set; }
        public double totalAmount { get; set; }
        public string totalDuration { get; set; }
        public int userId { get; set; }

    }

    /// <summary>
    /// The lower-case type name is used as it stands by the extraPoints property above. It has no
    /// behavior, only settable fields.
    /// </summary>
    public class extraPoint
    {
        public string address { get; set; }
        public string pointArrivalTime { get; set; }
        public int pointId { get; set; }
        public string pointInitialTime { get; set; }
        /// <summary>
        /// Plain integer: this class does not check that order values are unique, positive or
        /// consecutive.
        /// </summary>
        public int pointOrder { get; set; }
        public string reference { get; set; }
        public string senderRecipientName { get; set; }
    }
}
