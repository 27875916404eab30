// Stand-in for the EasyAlphabetArabic asset (Arabic text fixing for the engine's left-to-right text): it joins Arabic
// letters into their contextual presentation forms (with the lam-alef ligatures) and puts each line in display order.
// Text with no Arabic letter is returned unchanged.
using System.Collections.Generic;
using System.Text;

namespace EasyAlphabetArabic
{
    public static class EasyArabicCore
    {
        // Letters U+0621..U+064A in order, with how many presentation forms each has (1 isolated only,
        // 2 isolated/final, 4 isolated/final/initial/medial); their forms follow one another from U+FE80.
        static readonly Dictionary<char, int> s_forms = new Dictionary<char, int>();
        static readonly Dictionary<char, char> s_base = new Dictionary<char, char>();

        static EasyArabicCore()
        {
            string letters = "\u0621\u0622\u0623\u0624\u0625\u0626\u0627\u0628\u0629\u062A\u062B\u062C\u062D\u062E\u062F\u0630\u0631\u0632\u0633\u0634\u0635\u0636\u0637\u0638\u0639\u063A\u0641\u0642\u0643\u0644\u0645\u0646\u0647\u0648\u0649\u064A";
            int[] counts = { 1, 2, 2, 2, 2, 4, 2, 4, 2, 4, 4, 4, 4, 4, 2, 2, 2, 2, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 2, 2, 4 };
            char next = '\uFE80';
            for (int i = 0; i < letters.Length; i++)
            {
                s_forms[letters[i]] = counts[i];
                s_base[letters[i]] = next;
                next += (char)counts[i];
            }
        }

        static bool IsMark(char c) { return c >= '\u064B' && c <= '\u065F'; }
        static bool JoinsForward(char c) { return s_forms.TryGetValue(c, out int n) && n == 4; }

        public static string CorrectString(string text, int mode)
        {
            if (string.IsNullOrEmpty(text)) return text;
            bool arabic = false;
            foreach (char c in text) if (s_forms.ContainsKey(c)) { arabic = true; break; }
            if (!arabic) return text;
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++) lines[i] = Order(Shape(lines[i]));
            return string.Join("\n", lines);
        }

        static string Shape(string s)
        {
            StringBuilder sb = new StringBuilder();
            char prev = '\0';
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (!s_forms.ContainsKey(c)) { sb.Append(c); if (!IsMark(c)) prev = '\0'; continue; }
                int j = i + 1;
                while (j < s.Length && IsMark(s[j])) j++;
                char nextLetter = j < s.Length ? s[j] : '\0';
                bool joinPrev = JoinsForward(prev);
                if (c == '\u0644' && (nextLetter == '\u0622' || nextLetter == '\u0623' || nextLetter == '\u0625' || nextLetter == '\u0627'))
                {
                    int lig = nextLetter == '\u0622' ? 0xFEF5 : nextLetter == '\u0623' ? 0xFEF7 : nextLetter == '\u0625' ? 0xFEF9 : 0xFEFB;
                    sb.Append((char)(lig + (joinPrev ? 1 : 0)));
                    sb.Append(s, i + 1, j - i - 1);
                    i = j;
                    prev = nextLetter;
                    continue;
                }
                bool joinNext = JoinsForward(c) && s_forms.ContainsKey(nextLetter);
                int form = joinPrev && joinNext ? 3 : joinPrev ? 1 : joinNext ? 2 : 0;
                if (form >= s_forms[c]) form = joinPrev ? 1 : 0;
                if (s_forms[c] == 1) form = 0;
                sb.Append((char)(s_base[c] + form));
                prev = c;
            }
            return sb.ToString();
        }

        // Right-to-left display order for a left-to-right renderer: the line is reversed, and runs of
        // Latin letters and digits are turned back so they still read left to right.
        static string Order(string s)
        {
            char[] r = s.ToCharArray();
            System.Array.Reverse(r);
            StringBuilder sb = new StringBuilder();
            int k = 0;
            while (k < r.Length)
            {
                if (IsLtr(r[k]))
                {
                    int start = k;
                    while (k < r.Length && (IsLtr(r[k]) || (r[k] == ' ' && k + 1 < r.Length && IsLtr(r[k + 1])))) k++;
                    char[] run = new char[k - start];
                    System.Array.Copy(r, start, run, 0, run.Length);
                    System.Array.Reverse(run);
                    sb.Append(run);
                }
                else sb.Append(r[k++]);
            }
            return sb.ToString();
        }

        static bool IsLtr(char c) { return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '%'; }
    }
}
