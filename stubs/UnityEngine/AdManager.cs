// Stand-in for the ad service: it shows nothing and only counts the ads asked for.
public static class AdManager
{
    public static int shown;
    public static void showAM() => shown++;
}
