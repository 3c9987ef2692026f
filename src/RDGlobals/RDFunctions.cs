using RazeiDerazim.Caching;

namespace RazeiDerazim.RDGlobals
{
    public static class RDFunctions
    {
        /// <summary>
        /// The 22 letters in order: the first nine are units, the next nine tens, the last four
        /// hundreds. Each final form stands at the same place in FINAL_LETTERS as its plain letter
        /// in PLAIN_OF_FINAL_LETTERS.
        /// </summary>
        private const string LETTERS = "אבגדהוזחטיכלמנסעפצקרשת";
        private const string FINAL_LETTERS = "ךםןףץ";
        private const string PLAIN_OF_FINAL_LETTERS = "כמנפצ";

        /// <summary>
        /// One cache for the whole program, so a second search in the same mode reads no file.
        /// </summary>
        private static CCachedResources FCachedResources = new CCachedResources();

        public static int GetGim(string aValue)
        {
            return CalcGim(aValue, false, false);
        }

        /// <summary>
        /// Each letter's value with its zeros dropped, so י, ק and א are all 1.
        /// </summary>
        public static int GetGimSmall(string aValue)
        {
            return CalcGim(aValue, true, false);
        }

        /// <summary>
        /// As GetGim, but the final forms ך ם ן ף ץ count 500 to 900.
        /// </summary>
        public static int GetGimWithSpecialValueInSuffix(string aValue)
        {
            return CalcGim(aValue, false, true);
        }

        public static object LoadFromDisk(string aFilename)
        {
            return FCachedResources.LoadFile(aFilename);
        }

        /// <summary>
        /// Sums the letters' values; any other character counts 0.
        /// </summary>
        private static int CalcGim(string aValue, bool aSmall, bool aSpecialSuffix)
        {
            int lSum = 0;
            foreach (char lChar in aValue)
            {
                char lLetter = lChar;
                int lFinalIndex = FINAL_LETTERS.IndexOf(lLetter);
                if (lFinalIndex >= 0)
                {
                    if (aSpecialSuffix)
                    {
                        lSum += 500 + lFinalIndex * 100;
                        continue;
                    }
                    lLetter = PLAIN_OF_FINAL_LETTERS[lFinalIndex];
                }

                int lIndex = LETTERS.IndexOf(lLetter);
                if (lIndex < 0) continue;

                int lDigit = lIndex % 9 + 1;
                if (aSmall)
                    lSum += lDigit;
                else
                    lSum += lDigit * (lIndex < 9 ? 1 : (lIndex < 18 ? 10 : 100));
            }
            return lSum;
        }
    }
}
