using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using RazeiDerazim.RDGlobals;
using RazeiDerazim.RDTypes;

namespace RazeiDerazim.BuildDatabase
{
    /// <summary>
    /// Makes the program's database from Verses.txt (book, chapter, verse and text, separated by
    /// tabs, one verse a line): Verses.dat and the six value indexes, written into the folder
    /// named on the command line.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] aArgs)
        {
            if (aArgs.Length != 1)
            {
                Console.Error.WriteLine("usage: BuildDatabase.exe <output folder>");
                return 1;
            }

            List<CVerse> lVerses = new List<CVerse>();
            string lSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Verses.txt");
            foreach (string lLine in File.ReadAllLines(lSource, Encoding.UTF8))
            {
                if (lLine.Trim() == string.Empty) continue;
                string[] lFields = lLine.Split('\t');
                lVerses.Add(new CVerse { Book = lFields[0], Chapter = int.Parse(lFields[1]), VerseID = int.Parse(lFields[2]), Text = lFields[3] });
            }

            string lFolder = aArgs[0];
            Directory.CreateDirectory(lFolder);
            Save(lFolder, RDConsts.FNAME_VERSES, lVerses);
            Save(lFolder, RDConsts.FNAME_GIM_VERSES, MakeIndex(lVerses, RDFunctions.GetGim, false));
            Save(lFolder, RDConsts.FNAME_GIM_VERSES_SMALL, MakeIndex(lVerses, RDFunctions.GetGimSmall, false));
            Save(lFolder, RDConsts.FNAME_GIM_VERSES_S_SUFFIX, MakeIndex(lVerses, RDFunctions.GetGimWithSpecialValueInSuffix, false));
            Save(lFolder, RDConsts.FNAME_GIM_WORDS, MakeIndex(lVerses, RDFunctions.GetGim, true));
            Save(lFolder, RDConsts.FNAME_GIM_WORDS_SMALL, MakeIndex(lVerses, RDFunctions.GetGimSmall, true));
            Save(lFolder, RDConsts.FNAME_GIM_WORDS_S_SUFFIX, MakeIndex(lVerses, RDFunctions.GetGimWithSpecialValueInSuffix, true));
            return 0;
        }

        /// <summary>
        /// Maps each value to the ascending keys of the verses that have it: the whole text's
        /// value, or with aByWord the value of each of its words (split on single spaces, as the
        /// word search splits them), a verse standing once under each value.
        /// </summary>
        private static Hashtable MakeIndex(List<CVerse> aVerses, Func<string, int> aCalcGim, bool aByWord)
        {
            Hashtable lIndex = new Hashtable();
            for (int lVerseKey = 0; lVerseKey < aVerses.Count; lVerseKey++)
            {
                string lText = aVerses[lVerseKey].Text;
                string[] lParts = aByWord ? lText.Split(' ') : new string[] { lText };
                foreach (string lPart in lParts)
                {
                    int lValue = aCalcGim(lPart);
                    if (!lIndex.ContainsKey(lValue)) lIndex[lValue] = new List<int>();
                    List<int> lKeys = (List<int>)lIndex[lValue];
                    if (!lKeys.Contains(lVerseKey)) lKeys.Add(lVerseKey);
                }
            }
            return lIndex;
        }

        /// <summary>
        /// Writes the data under the file name that RDConsts gives it, in aFolder.
        /// </summary>
        private static void Save(string aFolder, string aConstName, object aData)
        {
            string lFilename = Path.Combine(aFolder, aConstName.Substring(RDConsts.DB_FOLDER.Length));
            using (FileStream lStream = new FileStream(lFilename, FileMode.Create))
                new BinaryFormatter().Serialize(lStream, aData);
        }
    }
}
