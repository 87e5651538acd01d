public static class Utils
{
    /// <summary>
    /// Seconds as "mm:ss", e.g. 65 gives "01:05".
    /// </summary>
    public static string GetMinusFormate(int seconds)
    {
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }
}
