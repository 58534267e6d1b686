namespace CyraTo.Common
{
    /// <summary>
    /// Event data of IAdUnitNotifier's events; nothing reads it.
    /// </summary>
    public class EventParamsAd
    {
    }
}
