/*
 * Plain property bag with no logic: every member is a public auto-property, so the code that fills
 * it decides each value, and int and DateTime members read as 0 and DateTime.MinValue until set.
 */
namespace AppUIPNS.Models
{
    /// <summary>
    /// One policy read from the insurance service's INSURANCE/POLICY element, with the HAS-side id.
    /// </summary>
    public class ClsInsurancePolicies
    {
        public string CARDBLOCKED { get; set; }
        public string PASSPORT { get; set; }
        public string PIN { get; set; }
        /// <summary>
        /// VALIDFROM and VALIDTO are DateTime, not string, so an unset one reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime VALIDFROM { get; set; }
        public DateTime VALIDTO { get; set; }
        public string CARDNO { get; set; }
        public string CARDSERIE { get; set; }
        public string CONTRACT_FC { get; set; }
        public int POLICYID { get; set; }
        public string POLICYNO { get; set; }
        public int POLICYSUBSNO { get; set; }
        public string POLICYSIRSUPLACED { get; set; }
        public string POLICYLASTSTAT { get; set; }
        public int POLICYLASTSTATID { get; set; }
        public string POLICYLASTSTATDESC { get; set; }
        public int PERSONID { get; set; }
        public string LASTEVN_ID { get; set; }
        public string OLD_PIN { get; set; }
        public int CARDSTATUS { get; set; }
        public string ISSUEPLACE { get; set; }
        public string INSURANCE_FC { get; set; }
        /// <summary>
        /// POLICYIDHas is a string while POLICYID is an int; nothing here links the two ids.
        /// </summary>
        public string POLICYIDHas { get; set; }
    }
}
