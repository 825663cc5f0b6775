namespace Obsalin
{
    /// <summary>
    /// Stand-in for the project's hidden-string call: it decodes nothing and returns the text
    /// unchanged.
    /// </summary>
    public static class Module1
    {
        public static string SERT(string text, int key)
        {
            return text;
        }
    }
}
