// Stand-in for the app store's billing, which is not rebuilt: every purchase goes unpaid. Only a
// test's own call sets pays.
public static class AppStore
{
    public static bool pays;

    public static bool Buy(string productId)
    {
        return pays;
    }
}
