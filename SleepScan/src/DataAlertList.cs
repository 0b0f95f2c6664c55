/*
 * Builds per-month alert statistics from a list of sleep records in a single pass. A new DataAlert
 * is opened whenever the yyyy/MM of sokutei_hiduke changes. A record counts as an alert for an
 * item when its E03, E04, E05 or E06 is -2 or lower. Each finished month is inserted at the front
 * of dataAlertList, which is cleared on every call and returned through this.
 */
using System.Collections.Generic;

namespace SleepScan
{
	class DataAlertList
	{
		public List<DataAlert> dataAlertList;				///< ●集計初
		public DataAlertList()
		{
			dataAlertList = new List<DataAlert>();
		}
		/**
		 * @brief	アラートリストデータ取得
		 *
		 * 		    月ごとのアラート件数と連続アラート件数を計算します
		 *
		 * @param[in] sleep_data 睡眠データ
		 * @return データ(睡眠データがない場合はnull)
		 */
		public DataAlertList GetDataAlertList(List<SleepData> sleep_data)
		{
			// An empty input returns null and leaves the list from a previous call untouched,
			// because Clear comes after this check.
			if (sleep_data.Count == 0)
				return null;
			dataAlertList.Clear();

			DataAlert dataAlert = new DataAlert();
			dataAlert.dateMonth = sleep_data[0].sokutei_hiduke.ToString("yyyy/MM");
			int multiAlertNights = 0;
			dataAlert.E03SerialAlertTotal = 0;
			dataAlert.E04SerialAlertTotal = 0;
			dataAlert.E05SerialAlertTotal = 0;
			dataAlert.E06SerialAlertTotal = 0;
			// Running streak lengths per item, carried from record to record, while the DataAlert
			// fields keep only the longest streak seen in the month.
			int E03SerialAlertTotal = 0;
			int E04SerialAlertTotal = 0;
			int E05SerialAlertTotal = 0;
			int E06SerialAlertTotal = 0;
			foreach (SleepData rr in sleep_data)
			{
				// 月が変わったら初期化
				string buff = rr.sokutei_hiduke.ToString("yyyy/MM");
				// Records are grouped by consecutive month, so a month that reappears after
				// another month yields a second entry.
				if (dataAlert.dateMonth != buff)
				{
					// 月末まで続いた連続アラートはその月に数え、翌月は数え直す
					if (E03SerialAlertTotal > dataAlert.E03SerialAlertTotal)
						dataAlert.E03SerialAlertTotal = E03SerialAlertTotal;
					if (E04SerialAlertTotal > dataAlert.E04SerialAlertTotal)
						dataAlert.E04SerialAlertTotal = E04SerialAlertTotal;
					if (E05SerialAlertTotal > dataAlert.E05SerialAlertTotal)
						dataAlert.E05SerialAlertTotal = E05SerialAlertTotal;
					if (E06SerialAlertTotal > dataAlert.E06SerialAlertTotal)
						dataAlert.E06SerialAlertTotal = E06SerialAlertTotal;
					E03SerialAlertTotal = E04SerialAlertTotal = E05SerialAlertTotal = E06SerialAlertTotal = 0;
					dataAlert.level = Common.GetAlertLevel(dataAlert.total, multiAlertNights);
					// Insert at 0 reverses the order of appearance, so input ascending by date
					// comes out newest month first.
					dataAlertList.Insert(0, dataAlert);
					multiAlertNights = 0;
					dataAlert = new DataAlert();
					dataAlert.dateMonth = buff;
				}

				dataAlert.total++;

				int levelCount = 0;
				// Example for E03 over one month with values -2, -3, 0, -2: E03AlertTotal becomes
				// 3 and E03SerialAlertTotal becomes 2.
				if (rr.E03 <= -2)
				{
					dataAlert.E03AlertTotal++;
					levelCount++;
					E03SerialAlertTotal++;
				}
				else
				{
					if (E03SerialAlertTotal > dataAlert.E03SerialAlertTotal)
						dataAlert.E03SerialAlertTotal = E03SerialAlertTotal;
					E03SerialAlertTotal = 0;
				}
				if (rr.E04 <= -2)
				{
					dataAlert.E04AlertTotal++;
					levelCount++;
					E04SerialAlertTotal++;
				}
				else
				{
					if (E04SerialAlertTotal > dataAlert.E04SerialAlertTotal)
						dataAlert.E04SerialAlertTotal = E04SerialAlertTotal;
					E04SerialAlertTotal = 0;
				}
				if (rr.E05 <= -2)
				{
					dataAlert.E05AlertTotal++;
					levelCount++;
					E05SerialAlertTotal++;
				}
				else
				{
					if (E05SerialAlertTotal > dataAlert.E05SerialAlertTotal)
						dataAlert.E05SerialAlertTotal = E05SerialAlertTotal;
					E05SerialAlertTotal = 0;
				}
				if (rr.E06 <= -2)
				{
					dataAlert.E06AlertTotal++;
					levelCount++;
					E06SerialAlertTotal++;
				}
				else
				{
					if (E06SerialAlertTotal > dataAlert.E06SerialAlertTotal)
						dataAlert.E06SerialAlertTotal = E06SerialAlertTotal;
					E06SerialAlertTotal = 0;
				}

				// Nights with two or more of the four items in alert are passed to GetAlertLevel
				// together with the month's record count.
				if (levelCount >= 2)
					multiAlertNights++;
			}

			// Streaks still open at the last record are closed here, since no non-alert record or
			// month change followed them.
			if (E03SerialAlertTotal > dataAlert.E03SerialAlertTotal)
				dataAlert.E03SerialAlertTotal = E03SerialAlertTotal;
			if (E04SerialAlertTotal > dataAlert.E04SerialAlertTotal)
				dataAlert.E04SerialAlertTotal = E04SerialAlertTotal;
			if (E05SerialAlertTotal > dataAlert.E05SerialAlertTotal)
				dataAlert.E05SerialAlertTotal = E05SerialAlertTotal;
			if (E06SerialAlertTotal > dataAlert.E06SerialAlertTotal)
				dataAlert.E06SerialAlertTotal = E06SerialAlertTotal;
			dataAlert.level = Common.GetAlertLevel(dataAlert.total, multiAlertNights);
			dataAlertList.Insert(0, dataAlert);

			return this;
		}
	}
}
