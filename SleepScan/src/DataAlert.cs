namespace SleepScan
{
	class DataAlert
	{
		public string dateMonth;							///< ●アラート初
		public int level;									///< ●アラート初
		public int total;									///< ●アラート初
		public int E03AlertTotal;							///< ●アラート初
		public int E03SerialAlertTotal;						///< ●アラート初
		public int E04AlertTotal;							///< ●アラート初
		public int E04SerialAlertTotal;						///< ●アラート初
		public int E05AlertTotal;							///< ●アラート初
		public int E05SerialAlertTotal;						///< ●アラート初
		public int E06AlertTotal;							///< ●アラート初
		public int E06SerialAlertTotal;						///< ●アラート初
	}
}
