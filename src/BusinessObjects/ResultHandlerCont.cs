/*
 * Declares the handler signature used to hand each single search result to a listener.
 */
using RazeiDerazim.RDTypes;

namespace RazeiDerazim.BusinessObjects
{
	public delegate void OnFoundHandler(object Sender, object Control, SearchResult Result);
}
