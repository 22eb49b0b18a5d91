/// <summary>
/// The device's native side. This platform reports no install referrer and has no Google project
/// number for push registration.
/// </summary>
public class NativePlatform
{
    private static NativePlatform _instance;

    public static NativePlatform Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NativePlatform();
            }
            return _instance;
        }
    }

    public string GetInstallReferrer()
    {
        return string.Empty;
    }

    public string GetOnSignalGoogleProjectNumber()
    {
        return string.Empty;
    }
}
