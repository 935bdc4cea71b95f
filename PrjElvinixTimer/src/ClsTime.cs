/*
 * Splits a time span into day, hour, minute, second and millisecond fields, filled either from a
 * TimeSpan or from text read by TimeSpan.Parse. A static helper separately turns colon-separated
 * clock text into a DateTime on 1 January 2000, reporting failure through its return value instead
 * of throwing.
 */
using System;
using System.Text.RegularExpressions;

namespace PrjElvinixTimer
{
	public class ClsTime
	{
		public int mDay;
		public int mHour;
		public int mMinute;
		public int mSecond;
		public int mMili;

		/// <summary>
		/// SetTime
		/// TimeSpan→TimeNTパラメータ
		/// </summary>
		public void SetTime(TimeSpan clTime)
		{
			// These are TimeSpan components, not totals: 1.02:03:04.005 gives 1 day, 2 hours, 3
			// minutes, 4 seconds and 5 ms.
			mDay = clTime.Days;
			mHour = clTime.Hours;
			mMinute = clTime.Minutes;
			mSecond = clTime.Seconds;
			mMili = clTime.Milliseconds;
		}

		public void SetTime(string clTime)
		{
			// Unlike String2DateTime, a malformed string throws here and leaves the fields
			// unchanged.
			TimeSpan vtTime = TimeSpan.Parse(clTime);
			mDay = vtTime.Days;
			mHour = vtTime.Hours;
			mMinute = vtTime.Minutes;
			mSecond = vtTime.Seconds;
			mMili = vtTime.Milliseconds;
		}

		/// <summary>
		/// String2DateTime：String 時刻(HH:MM:SS.mmm) → DateTime 型時刻（yyyy:MM:dd mm:ss:mmm）
		/// </summary>
		/// <param name="clTimeStr">string 23:59:59.999</param>
		/// <param name="clTime">返り値 DateTime日時</param>
		/// <returns>Success時 true</returns>
		public static bool String2DateTime(string clTimeStr, out DateTime clTime)
		{
			try
			{
				int iHour, iMinute, iSecond, iMSecond;
				Match match;

				// ’00:00:00.000” の形式か？
				match = Regex.Match(clTimeStr, @"^(\d*?):(\d*?):(\d*?)\.(\d*?)$");
				if (match.Success)
				{
					iHour = Convert.ToInt32(match.Groups[1].Value);
					iMinute = Convert.ToInt32(match.Groups[2].Value);
					iSecond = Convert.ToInt32(match.Groups[3].Value);
					iMSecond = Convert.ToInt32(match.Groups[4].Value);
					// Out-of-range parts, such as hour 24 or a fraction of 1000 or more, make the
					// constructor throw; the catch returns false.
					clTime = new DateTime(2000, 1, 1, iHour, iMinute, iSecond, iMSecond);
					return true;
				}

				// ’00:00:00” の形式か？
				match = Regex.Match(clTimeStr, @"^(\d*?):(\d*?):(\d*?)$");
				if (match.Success)
				{
					iHour = Convert.ToInt32(match.Groups[1].Value);
					iMinute = Convert.ToInt32(match.Groups[2].Value);
					iSecond = Convert.ToInt32(match.Groups[3].Value);
					iMSecond = 0;
					clTime = new DateTime(2000, 1, 1, iHour, iMinute, iSecond, iMSecond);
					return true;
				}

				// ’00:00.000” の形式か？
				match = Regex.Match(clTimeStr, @"^(\d*?):(\d*?)\.(\d*?)$");
				if (match.Success)
				{
					iHour = 0;
					iMinute = Convert.ToInt32(match.Groups[1].Value);
					iSecond = Convert.ToInt32(match.Groups[2].Value);
					iMSecond = Convert.ToInt32(match.Groups[3].Value);
					clTime = new DateTime(2000, 1, 1, iHour, iMinute, iSecond, iMSecond);
					return true;
				}

				// ’00:00” の形式か？
				match = Regex.Match(clTimeStr, @"^(\d*?):(\d*?)$");
				if (match.Success)
				{
					iHour = 0;
					iMinute = Convert.ToInt32(match.Groups[1].Value);
					iSecond = Convert.ToInt32(match.Groups[2].Value);
					iMSecond = 0;
					clTime = new DateTime(2000, 1, 1, iHour, iMinute, iSecond, iMSecond);
					return true;
				}
			}
			catch (Exception)
			{
			}

			// 返り値 Error時
			clTime = new DateTime(2000, 1, 1, 0, 0, 0, 0);
			return false;
        }
    }
}
