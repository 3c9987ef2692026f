/*
 * Carries one reported result: a kind saying how to show it, and its text.
 */
using System;

namespace RazeiDerazim.RDTypes
{
	public class SearchResult
	{
        /// <summary>
        /// Fields are public and writable; the search code changes them on one instance between
        /// raised events.
        /// </summary>
        public ResultType Type;
        public string Text;

        public SearchResult(ResultType aType, string aText)
        {
            Type = aType;
            Text = aText;
        }
    }
}
