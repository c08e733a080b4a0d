namespace AppUIPNS.BAL
{
    /// <summary>
    /// Status values, messages, session keys, service markers and addresses shared by the pages.
    /// The addresses are set at start from appsettings.json.
    /// </summary>
    public static class ConstantValues
    {
        public const string Error = "Error";
        public const string Warning = "Warning";
        public const string strError = "Error";
        public const string strWarning = "Warning";
        public const string strInternalServerError = "Internal server error";
        public const string strNoPolicyFound = "No policy found";
        public const string strErrorcodetype = "Errorcodetype";
        public const string strErrorcodeVal = "ErrorcodeVal";
        public const string _000052 = "000052";
        public const string _empty = "EMPTY";
        public const string UrlInternalserver = "/Home/Internalservererror";
        public const string ddmmyyyy_hhmmss__tt = "dd/MM/yyyy hh:mm:ss tt";
        public static string LocalHost;
        public static string RestAPIServerBaseURL;
    }
}
