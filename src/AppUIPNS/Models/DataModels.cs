namespace AppUIPNS.Models
{
    /// <summary>
    /// Data context of the PNS database, injected into the pages.
    /// </summary>
    public class ud_pnsModel
    {
    }

    /// <summary>
    /// Data context of the medical declarations database, injected into the pages.
    /// </summary>
    public class ud_decl_medicModel
    {
    }
}
