/*
 * Drives FrmMain as a user would, reaching its private controls and mode field by name through
 * reflection. The tests check the window's start-up state, how the search button follows the query
 * text and how each radio button sets the mode. The last test runs one real search and waits for
 * the result pane to show the verses found.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RazeiDerazim.RDTypes;
using Xunit;

namespace RazeiDerazim.Tests
{
    /// <summary>
    /// Opens the main window (under xvfb-run where there is no screen) and works it through its
    /// own controls.
    /// </summary>
    public class FrmMainTests
    {
        /// <summary>
        /// If no instance field has this name, GetField returns null and the GetValue call throws,
        /// so a renamed control fails the test here.
        /// </summary>
        private static T Field<T>(FrmMain aForm, string aName)
        {
            return (T)typeof(FrmMain).GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aForm);
        }

        [Fact]
        public void TheMainWindowOpensInWholeVerseModeAndSearchesOnlyARealQuery()
        {
            using (FrmMain lForm = new FrmMain())
            {
                lForm.Show();
                // DoEvents lets the shown form handle its pending messages before any of its state
                // is read.
                Application.DoEvents();

                Assert.Equal("רזי דרזים", lForm.Text);
                Assert.NotNull(lForm.Icon);
                Assert.Equal(SearchType.GimCompleteVerse, Field<SearchType>(lForm, "FSearchType"));

                ToolStripTextBox lQuery = Field<ToolStripTextBox>(lForm, "txtQuery");
                ToolStripButton lSearch = Field<ToolStripButton>(lForm, "btnSearch");
                Assert.NotNull(lSearch.Image);
                Assert.Equal(300, lQuery.Width);
                // The button is enabled only while the query holds something other than white
                // space: both the spaces-only text and the empty text disable it again.
                Assert.False(lSearch.Enabled);
                lQuery.Text = "אהבה";
                Assert.True(lSearch.Enabled);
                lQuery.Text = "   ";
                Assert.False(lSearch.Enabled);
                lQuery.Text = string.Empty;
                Assert.False(lSearch.Enabled);
            }
        }

        [Fact]
        public void EachModeButtonChoosesItsOwnSearchType()
        {
            using (FrmMain lForm = new FrmMain())
            {
                lForm.Show();
                Application.DoEvents();

                // The first button checked differs from the default whole-verse mode, so every
                // assertion sees the mode actually change.
                Assert.Equal(SearchType.GimCompleteWord, Check(lForm, "rBtnGimCompleteWord"));
                Assert.Equal(SearchType.GimCompleteVerse, Check(lForm, "rBtnGimCompleteVerse"));
                Assert.Equal(SearchType.GimSmallCompleteWord, Check(lForm, "rBtnGimSmallCompleteWord"));
                Assert.Equal(SearchType.GimSmallCompleteVerse, Check(lForm, "rBtnGimSmallCompleteVerse"));
                Assert.Equal(SearchType.GimSpecialSuffixCompleteWord, Check(lForm, "rBtnGimSpecailSuffixCompleteWord"));
                Assert.Equal(SearchType.GimSpecialSuffixCompleteVerse, Check(lForm, "rBtnGimSpecailSuffixCompleteVerse"));
            }
        }

        /// <summary>
        /// Sets Checked in code, with no click, then reads the mode field the form holds
        /// afterwards.
        /// </summary>
        private static SearchType Check(FrmMain aForm, string aButtonName)
        {
            Field<RadioButton>(aForm, aButtonName).Checked = true;
            return Field<SearchType>(aForm, "FSearchType");
        }

        [Fact]
        public void ASearchFromTheWindowListsTheFoundVersesInThePane()
        {
            using (FrmMain lForm = new FrmMain())
            {
                lForm.Show();
                Application.DoEvents();

                Field<RadioButton>(lForm, "rBtnGimCompleteWord").Checked = true;
                Field<ToolStripTextBox>(lForm, "txtQuery").Text = "אהבה";
                Field<ToolStripButton>(lForm, "btnSearch").PerformClick();

                // The pane is hidden from the click until the search finishes.
                RichTextBox lPane = Field<RichTextBox>(lForm, "rteMain");
                // The search runs on pool threads, so DoEvents keeps the UI thread handling
                // messages while the loop polls. If ten seconds pass, the loop ends and the text
                // assertion reports the failure.
                DateTime lDeadline = DateTime.Now.AddSeconds(10);
                while (!lPane.Visible && DateTime.Now < lDeadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                // אהבה is 1 + 5 + 2 + 5 = 13, the value of אחד (1 + 8 + 4). Only the two verses
                // that contain that word appear, each as its reference line and its text. Line
                // endings are normalized before the comparison.
                Assert.Equal(string.Join(Environment.NewLine,
                    "תוצאות חיפוש גימטריה מילה שלמה - \"אהבה\"",
                    "בראשית 1 5",
                    "ויקרא אלהים לאור יום ולחשך קרא לילה ויהי ערב ויהי בקר יום אחד",
                    "דברים 6 4",
                    "שמע ישראל יהוה אלהינו יהוה אחד",
                    "Finish title from GimSearchObj"), lPane.Text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
            }
        }
    }
}
