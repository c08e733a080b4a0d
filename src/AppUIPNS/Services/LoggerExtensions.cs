namespace AppUIPNS.Services
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// Logs an error message under the name of its source.
        /// </summary>
        public static Task LogErrorAsync(this ILogger logger, string source, string message)
        {
            logger.LogError("[{Source}] {Message}", source, message);
            return Task.CompletedTask;
        }
    }
}
