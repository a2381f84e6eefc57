/// <summary>
/// Shares one flag telling whether an ad is showing.
/// </summary>
public static class AppController
{
    public static bool adShowing;
}
