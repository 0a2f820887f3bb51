public class Constant
{
    // Completed levels since the last interstitial; GamePlay shows one on every second.
    public static int adShownCount;
}
