/*
 * Mirrors RespuestaDetalleOrden and extraPoint with identical field names and types, as a separate
 * pair of types. It covers booking status, driver data, first and last points, money amounts and
 * the response code, status, title and message. Extra points are reached only through the
 * extraPoints array of extraPointTransferencia entries. Times stay as unparsed strings.
 */
using System;

namespace EstructuraRenvovel
{
    public class RespuestaDetalleOrdenTransferencia
    {
        public int bookingId { get; set; }
        public string bookingStatus { get; set; }
        public string bookingStatusName { get; set; }
        public int code { get; set; }
        /// <summary>
        /// Nullable&lt;long&gt;, so an absent value reads as null instead of 0.
        /// </summary>
        public Nullable<long> currentExtraPointId { get; set; }
        public string description { get; set; }
        public string driverEmail { get; set; }
        public string driverFirstName { get; set; }
        /// <summary>
        /// Nullable as well, so a missing driver id is null and does not read as 0.
        /// </summary>
        public Nullable<long> driverId { get; set; }
        public string driverLastName { get; set; }
        public string driverMobileNumber { get; set; }
        public string driverRegistrationNumber { get; set; }
        public string driverTransport { get; set; }
        public string driverTransportModeName { get; set; }
        /// <summary>
        /// Uses extraPointTransferencia, not extraPoint, so an extraPoint[] cannot be assigned here
        /// even though the fields match. Entries would have to be copied one by one.
        /// </summary>
        public extraPointTransferencia[] extraPoints { get; set; }
        /// <summary>
        /// Money fields are double: binary rounding applies, so 0.1 + 0.2 yields
        /// 0.30000000000000004.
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
    /// Has the same seven fields as extraPoint, but the two classes are unrelated types.
    /// </summary>
    public class extraPointTransferencia
    {
        public string address { get; set; }
        public string pointArrivalTime { get; set; }
        public int pointId { get; set; }
        public string pointInitialTime { get; set; }
        /// <summary>
        /// No check is made here that order values are unique or in sequence.
        /// </summary>
        public int pointOrder { get; set; }
        public string reference { get; set; }
        public string senderRecipientName { get; set; }
    }
}
