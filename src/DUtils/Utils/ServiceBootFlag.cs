namespace DUtils.Utils
{
    /// <summary>
    /// How a Windows service starts.
    /// </summary>
    public enum ServiceBootFlag
    {
        Disabled
    }
}
