/*
 * Job pushed by the hub's DoWork call; ClientExtern forwards ID, RequestText and RequestType to
 * SIUI.
 */
namespace eClient.Infrastructure
{
    public class ClientJob
    { 
        public int ID { get; set; }
        public string? RequestText { get; set; } = null!;
        public string? RequestType { get; set; } = null!;
        public string? ContractNo { get; set; } = null!;
        public string? InsurerCode { get; set; } = null!;
        public bool IsSyncron { get; set; }
        public string? ClientGuid { get; set; }
        public int ParentID { get; set; }
        public string? JsonParams { get; set; } = null!;
        /// <summary>
        /// Read only by ClientTest: true yields a success and false a failure.
        /// </summary>
        public bool TestType { get; set; } = false;
    }
}
