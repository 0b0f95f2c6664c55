/*
 * Computes summary figures over a list of sleep records in one pass: the count, the average and
 * extremes of C03 and B01, and the average of C05. Records with A01 before 13:00 have
 * sokutei_hiduke moved back one day, in place on the passed objects. Each extreme stores that
 * adjusted date along with the record's index.
 */
using System;
using System.Collections.Generic;

namespace SleepScan
{
	class DataSyuukei
	{
		public int total;									///< ●集計初
		public int JikanAverage;							///< ●集計初
		public int JikanLongest;							///< ●集計初
		public DateTime JikanLongestDate;					///< ●集計初
		public int JikanLongestIndex;						///< ●集計初
		public int JikanShortest;							///< ●集計初
		public DateTime JikanShortestDate;					///< ●集計初
		public int JikanShortestIndex;						///< ●集計初
		public int TensuAverage;							///< ●集計初
		public int TensuHighest;							///< ●集計初
		public DateTime TensuHighestDate;					///< ●集計初
		public int TensuHighestIndex;						///< ●集計初
		public int TensuLowest;								///< ●集計初
		public DateTime TensuLowestDate;					///< ●集計初
		public int TensuLowestIndex;						///< ●集計初
		public int C05Average;								///< ●集計初

		/// <summary>
		/// Needs at least one record, since index 0 seeds the extremes and the averages divide by
		/// the count.
		/// </summary>
		public DataSyuukei data_Syuukei(List<SleepData> sleep_data)
		{
			total = sleep_data.Count;
			int i = 0;
			double C03Total = 0;

			// 13時未満は前日計測分
			if (sleep_data[0].A01.Hour < 13)
				sleep_data[0].sokutei_hiduke = sleep_data[0].sokutei_hiduke.AddDays(-1);
			// Index 0 was shifted before seeding so its stored dates are already adjusted, and the
			// loop skips it through 0 < i so it is not shifted twice.
			JikanLongest = Convert.ToInt32(sleep_data[0].C03);
			JikanShortest = Convert.ToInt32(sleep_data[0].C03);
			JikanLongestDate = sleep_data[0].sokutei_hiduke;
			JikanShortestDate = sleep_data[0].sokutei_hiduke;
			JikanLongestIndex = 0;
			JikanShortestIndex = 0;
			int tensu = 0;
			TensuHighest = sleep_data[0].B01;
			TensuHighestDate = sleep_data[0].sokutei_hiduke;
			TensuLowest = sleep_data[0].B01;
			TensuLowestDate = sleep_data[0].sokutei_hiduke;
			TensuHighestIndex = 0;
			TensuLowestIndex = 0;
			int C05Total = 0;
			foreach (SleepData rr in sleep_data)
			{
				// 13時未満は前日計測分
				if (0 < i && rr.A01.Hour < 13)
					rr.sokutei_hiduke = rr.sokutei_hiduke.AddDays(-1);
				C03Total += rr.C03;

				// Strict comparisons keep the earliest index on ties.
				if (JikanLongest < rr.C03)
				{
					JikanLongest = Convert.ToInt32(rr.C03);
					JikanLongestDate = rr.sokutei_hiduke;
					JikanLongestIndex = i;
				}
				if (JikanShortest > rr.C03)
				{
					JikanShortest = Convert.ToInt32(rr.C03);
					JikanShortestDate = rr.sokutei_hiduke;
					JikanShortestIndex = i;
				}

				tensu = tensu + rr.B01;

				if (TensuHighest < rr.B01)
				{
					TensuHighest = rr.B01;
					TensuHighestDate = rr.sokutei_hiduke;
					TensuHighestIndex = i;
				}
				if (TensuLowest > rr.B01)
				{
					TensuLowest = rr.B01;
					TensuLowestDate = rr.sokutei_hiduke;
					TensuLowestIndex = i;
				}

				C05Total = C05Total + rr.C05;

				i++;
			}
			// The C03 average is rounded by Convert.ToInt32, so 450.5 becomes 450 and 451.5
			// becomes 452. The two averages below truncate instead: B01 values of 70, 85 and 80
			// give 235 / 3 = 78.
			JikanAverage = Convert.ToInt32(C03Total / total);
			TensuAverage = tensu / total;
			C05Average = C05Total / total;

			return this;
		}
	}
}
