using System;

namespace RazeiDerazim.RDTypes
{
    /// <summary>
    /// One verse of the database; Verses.dat holds a list of them, and a verse's key in the
    /// index files is its place in that list.
    /// </summary>
    [Serializable]
    public class CVerse
    {
        public string Book;
        public int Chapter;
        public int VerseID;
        public string Text;
    }
}
