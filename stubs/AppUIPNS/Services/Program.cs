// Stand-in for the two outside services that the AppUIPNS policies page calls, which are not in the
// repository. Bind it to 127.0.0.1 with --urls; the site's appsettings.json points at it.
// - Insurance policy REST service: GET {GetInsurancePolicyDetailsURI}{UUID or EVN_ID}/1/{flag}/ro with
//   Basic auth (--User, --Password) answers the INSURANCE elements that policies.xml holds for that
//   user as XML, or "0" when the user has none.
// - HAS id service: POST /getHASpolicyIdsByForeignId {"foreignid", "foreignsys"} answers the HAS ids
//   that has-ids.json holds for that foreign id as JSON {statusCode, stringListData}.
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

var app = WebApplication.Create(args);
var data = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "policies.xml")).Root;
var hasIds = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string[]>>>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "has-ids.json")));
var basic = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(app.Configuration["User"] + ":" + app.Configuration["Password"]));

app.MapGet("/InsuranceService/GetInsurancePolicyDetails/{id}/{n}/{flag}/{lang}", (HttpRequest request, string id) =>
{
    if (request.Headers.Authorization != basic)
    {
        return Results.Unauthorized();
    }
    var insurances = data.Elements("USER")
        .Where(u => (string)u.Attribute("UUID") == id || (string)u.Attribute("EVN_ID") == id)
        .SelectMany(u => u.Elements("INSURANCE")).ToList();
    return Results.Text(insurances.Count == 0 ? "0" : new XElement("INSURANCES", insurances).ToString(), "text/xml");
});

app.MapPost("/getHASpolicyIdsByForeignId", (ForeignIdRequest request) =>
    hasIds.TryGetValue(request.foreignsys, out var system) && system.TryGetValue(request.foreignid, out var ids)
        ? new { statusCode = "200", stringListData = string.Join(",", ids) }
        : new { statusCode = "404", stringListData = "" });

app.Run();

record ForeignIdRequest(string foreignid, string foreignsys);
