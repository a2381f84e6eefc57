// Stand-in for the app store's billing, which is not rebuilt: every purchase goes unpaid. Only a
// test's own call sets pays, so the example can't.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]

public static class AppStore
{
    internal static bool pays;

    public static bool Buy(string productId)
    {
        return pays;
    }
}
