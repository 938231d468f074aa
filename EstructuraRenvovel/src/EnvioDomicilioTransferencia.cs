/*
 * Keeps a subset of EnvioDomicilio's fields: the branch-name array, business user email, country
 * code, language and order reference, with no client data.
 */
namespace EstructuraRenvovel
{
    public class EnvioDomicilioTransferencia
    {
        public string[] businessBranchNamesToTransfer { get; set; }
        public string businessUserEmail { get; set; }
        public string countryCode { get; set; }
        public string lang { get; set; }
        public string orderReference { get; set; }
    }
}
