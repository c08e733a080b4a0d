namespace EasyProcessSIUI
{
    /// <summary>
    /// Where a RequestInfo stands in its processing.
    /// </summary>
    public enum RequestInfoStatus
    {
        Waiting,
        Running,
        Finished,
        Error
    }
}
