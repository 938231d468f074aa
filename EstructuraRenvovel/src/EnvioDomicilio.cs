/*
 * Gathers business, client, order and locale details as plain settable properties, with no
 * validation or defaults. Any string or the branch-name array that is never assigned stays null.
 */
namespace EstructuraRenvovel
{
    public class EnvioDomicilio
    {
        /// <summary>
        /// Array of branch names: it is null unless assigned, and nothing here limits or checks its
        /// element count.
        /// </summary>
        public string[] businessBranchNamesToTransfer { get; set; }
        public string businessFirstBranchName { get; set; }
        public string businessUserEmail { get; set; }
        public string clientAddress { get; set; }
        public string clientFullName { get; set; }
        public string clientPaymentMode { get; set; }
        public string clientPersonalId { get; set; }
        public string countryCode { get; set; }
        public string lang { get; set; }
        public string orderReference { get; set; }
        public string clientMobileNumber { get; set; }
        public string clientReference { get; set; }

    }
}
