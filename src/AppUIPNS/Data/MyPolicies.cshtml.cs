/*
 * Loads the signed-in person's insurance policies for a Razor page. OnGetAsync fetches a policy
 * document over REST, screens the raw reply for service-down, low-network and no-policy answers,
 * optionally decrypts it with Decrypt, and then parses each INSURANCE element into lisViewPolicies
 * through SetInsuranceListDataFromWS and GetElementValueFromElement. The parsed list is stored in
 * session as JSON, and only after that is each policy posted to a second REST endpoint to fill
 * POLICYIDHas. Status and Message hold warnings and errors, some failures redirect instead, and
 * any exception is logged and rethrown.
 */
using AppUIPNS.BAL;
using AppUIPNS.Data;
using AppUIPNS.Models;
using AppUIPNS.ServiceReference_Insurance;
using AppUIPNS.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace AppUIPNS.Data
{
    public partial class MyPolicies : PageModel
    {
        /// <summary>
        /// The logger's category is InsuranceData rather than this page type, so its entries are
        /// filed under that name.
        /// </summary>
        private readonly ILogger<InsuranceData> _logger;
        private readonly IWebHostEnvironment _env;

        /// <summary>
        /// Starts empty on every GET and is set only on the error and no-policy exits; the code
        /// also assigns ConstantValues.Warning here.
        /// </summary>
        public String Status;     //Success ,Error
        public String Message;
        public List<ClsInsurancePolicies> lisViewPolicies { get; set; }
        ud_pnsModel DbContext;
        ud_decl_medicModel DeclarationContext;
        /// <summary>
        /// Supplies the REST host, port, path and credentials, plus the two flags that choose the
        /// REST call and the decryption step.
        /// </summary>
        AppSettingsModel appSettingsModel;
        public MyPolicies(IWebHostEnvironment env, ILogger<InsuranceData> logger,
            ud_pnsModel _DbContext, ud_decl_medicModel dContext, IOptions<AppSettingsModel> optionsAppsettings)
        {
            _logger = logger;
            _env = env;
            DbContext = _DbContext; DeclarationContext = dContext; appSettingsModel = optionsAppsettings.Value;
        }

        /// <summary>
        /// The order of steps matters: the screening checks run on the raw reply, before
        /// decryption, and the session copy is written before the per-policy lookups change the
        /// list.
        /// </summary>
        public async Task OnGetAsync()
        {
            try
            {
                //Developer Comments : Soft reset of the message Page Model
                Status = ""; Message = "";

                lisViewPolicies = new List<ClsInsurancePolicies>();

                // With no insured CNP in session the handler redirects to the stored previous page
                // and builds no list.
                CnpForPNS = HttpContext.Session.GetString("InsuredCnp");

                if (string.IsNullOrEmpty(CnpForPNS) == true)
                {
                    Response.Redirect(HttpContext.Session.GetString("PreviousPageURL")); return;
                }

                //Call the new WEB method GetInsurancePolicyDetails  
                ServiceReference_Insurance.GetInsurancePolicyDetailsResponse _InsuranceDataResponse = new GetInsurancePolicyDetailsResponse();

                // When the flag is true nothing here fills the response object, so the
                // empty-response check below decides what happens next.
                if (appSettingsModel.bIsSOAPService == false)
                {
                    // The client is disposed when this block ends, after the single GET has
                    // completed.
                    using var client = new HttpClient();
                    UriBuilder uriBuilder;
                    HttpResponseMessage _httpResponse;
                    /*Developer Comments: Authenticate the API request*/
                    string _Credentials = appSettingsModel.restUsername + ":" + appSettingsModel.restPassword;
                    byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(_Credentials);
                    string _EncodedCredentials = Convert.ToBase64String(plainTextBytes);

                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", _EncodedCredentials);

                    /*Developer Comments: Get the UUID from the authenticated user's claims */

                    String UUID = User.Claims.Where(c => c.Type == "UUID").Select(c => c.Value).FirstOrDefault();

                    /*Developer Comments: Get the Data from the Data Source BASED on UUID, else on EVN_ID*/
                    if (string.IsNullOrEmpty(UUID) != true)
                    {
                        // With a UUID claim the path is the configured prefix followed by
                        // UUID/1/false/ro. For example, a prefix of "/api/p/" and a UUID of "abc"
                        // give "/api/p/abc/1/false/ro".
                        uriBuilder = new UriBuilder(appSettingsModel.RestProtocol, appSettingsModel.RestHostURI, appSettingsModel.restPort, appSettingsModel.GetInsurancePolicyDetailsURI
                       + UUID
                       + "/"
                       + "1"
                       + "/"
                       + "false"
                       + "/"
                       + "ro");
                    }
                    else
                    {
                        // Without a UUID claim the path uses the session's EVN_ID and
                        // IdentificationByPIN in the first and third segments instead.
                        uriBuilder = new UriBuilder(appSettingsModel.RestProtocol, appSettingsModel.RestHostURI, appSettingsModel.restPort, appSettingsModel.GetInsurancePolicyDetailsURI
                       + HttpContext.Session.GetString("EVN_ID")
                       + "/"
                       + "1"
                       + "/"
                       + HttpContext.Session.GetString("IdentificationByPIN")
                       + "/"
                       + "ro");
                    }

                    // Make the GET request asynchronously
                    _httpResponse = await client.GetAsync(uriBuilder.ToString());


                    // Check if the response was successful (status code 2xx)
                    if (_httpResponse.IsSuccessStatusCode)
                    {
                        // Parse the response content
                        string content = await _httpResponse.Content.ReadAsStringAsync();
                        _InsuranceDataResponse.GetInsurancePolicyDetailsReturn = content;
                    }
                    else
                    {
                        // A non-2xx status ends the handler with Status and Message still empty
                        // and lisViewPolicies empty.
                        return;
                    }
                }

                if (_InsuranceDataResponse.GetInsurancePolicyDetailsReturn is null || _InsuranceDataResponse.GetInsurancePolicyDetailsReturn.Length == 0 )
                {
                    Status = ConstantValues.Error; Message = ConstantValues.strInternalServerError;
                    return;
                }
                //Developer comments: Insurance Service is Downstep. so throw the error back to land page.
                string strOtsDownResp = _InsuranceDataResponse.GetInsurancePolicyDetailsReturn.ToLower();
                // Both service-problem branches store an error type and text in session before
                // redirecting, so the error page has something to show.
                if (strOtsDownResp.Contains(ConstantValues._000052))
                {
                    HttpContext.Session.SetString(ConstantValues.strErrorcodetype, ConstantValues.strError);
                    HttpContext.Session.SetString(ConstantValues.strErrorcodeVal, ConstantValues.strInternalServerError);
                    Response.Redirect(ConstantValues.LocalHost + ConstantValues.UrlInternalserver);
                    return;
                }
                //Developer comments: Insurance Service is Low network. so throw the error back to land page
                if (strOtsDownResp.Contains(strResponse.ToLower()))
                {
                    HttpContext.Session.SetString(ConstantValues.strErrorcodetype, ConstantValues.strWarning);
                    HttpContext.Session.SetString(ConstantValues.strErrorcodeVal, ConstantValues.strInternalServerError);
                    Response.Redirect(ConstantValues.LocalHost + ConstantValues.UrlInternalserver);
                    return;
                }

                // Compares the original, case-sensitive text with ConstantValues._empty.
                if (_InsuranceDataResponse.GetInsurancePolicyDetailsReturn.Length == 0 || _InsuranceDataResponse.GetInsurancePolicyDetailsReturn == ConstantValues._empty)
                {

                     Status = ConstantValues.Warning; Message = ConstantValues.strNoPolicyFound;
                    return;
                }
                else if(_InsuranceDataResponse.GetInsurancePolicyDetailsReturn.StartsWith("0") == true)
                {
                    Status = ConstantValues.Warning; Message = ConstantValues.strNoPolicyFound;
                    return;
                }


                if (appSettingsModel.bEncryptionVariable == true)
                {
                    /*Developer Comments : Decrypt the Web service output*/
                    _InsuranceDataResponse.GetInsurancePolicyDetailsReturn = Decrypt(_InsuranceDataResponse.GetInsurancePolicyDetailsReturn, _env.ContentRootPath);

                    /*Developer Comments : Create a Writer directory on the server*/
                    if (Directory.Exists(_env.ContentRootPath + "/Writer") == false)
                    {
                        Directory.CreateDirectory(_env.ContentRootPath + "/Writer");
                    }

                    /*Developer Comments : Create a file named "Data2.txt" with the content. Used for DEVELOPER TESTING ONLY*/
                    System.IO.File.WriteAllText(_env.ContentRootPath + "/Writer/Data2.txt", _InsuranceDataResponse.GetInsurancePolicyDetailsReturn);
                }

                string output = _InsuranceDataResponse.GetInsurancePolicyDetailsReturn;
                // Parse throws on text that is not well-formed XML; the catch below logs the
                // error, sets Status to Error and rethrows.
                var xdoc = System.Xml.Linq.XDocument.Parse(output).Root;
                // Descendants matches INSURANCE elements at any depth below the root, not only its
                // direct children.
                IEnumerable<System.Xml.Linq.XElement> Insurances = xdoc.Descendants("INSURANCE");
                foreach (System.Xml.Linq.XElement iel in Insurances)
                {
                    // Each INSURANCE element adds one entry, even one with no POLICY child, which
                    // keeps its default field values.
                    ClsInsurancePolicies clsInsurancesPolicies = new ClsInsurancePolicies();
                    SetInsuranceListDataFromWS(clsInsurancesPolicies, iel);
                    lisViewPolicies.Add(clsInsurancesPolicies);
                }
                // The list is serialized before the loop below sets POLICYIDHas, so the session
                // copy does not carry those values.
                HttpContext.Session.SetString("strEditListviewpolicy", System.Text.Json.JsonSerializer.Serialize(lisViewPolicies));

                foreach (ClsInsurancePolicies item in lisViewPolicies)
                {
                    // The JSON is built by concatenation. POLICYID is an int, so no quoting is
                    // needed: POLICYID 42 gives "foreignid" : "42".
                    var Policydata = " {  \"foreignid\" : \"" + item.POLICYID + "\",   \"foreignsys\" : \"OTS\" }";

                    System.Net.Http.StringContent httpContent1 = new System.Net.Http.StringContent(Policydata, System.Text.Encoding.UTF8, "application/json");
                    HttpResponseMessage responsePolicyDetails;

                    // A new client is created and disposed for each policy, so N policies mean N
                    // separate POST requests.
                    using (var httpClient = new System.Net.Http.HttpClient())
                    {
                        responsePolicyDetails = await httpClient.PostAsync(ConstantValues.RestAPIServerBaseURL + "/getHASpolicyIdsByForeignId", httpContent1);
                    }

                    string ApiResponsePolicyDetails = await responsePolicyDetails.Content.ReadAsStringAsync();
                    PolicyIdReadDTO policyIdReadDTO = JsonSerializer.Deserialize<PolicyIdReadDTO>(ApiResponsePolicyDetails);
                  
                    // Only a parsed body whose statusCode equals "200" yields an ID; a null body
                    // or any other code leaves POLICYIDHas empty.
                    if (policyIdReadDTO != null && policyIdReadDTO.statusCode.Equals("200"))
                    {
                        item.POLICYIDHas = policyIdReadDTO.stringListData.ToString();
                    }
                    else
                    {
                        item.POLICYIDHas = "";
                    }
                }
            }
            catch (Exception gx)
            {
                _logger.LogError(gx.Message);
                _logger.LogError(gx.InnerException?.ToString());
                _logger.LogError(gx.StackTrace);
                Status = ConstantValues.Error; Message = ConstantValues.strInternalServerError;
                throw;
            }
        }

        /// <summary>
        /// Returns without changes if no POLICY child exists. A missing numeric or date tag comes
        /// back as an empty string, so int.Parse or Convert.ToDateTime throws a FormatException.
        /// </summary>
        public void SetInsuranceListDataFromWS(ClsInsurancePolicies clsInsurancePolicies, System.Xml.Linq.XElement iel)
        {
            var elPolicyList = iel.Element("POLICY");
            if (elPolicyList == null)
            {
                return;
            }
            // Every POLICY child is visited and each one overwrites all fields, so the values
            // read from the last POLICY win.
            foreach (System.Xml.Linq.XElement pl in iel.Elements("POLICY"))
            {
                clsInsurancePolicies.CARDBLOCKED = GetElementValueFromElement(pl, "CARDBLOCKED");
                clsInsurancePolicies.PASSPORT = GetElementValueFromElement(pl, "PASSPORT");
                clsInsurancePolicies.PIN = GetElementValueFromElement(pl, "PIN");
                // Dates are parsed with Romanian culture, which reads day before month; for
                // example, "31.12.2024" parses as 31 December.
                clsInsurancePolicies.VALIDFROM = Convert.ToDateTime(GetElementValueFromElement(pl, "VALIDFROM"), new CultureInfo("ro"));
                clsInsurancePolicies.VALIDTO = Convert.ToDateTime(GetElementValueFromElement(pl, "VALIDTO"), new CultureInfo("ro"));
                clsInsurancePolicies.CARDNO = GetElementValueFromElement(pl, "CARDNO");
                clsInsurancePolicies.CARDSERIE = GetElementValueFromElement(pl, "CARDSERIE");
                clsInsurancePolicies.CONTRACT_FC = GetElementValueFromElement(pl, "CONTRACT_FC");
                clsInsurancePolicies.POLICYID = int.Parse(GetElementValueFromElement(pl, "POLICYID"));
                clsInsurancePolicies.POLICYNO = GetElementValueFromElement(pl, "POLICYNO");
                clsInsurancePolicies.POLICYSUBSNO = int.Parse(GetElementValueFromElement(pl, "POLICYSUBSNO"));
                clsInsurancePolicies.POLICYSIRSUPLACED = GetElementValueFromElement(pl, "POLICYSIRSUPLACED");
                clsInsurancePolicies.POLICYLASTSTAT = GetElementValueFromElement(pl, "POLICYLASTSTAT");
                clsInsurancePolicies.POLICYLASTSTATID = int.Parse(GetElementValueFromElement(pl, "POLICYLASTSTATID"));
                clsInsurancePolicies.POLICYLASTSTATDESC = GetElementValueFromElement(pl, "POLICYLASTSTATDESC");
                clsInsurancePolicies.PERSONID = int.Parse(GetElementValueFromElement(pl, "PERSONID"));
                clsInsurancePolicies.LASTEVN_ID = GetElementValueFromElement(pl, "LASTEVN_ID");
                clsInsurancePolicies.OLD_PIN = GetElementValueFromElement(pl, "OLD_PIN");
                clsInsurancePolicies.CARDSTATUS = int.Parse(GetElementValueFromElement(pl, "CARDSTATUS"));
                clsInsurancePolicies.ISSUEPLACE = GetElementValueFromElement(pl, "ISSUEPLACE");
                clsInsurancePolicies.INSURANCE_FC = GetElementValueFromElement(pl, "INSURANCE_FC");
            }
        }
        /// <summary>
        /// Returns the element's Value, meaning the concatenated text of all its descendants, or
        /// string.Empty when the child element is missing.
        /// </summary>
        public  string GetElementValueFromElement(System.Xml.Linq.XElement iel, string text)
        {
            var el = iel.Element(text);
            if (el == null)
            {
                return string.Empty;
            }
            else
            {
                return el.Value;
            }
        }

        /// <summary>
        /// Decrypts with AES-CBC, using the key and IV read as base64 from EncryptKey.txt and
        /// EncryptIV.txt under keyFolder. The key must decode to 16, 24 or 32 bytes and the IV to
        /// 16 bytes, otherwise assignment throws.
        /// </summary>
        static string Decrypt(string encryptedText, string keyFolder)
        {

            // Each file is read in full. Convert.FromBase64String skips whitespace, so a trailing
            // newline in a key file does not break decoding.
            using (StreamReader reader_Key = new StreamReader(keyFolder + "/EncryptKey.txt"),
             reader_IV = new StreamReader(keyFolder + "/EncryptIV.txt"))
            {
                string textKey = reader_Key.ReadToEnd();
                byte[] ByteKey = Convert.FromBase64String(textKey);
                string textIV = reader_IV.ReadToEnd();
                byte[] ByteIV = Convert.FromBase64String(textIV);
                // The ciphertext bytes are taken as the UTF-16 encoding of the input string, and
                // the plaintext is decoded back as UTF-16.
                byte[] Buffer = Encoding.Unicode.GetBytes(encryptedText);

                using (Aes aes = Aes.Create())
                {

                    aes.Key = ByteKey;
                    aes.IV = ByteIV;
                    aes.Mode = CipherMode.CBC;
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateDecryptor(), CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(Buffer, 0, Buffer.Length);
                            // Closing the stream flushes the final block and removes the padding.
                            // It must happen before ToArray, and a wrong key or bad padding throws
                            // a CryptographicException here.
                            cryptoStream.Close();
                        }
                        return Encoding.Unicode.GetString(memoryStream.ToArray());
                    }
                }
            }
        }

    }
}
