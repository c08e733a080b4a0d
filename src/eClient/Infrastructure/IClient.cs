namespace eClient.Infrastructure
{
    /// <summary>
    /// What the workers need from a SIUI client: the session token, the jobs, and the details of
    /// the certificate reported to the distributor with CanWorkFull.
    /// </summary>
    public interface IClient
    {
        bool HasCredentials { get; set; }
        bool SiuiConnected { get; set; }
        string SerialNumber { get; }
        string Issuer { get; }
        string IssuerTo { get; }
        string NotBefore { get; }
        string NotAfter { get; }

        bool GetToken(string userName, string password, bool reconnect = false);
        Task<JobResponse> DoWork(ClientJob job, string userName, string password);
    }
}
