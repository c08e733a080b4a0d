using AppUIPNS.BAL;
using AppUIPNS.Models;
using AppUIPNS.Services;
using System.Text.Json;

namespace AppUIPNS.Middleware
{
    /// <summary>
    /// Outermost error catcher: any exception thrown further down the pipeline ends up here and
    /// becomes a redirect.
    /// </summary>
    public class GlobalExceptionHandlerMiddleware
    {
        private readonly RequestDelegate _next;

        public GlobalExceptionHandlerMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        /// <summary>
        /// The logger is injected per request as an InvokeAsync parameter, not in the constructor,
        /// because middleware is constructed once.
        /// </summary>
        public async Task InvokeAsync(HttpContext context, ILogger<GlobalExceptionHandlerMiddleware> logger)
        {
            // Only exceptions raised while awaiting the next delegate are caught here.
            try
            {
                logger.LogError("[GlobalExceptionHandlerMiddleware] : HandleGlobalExceptionsAsync  1");
                // Call the next middleware delegate in the pipeline
                await _next(context);
                logger.LogError("[GlobalExceptionHandlerMiddleware] : HandleGlobalExceptionsAsync  2");
            }
            catch (Exception ex)
            {
                logger.LogError("[GlobalExceptionHandlerMiddleware] : HandleGlobalExceptionsAsync  3");
                await logger.LogErrorAsync(nameof(GlobalExceptionHandlerMiddleware), $"[GlobalExceptionHandlerMiddleware] : HandleGlobalExceptionsAsync {DateTime.Now.ToString(ConstantValues.ddmmyyyy_hhmmss__tt)} {ex}");
                // Handle the exception
                await HandleExceptionAsync(context, ex);
            }
        }

        /// <summary>
        /// The general error text is JSON-serialized into a quoted string and placed, escaped, in the
        /// URL path of the error page; the exception itself is only logged.
        /// </summary>
        protected async Task HandleExceptionAsync(HttpContext context, Exception exception)
        {
            string strResponse = JsonSerializer.Serialize(ConstantValues.strInternalServerError);
            context.Response.Redirect($"{ConstantValues.LocalHost}/Home/Internalservererror/{Uri.EscapeDataString(strResponse)}");
        }
    }
}
