namespace AppUIPNS.Models
{
    /// <summary>
    /// The "AppSettings" section of appsettings.json: how the insurance REST service is reached.
    /// </summary>
    public class AppSettingsModel
    {
        public bool bIsSOAPService { get; set; }
        public bool bEncryptionVariable { get; set; }
        public string restUsername { get; set; }
        public string restPassword { get; set; }
        public string RestProtocol { get; set; }
        public string RestHostURI { get; set; }
        public int restPort { get; set; }
        public string GetInsurancePolicyDetailsURI { get; set; }
    }
}
