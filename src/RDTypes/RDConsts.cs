/*
 * Holds data file paths, fixed verse counts and the application title as compile-time constants
 * used when loading the search tables.
 */
namespace RazeiDerazim.RDTypes
{
    public static class RDConsts 
    {
        /// <summary>
        /// Every path is relative and built by joining this folder to a file name, so files are
        /// resolved against the process's current directory.
        /// </summary>
        public const string DB_FOLDER                               = @"Database\";
        public const string FNAME_VERSES                            = DB_FOLDER + @"Verses.dat";
        public const string FNAME_MAP_VERSES                        = DB_FOLDER + @"MapVerses.dat";
        public const string FNAME_VERSES_WITHOUT_SPACES             = DB_FOLDER + @"VersesWithoutSpaces.dat";
        public const string FNAME_GIM_VERSES                        = DB_FOLDER + @"GimVerses.dat";
        public const string FNAME_GIM_VERSES_S_SUFFIX               = DB_FOLDER + @"GimVersesSSuffix.dat"; 
        public const string FNAME_GIM_VERSES_SMALL                  = DB_FOLDER + @"GimVersesSmall.dat";
        /// <summary>
        /// Each file name must match the file on disk character for character; changing a spelling
        /// here changes which file is read.
        /// </summary>
        public const string FNAME_GIM_VERSES_PREFIX                 = DB_FOLDER + @"GemVersesPrefix.dat";
        public const string FNAME_GIM_VERSES_SUFFIX                 = DB_FOLDER + @"GemVersesSuffix.dat";

        public const string FNAME_GIM_WORDS                         = DB_FOLDER + @"GimWords.dat";
        public const string FNAME_GIM_WORDS_S_SUFFIX                = DB_FOLDER + @"GimWordsSSuffix.dat";
        public const string FNAME_GIM_WORDS_SMALL                   = DB_FOLDER + @"GimWordsSmall.dat";
        public const string FNAME_GIM_WORDS_PREFIX                  = DB_FOLDER + @"GemWordsPrefix.dat";
        public const string FNAME_GIM_WORDS_SUFFIX                  = DB_FOLDER + @"GemWordsSuffix.dat";

        public const string FNAME_PREFIX_VERSES                     = DB_FOLDER + @"PrefixVerses.dat";
        public const string FNAME_SUFFIX_VERSES                     = DB_FOLDER + @"SuffixVerses.dat";
        public const string FNAME_PREFIX_SUFFIX_VERSES              = DB_FOLDER + @"PrefixSuffixVerses.dat";
  
        public const string FNAME_PREFIX_WORDS                      = DB_FOLDER + @"PrefixWords.dat";
        public const string FNAME_SUFFIX_WORDS                      = DB_FOLDER + @"SuffixWords.dat";
        public const string FNAME_PREFIX_SUFFIX_WORDS               = DB_FOLDER + @"PrefixSuffixWords.dat";

        /// <summary>
        /// Being const, these values are compiled into every assembly that uses them, so changing
        /// one requires rebuilding those callers too.
        /// </summary>
        public const int VERSES_COUNT                               = 23202;
        public const int TORAH_VERSES_COUNT                         = 5843;

        /// <summary>
        /// Hebrew application title shown to users.
        /// </summary>
        public const string APPLICATION_NAME                        = @"רזי דרזים";
    }    
}
