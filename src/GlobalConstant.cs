/// <summary>
/// Static flags and a counter that outlive scene loads.
/// </summary>
public static class GlobalConstant
{
    public static bool isAttack;
    public static bool runOnFire;
    public static bool isHumanFireOnCar;
    public static bool policeManActive;
    public static int watchVideo;
}
