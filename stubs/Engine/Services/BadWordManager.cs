// Stand-in for the bad-word filter plug-in: checks text against a small word list here, in any
// case, anywhere in the text.
using System;

namespace Crosstales.BWF.Manager
{
    public static class BadWordManager
    {
        static readonly string[] Words = { "fuck", "shit", "bitch", "bastard", "asshole", "cunt", "dick", "nazi" };

        public static bool Contains(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            foreach (var word in Words)
            {
                if (text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
