/*
 * Records one consumed limitation: its name, its id and the transaction id needed to roll it back.
 */
using System;

namespace WebLicenseHandler.Models
{
    public class LimitationConsumption
    {
        public string LimitationName { get; set; }
        public Guid LimitationId { get; set; }
        public Guid TransactionId { get; set; }
        /// <summary>
        /// The empty state means nothing is consumed: LicenseService skips a rollback when
        /// LimitationId is Guid.Empty, and an empty name counts as no consumed limitation.
        /// </summary>
        public LimitationConsumption()
        {
            LimitationName = string.Empty;
            LimitationId = Guid.Empty;
            TransactionId = Guid.Empty;
        }
        public LimitationConsumption(string limitationName, Guid limitationId, Guid transactionId)
        {
            LimitationName = limitationName;
            LimitationId = limitationId;
            TransactionId = transactionId;
        }
    }
}
