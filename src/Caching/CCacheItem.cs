using System;

namespace RazeiDerazim.Caching
{
	internal class CCacheItem
	{
		/// <summary>
		/// How long an item may go unused before CCachedResources drops it.
		/// </summary>
		private const int EXPIRATION_MINUTES = 5;

		private object FValue;
		private DateTime FLastUsed;

		public CCacheItem(object aValue)
		{
			this.FValue = aValue;
			this.FLastUsed = DateTime.Now;
		}

		public bool IsExpired
		{
			get { return (DateTime.Now - this.FLastUsed) > TimeSpan.FromMinutes(EXPIRATION_MINUTES); }
		}

		/// <summary>
		/// Each read counts as a use and restarts the expiration period.
		/// </summary>
		public object Value
		{
			get
			{
				this.FLastUsed = DateTime.Now;
				return this.FValue;
			}
		}
	}
}
