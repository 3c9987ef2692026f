/*
 * Defines the kinds that tell a display how to show each reported result, the search type
 * identifiers, and a pairing of a search type with its display title.
 */
using System;

namespace RazeiDerazim.RDTypes
{
    /// <summary>
    /// In the search code, Title heads a verse, General carries full verse text, SingleMarked and
    /// Single carry matching and non-matching words, and NewLine ends a verse's word list.
    /// </summary>
    public enum ResultType
    {
        Title,
        General,       
        SingleMarked, 
        SingleMarkedN,
        Single,
        NewLine
    }

    /// <summary>
    /// Members take numeric values in declaration order, so inserting one shifts the values of all
    /// members after it.
    /// </summary>
    public enum SearchType 
    {
        GimCompleteWord,
        GimCompleteVerse,
        GimUnCompleteWords,
        GimWordsPrefix,
        GimWordsSuffix,
        GimWordsPrefixSuffix,
        GimVersePrefix,
        GimVerseSuffix,
        GimVersePrefixSuffix,
        GimCharXWord,
        GimCharXVerse,
        GimSmallCompleteWord,
        GimSmallCompleteVerse,
        GimSmallUnCompleteWords,
        GimSmallWordsPrefix,
        GimSmallWordsSuffix,
        GimSmallWordsPrefixSuffix,
        GimSmallVersePrefix,
        GimSmallVerseSuffix,
        GimSmallVersePrefixSuffix,
        GimSmallCharXWord,
        GimSmallCharXVerse,
        GimSpecialSuffixCompleteWord,
        GimSpecialSuffixCompleteVerse,
        TmpLastOne
    } 

    public class SearchTypeItem
    {
        public SearchType SearchType;
        public string Title;

        public SearchTypeItem(SearchType aSearchType, string aTitle)
        {
            SearchType = aSearchType;
            Title = aTitle;
        }

        /// <summary>
        /// Returning Title lets list controls that display items through ToString show the title.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
   

}
