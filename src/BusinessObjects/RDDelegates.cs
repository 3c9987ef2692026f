/*
 * Declares the handler signatures for ready, start and finish notifications, the last two carrying
 * display text.
 */
using System.Windows.Forms;

namespace RazeiDerazim.BusinessObjects
{
	public delegate void OnReadyHandler(object Sender); 
	public delegate void OnStartingHandler(object Sender, object Control, string DisplayData);
	public delegate void OnFinishHandler(object Sender, object Control, string DisplayData);
}
