/*
 * Runs whole-verse and whole-word searches in each gematria mode and compares one transcript
 * string per search. The transcript holds the starting heading, each result in the order raised
 * and the finish text. The helper also checks that every event carries the control object handed
 * to Load. It waits up to ten seconds for OnFinish, which ends each transcript.
 */
using System.Text;
using System.Threading;
using RazeiDerazim.BusinessObjects;
using RazeiDerazim.RDTypes;
using Xunit;

namespace RazeiDerazim.Tests
{
    /// <summary>
    /// Searches the shipped database through SearchObj, as the main window does, and writes what
    /// is raised as one line: &lt;heading&gt;, [title], {verse text}, " word", " *marked word*",
    /// | for a new line, &lt;finish&gt;.
    /// </summary>
    public class SearchObjTests
    {
        /// <summary>
        /// The finish text as the transcript writes it, inside the angle brackets the OnFinish
        /// handler adds.
        /// </summary>
        private const string FINISH = "<Finish title from GimSearchObj>";
        /// <summary>
        /// Serves as both the query and the one expected match: a verse's total always equals its
        /// own total under any rule.
        /// </summary>
        private const string VERSE_1_1 = "בראשית ברא אלהים את השמים ואת הארץ";

        private static string Search(SearchType aSearchType, string aQuery)
        {
            // A fresh object, so the reference comparison in the handlers catches any event that
            // carries something else.
            object lControl = new object();
            StringBuilder lTranscript = new StringBuilder();
            ManualResetEvent lFinished = new ManualResetEvent(false);
            // Built up with |=, so a single mismatch in any event stays recorded until the
            // assertion.
            bool lOtherControl = false;

            SearchObj lSearchObj = new SearchObj();
            lSearchObj.OnStarting += delegate(object aSender, object aControl, string aDisplayData)
            {
                // OnStarting runs on the calling thread inside Search; OnFound and OnFinish run
                // later on a pool thread.
                lOtherControl |= (aControl != lControl);
                lTranscript.Append("<" + aDisplayData + ">");
            };
            lSearchObj.OnFound += delegate(object aSender, object aControl, SearchResult aResult)
            {
                lOtherControl |= (aControl != lControl);
                switch (aResult.Type)
                {
                    case ResultType.Title: lTranscript.Append("[" + aResult.Text + "]"); break;
                    case ResultType.General: lTranscript.Append("{" + aResult.Text + "}"); break;
                    case ResultType.Single: lTranscript.Append(" " + aResult.Text); break;
                    case ResultType.SingleMarked: lTranscript.Append(" *" + aResult.Text + "*"); break;
                    case ResultType.NewLine: lTranscript.Append("|"); break;
                    // An unexpected result type shows up in the transcript as ? and the type, so
                    // the equality check fails with that type visible.
                    default: lTranscript.Append("?" + aResult.Type); break;
                }
            };
            lSearchObj.OnFinish += delegate(object aSender, object aControl, string aDisplayData)
            {
                lOtherControl |= (aControl != lControl);
                lTranscript.Append("<" + aDisplayData + ">");
                // Releases the wait below; the finish is raised last, so the transcript is
                // complete at this point.
                lFinished.Set();
            };

            // Load must come first: SearchObj.Search calls the searcher that Load creates, and the
            // queued search waits on the load's finish event.
            lSearchObj.Load(aSearchType, lControl);
            lSearchObj.Search(aQuery, null);

            // The failure message includes whatever was recorded before the timeout.
            Assert.True(lFinished.WaitOne(10000), "no finish: " + lTranscript);
            Assert.False(lOtherControl, "an event carried another control than the one handed to Load");
            return lTranscript.ToString();
        }

        [Fact]
        public void WholeVerseSearchListsEachVerseOfTheQuerysValueInEveryMode()
        {
            string lFound = "[בראשית 1 1]{" + VERSE_1_1 + "}" + FINISH;

            Assert.Equal("<תוצאות חיפוש גימטריה פסוק שלם - \"" + VERSE_1_1 + "\">" + lFound,
                Search(SearchType.GimCompleteVerse, VERSE_1_1));
            Assert.Equal("<תוצאות חיפוש גימטריה קטנה פסוק שלם - \"" + VERSE_1_1 + "\">" + lFound,
                Search(SearchType.GimSmallCompleteVerse, VERSE_1_1));
            Assert.Equal("<תוצאות חיפוש גימטריה מיוחדת לאותיות סופיות פסוק שלם - \"" + VERSE_1_1 + "\">" + lFound,
                Search(SearchType.GimSpecialSuffixCompleteVerse, VERSE_1_1));
        }

        [Fact]
        public void WholeWordSearchListsVersesWordByWordMarkingTheWordsOfTheQuerysValue()
        {
            // אהבה = אחד = 13.
            Assert.Equal("<תוצאות חיפוש גימטריה מילה שלמה - \"אהבה\">"
                + "[בראשית 1 5] ויקרא אלהים לאור יום ולחשך קרא לילה ויהי ערב ויהי בקר יום *אחד*|"
                + "[דברים 6 4] שמע ישראל יהוה אלהינו יהוה *אחד*|" + FINISH,
                Search(SearchType.GimCompleteWord, "אהבה"));

            // ז is 7, as יהי is in small values (1 + 5 + 1) and no word is in standard ones.
            Assert.Equal("<תוצאות חיפוש גימטריה קטנה מילה שלמה - \"ז\">"
                + "[בראשית 1 3] ויאמר אלהים *יהי* אור ויהי אור|" + FINISH,
                Search(SearchType.GimSmallCompleteWord, "ז"));

            // תתשו is 1106, as הארץ is only when its final ץ counts 900.
            Assert.Equal("<תוצאות חיפוש גימטריה מיוחדת לאותיות סופיות מילה שלמה - \"תתשו\">"
                + "[בראשית 1 1] בראשית ברא אלהים את השמים ואת *הארץ*|" + FINISH,
                Search(SearchType.GimSpecialSuffixCompleteWord, "תתשו"));
        }

        [Fact]
        public void AQueryThatMatchesNothingRaisesOnlyTheHeadingAndTheFinish()
        {
            // שלום is 300 + 30 + 6 + 40 = 376 in standard values, its final ם counted as מ. No
            // verse totals 376, so the transcript holds only the heading and the finish text.
            Assert.Equal("<תוצאות חיפוש גימטריה פסוק שלם - \"שלום\">" + FINISH,
                Search(SearchType.GimCompleteVerse, "שלום"));
        }
    }
}
