/*
 * Keeps objects deserialized from files in a list keyed by file name, so later loads of the same
 * file return the stored object without reading the file again. A timer firing every 3000 ms drops
 * entries whose item reports itself expired. Both paths lock the same list because the timer runs
 * on another thread.
 */
using System.IO;
using System.Timers;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

namespace RazeiDerazim.Caching
{
	internal class CCachedResources
	{
		private SortedList FList;
		private System.Timers.Timer FTimer;

		public CCachedResources()
		{
			this.FList = new SortedList();
			this.FTimer = new System.Timers.Timer(3000);
			this.FTimer.Elapsed += new ElapsedEventHandler(this.FTimer_Elapsed);
			this.FTimer.Start();
		}

		private void FTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			CCacheItem lTempItem;
			lock (this.FList)
			{
				// Walks from the end so that removing an entry doesn't shift the indexes still to
				// be visited.
				for (int lIndex = (this.FList.Count - 1); lIndex >= 0; lIndex--)
				{
					lTempItem = (CCacheItem)this.FList.GetByIndex(lIndex);
					if (lTempItem.IsExpired)
						this.FList.Remove(this.FList.GetKey(lIndex));
				}
			}
		}

		public object LoadFile(string aFilename)
		{
			CCacheItem lCachedItem;
			lock (this.FList)
			{
				if (!this.FList.ContainsKey(aFilename))
				{
					object lObject;
					BinaryFormatter lFormatter = new BinaryFormatter();
					using (FileStream lStream = new FileStream(aFilename, FileMode.Open))
						lObject = lFormatter.Deserialize(lStream);
					lCachedItem = new CCacheItem(lObject);
					this.FList.Add(aFilename, lCachedItem);
				}
				else
					lCachedItem = (CCacheItem)this.FList[aFilename];
				return lCachedItem.Value;
			}
		}
	}
}
