/// <summary>
/// The languages the game is translated into; each has its flag in LocalizationLanguage.
/// </summary>
public static class Local
{
    public static string[] GetKnownLanguage()
    {
        return new[] { "English", "Russian", "Spanish", "Portuguese" };
    }
}
