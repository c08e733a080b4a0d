namespace EasyProcessSIUI
{
    /// <summary>
    /// Kind of CDA document EasyProcessSIUI.exe builds; it travels as its int value on the command line.
    /// </summary>
    public enum CdaTypesEnum
    {
        DesPresc = 1
    }
}
