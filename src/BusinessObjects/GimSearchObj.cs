/*
 * Searches index tables loaded from disk that map a computed letter value to lists of verse
 * indexes, and reports matching verses through the base class's found and finish events. BeginLoad
 * picks the table file for the current search type and stores the loaded object in FData, then
 * signals the event it was handed. BeginSearch later reads FData, computes the query's value with
 * the method chosen by GetCalcGimMethodBySearchType, and looks that value up. Verse mode reports a
 * title and the full verse text. Word mode reports a title, each word marked or plain by its own
 * value, and then a line break marker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RazeiDerazim.RDTypes;
using System.Threading;
using RazeiDerazim.RDGlobals;

namespace RazeiDerazim.BusinessObjects
{
    /// <summary>
    /// Looks up verses whose precomputed letter value matches the query, for the complete-word and
    /// complete-verse variants only; other search types return no hits.
    /// </summary>
    internal class GimSearchObj : BaseSearchObj
    {
        /// <summary>
        /// Set by BeginLoad and read by the search steps, which cast it to a Hashtable keyed by
        /// value with List&lt;int&gt; verse indexes as values; types that load no file leave it
        /// unchanged.
        /// </summary>
        private object FData;
        /// <summary>
        /// Shared signature of the three RDFunctions value methods, so the word and verse paths can
        /// run whichever method the search type selects.
        /// </summary>
        private delegate int CalcGimDelegate(string aValue);

        /// <summary>
        /// Each word type and its verse twin map to the same method, so a verse found by its value
        /// is checked word by word with that same calculation; any other type gives null.
        /// </summary>
        private CalcGimDelegate GetCalcGimMethodBySearchType()
        {
            switch (FSearchType)
            {
                case(SearchType.GimCompleteWord):
                    case(SearchType.GimCompleteVerse):
                    return new CalcGimDelegate(RDFunctions.GetGim);
                case(SearchType.GimSmallCompleteWord):
                    case(SearchType.GimSmallCompleteVerse):
                    return new CalcGimDelegate(RDFunctions.GetGimSmall);
                case(SearchType.GimSpecialSuffixCompleteWord):
                    case(SearchType.GimSpecialSuffixCompleteVerse):
                    return new CalcGimDelegate(RDFunctions.GetGimWithSpecialValueInSuffix);
            }

            return null;
        }

        /// <summary>
        /// aStateInfo must be a ManualResetEvent, or the cast throws before anything loads.
        /// </summary>
        protected override void BeginLoad(object aStateInfo)
        {
            ManualResetEvent lLoadFinishEvent = (ManualResetEvent)aStateInfo;

            switch (FSearchType)
            {
                case (SearchType.GimCompleteWord):
                    FData = RDFunctions.LoadFromDisk(RDConsts.FNAME_GIM_WORDS);
                    break;
                case (SearchType.GimCompleteVerse):
                    FData = RDFunctions.LoadFromDisk(RDConsts.FNAME_GIM_VERSES);
                    break;
                case (SearchType.GimSmallCompleteWord):
                    FData = RDFunctions.LoadFromDisk(RDConsts.FNAME_GIM_WORDS_SMALL);
                    break;
                case (SearchType.GimSmallCompleteVerse):
                    FData = RDFunctions.LoadFromDisk(RDConsts.FNAME_GIM_VERSES_SMALL);
                    break;
                case (SearchType.GimSpecialSuffixCompleteVerse):
                    FData = RDFunctions.LoadFromDisk(RDConsts.FNAME_GIM_VERSES_S_SUFFIX);
                    break;
                case (SearchType.GimSpecialSuffixCompleteWord):
                    FData = RDFunctions.LoadFromDisk(RDConsts.FNAME_GIM_WORDS_S_SUFFIX);
                    break;
                case (SearchType.GimUnCompleteWords):
                    break;
                case (SearchType.GimWordsPrefix):
                    break;
                case (SearchType.GimWordsSuffix):
                    break;
                case (SearchType.GimWordsPrefixSuffix):
                    break;
                case (SearchType.GimVersePrefix):
                    FData = RDFunctions.LoadFromDisk(RDConsts.FNAME_GIM_VERSES_PREFIX);
                    break;
                case (SearchType.GimVerseSuffix):
                    FData = RDFunctions.LoadFromDisk(RDConsts.FNAME_GIM_VERSES_SUFFIX);
                    break;
                case (SearchType.GimVersePrefixSuffix):
                    break;
                case (SearchType.GimSmallUnCompleteWords):
                    break;
                case (SearchType.GimSmallWordsPrefix):
                    break;
                case (SearchType.GimSmallWordsSuffix):
                    break;
                case (SearchType.GimSmallWordsPrefixSuffix):
                    break;
                case (SearchType.GimSmallVersePrefix):
                    break;
                case (SearchType.GimSmallVerseSuffix):
                    break;
                case (SearchType.GimSmallVersePrefixSuffix):
                    break;
                case (SearchType.TmpLastOne):
                    break;
                default:
                    break;
            }
            // Reached for every search type, including those that load nothing, so a caller
            // waiting on the event is released once the switch completes.
            lLoadFinishEvent.Set();
        }

        /// <summary>
        /// Only the six complete-word and complete-verse types produce results; finish is raised
        /// afterwards in every case, including after a search stopped early on Cancel.
        /// </summary>
        protected override void BeginSearch(object aStateInfo)
        {
            switch (FSearchType)
            {
                case(SearchType.GimCompleteWord):
                case(SearchType.GimSmallCompleteWord):
                case(SearchType.GimSpecialSuffixCompleteWord):
                    SearchCompleteWord();
                    break;

                case(SearchType.GimCompleteVerse):
                case(SearchType.GimSmallCompleteVerse):
                case(SearchType.GimSpecialSuffixCompleteVerse):
                    SearchCompleteVerse();
                    break;
            }

            RaiseOnFinish(this, "Finish title from GimSearchObj");
        }

        /// <summary>
        /// The heading is a Hebrew label for the search type followed by the query in quotes, for
        /// example label - "abc"; unlisted types get an error label.
        /// </summary>
        protected override string GetDisplayOnStarting()
        {
            string lDisplayString;
            switch (FSearchType)
            {
                case (SearchType.GimCompleteVerse):
                    lDisplayString = "תוצאות חיפוש גימטריה פסוק שלם";
                    break;
                case (SearchType.GimCompleteWord):
                    lDisplayString = "תוצאות חיפוש גימטריה מילה שלמה";
                    break;
                case (SearchType.GimSpecialSuffixCompleteVerse):
                    lDisplayString = "תוצאות חיפוש גימטריה מיוחדת לאותיות סופיות פסוק שלם";
                    break;
                case (SearchType.GimSpecialSuffixCompleteWord):
                    lDisplayString = "תוצאות חיפוש גימטריה מיוחדת לאותיות סופיות מילה שלמה";
                    break;
                case (SearchType.GimSmallCompleteVerse):
                    lDisplayString = "תוצאות חיפוש גימטריה קטנה פסוק שלם";
                    break;
                case (SearchType.GimSmallCompleteWord):
                    lDisplayString = "תוצאות חיפוש גימטריה קטנה מילה שלמה";
                    break;
                default:
                    lDisplayString = "שגיאה !!!";
                    break;
            }


            return lDisplayString + " - \"" + FSearchValue + "\"";
        }

        /// <summary>
        /// Uses the lookup shared with word search; a null list means no verse has the query's
        /// value, and nothing is reported.
        /// </summary>
        private void SearchCompleteVerse()
        {
            int lOutGimValue;
            List<int> lVersesIndexesByValue = GetVerseIndexBySearchValue(out lOutGimValue);

            if (lVersesIndexesByValue != null)
            {
                foreach (int lVerseKey in lVersesIndexesByValue)
                {
                    // Cancel is checked once per verse, so cancelling stops before the next
                    // verse's title is raised.
                    if (Cancel) return;

                    CVerse lPasuk = FVerses[lVerseKey];

                    SearchResult lResult = new SearchResult(ResultType.Title, lPasuk.Book + " " + lPasuk.Chapter + " " + lPasuk.VerseID);
                    RaiseOnFound(this, lResult);
                    // The same SearchResult instance is raised twice and changed in between, so a
                    // handler must read its fields during the event rather than keep the
                    // reference.
                    lResult.Type = ResultType.General;
                    lResult.Text = lPasuk.Text;                   
                    RaiseOnFound(this, lResult);
                }
            }
        }

        /// <summary>
        /// aGimValue is set even when the lookup misses, so the word search can compare each word's
        /// value with the query's value.
        /// </summary>
        private List<int> GetVerseIndexBySearchValue(out int aGimValue)
        {
            Hashtable lDataHashtable = (Hashtable)FData;
            CalcGimDelegate lHanledCalcGimMethod = GetCalcGimMethodBySearchType();

            aGimValue = lHanledCalcGimMethod(SearchValue);
            if (lDataHashtable.ContainsKey(aGimValue)) return (List<int>)lDataHashtable[aGimValue];
            return null;
        }

        /// <summary>
        /// Returns the index of the aOccurance-th appearance of aChar, counting from 1, or -1 when
        /// aOccurance is zero or less or there are too few appearances; for "a-b-c", '-' and 2 it
        /// returns 3.
        /// </summary>
        private int IndexOfNthOccurance(string aStr, char aChar, int aOccurance)
        {
            int lPosition = -1;

            if (aOccurance > 0)
            {
                int lStartPosition = 0;
                int lOccurancesFound = 0;
                
                while (lStartPosition < aStr.Length)
                {
                    if (aStr[lStartPosition] == aChar)
                    {
                        lOccurancesFound++;
                        if (lOccurancesFound == aOccurance)
                        {
                            lPosition = lStartPosition;
                            break;
                        }
                    }
                    lStartPosition++;
                }
            }
            return lPosition;
        }

        /// <summary>
        /// For every verse whose value matches, each word is recomputed with the same method, and a
        /// word whose own value equals the query's value is reported as SingleMarked; with a query
        /// value of 26 and words valued 26 and 10, the first is marked and the second is plain.
        /// </summary>
        private void SearchCompleteWord()
        {
            int lGimValue;
            List<int> lVersesIndexesByValue = GetVerseIndexBySearchValue(out lGimValue);          
            CalcGimDelegate lHanledCalcGimMethod = GetCalcGimMethodBySearchType();

            if (lVersesIndexesByValue != null)
            {
                foreach (int lVerseKey in lVersesIndexesByValue)
                {
                    CVerse lPasuk = FVerses[lVerseKey];
                    SearchResult lResult = new SearchResult(ResultType.Title, lPasuk.Book + " " + lPasuk.Chapter + " " + lPasuk.VerseID);
                    RaiseOnFound(this, lResult);

                    // Splits on single spaces only, so two spaces in a row yield an empty word
                    // that is still evaluated and reported.
                    string[] words = lPasuk.Text.Split(' ');
                    for (int j = 0; j < words.Length; j++)
                    {
                        // Cancel is checked per word, so a cancelled verse ends without its
                        // NewLine result.
                        if (Cancel) return;

                        if (lHanledCalcGimMethod(words[j]) == lGimValue)
                            lResult.Type = ResultType.SingleMarked;
                        else
                            lResult.Type = ResultType.Single;

                        lResult.Text = words[j];
                        RaiseOnFound(this, lResult);
                    }
                    // Reuses the same result object a final time to end the verse's word list.
                    lResult.Type = ResultType.NewLine;
                    RaiseOnFound(this, lResult);
                }
            }
        }
    }
}
