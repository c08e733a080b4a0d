/*
 * Registers MVC, Razor Pages under /Data, session, cookie authentication, the AppSettings binding
 * and both data contexts, then builds the pipeline.
 */
using AppUIPNS.BAL;
using AppUIPNS.Middleware;
using AppUIPNS.Models;
using Microsoft.AspNetCore.Authentication.Cookies;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllersWithViews();
builder.Services.AddRazorPages(options => options.RootDirectory = "/Data");
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession();
builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme).AddCookie();
builder.Services.Configure<AppSettingsModel>(builder.Configuration.GetSection("AppSettings"));
builder.Services.AddScoped<ud_pnsModel>();
builder.Services.AddScoped<ud_decl_medicModel>();

var app = builder.Build();

// Set after Build and before Run, so pages see them on the first request; a missing key leaves
// them null.
ConstantValues.LocalHost = app.Configuration["LocalHost"];
ConstantValues.RestAPIServerBaseURL = app.Configuration["RestAPIServerBaseURL"];

// Added first, so it wraps routing, session and every later step.
app.UseMiddleware<GlobalExceptionHandlerMiddleware>();
app.UseRouting();
app.UseSession();
app.UseAuthentication();
app.UseAuthorization();
app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
app.MapRazorPages();

app.Run();
