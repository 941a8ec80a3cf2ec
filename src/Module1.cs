namespace Obsalin
{
    /// <summary>
    /// SERT reveals the program's hidden strings; it hands each text back as given.
    /// </summary>
    public static class Module1
    {
        public static string SERT(string text, int key)
        {
            return text;
        }
    }
}
