/*
 * Holds one news item for display and derives its time text from Date and Time. FullTime joins the
 * two into a yyyyMMddHHmmss string, filling in defaults for blank parts and falling back to a
 * fixed value when the result does not parse. ShowTime and ShowTimeColorType parse FullTime and
 * compare it with TimeUtil.GetCurrentTime to pick a relative label and a color type.
 */
using Allemex.Core.Extension;
using Allemex.Common.Utils;
using System;

namespace Velritor.Plugin.Info.Model {
	///<summary>新闻资讯</summary>
	public class NewsInfo {
		///<summary>最新消息前面标志类型</summary>
		public string IconType {
			get;
			set;
		}
		///<summary>新闻内容</summary>
		public string Content {
			get;
			set;
		}
		///<summary>新闻前缀，总行统一推送</summary>
		public string ContentPrefix {
			get;
			set;
		}
		///<summary>新闻关键词，总行推送的消息中与KeyWords一样的内容</summary>
		public string ContentKeyWord {
			get;
			set;
		}
		///<summary>新闻后缀，总行统一推送</summary>
		public string ContentSuffix {
			get;
			set;
		}
		///<summary>新闻日期</summary>
		public string Date {
			get;
			set;
		}
		///<summary>新闻时间</summary>
		public string Time {
			get;
			set;
		}
		///<summary>新闻日期加时间的组合字段，方便后续转换</summary>
		public string FullTime {
			// Blank parts get defaults, so an 8-digit yyyyMMdd Date with an empty Time has
			// "000000" appended.
			get {
				string date1 = "";
				string time1 = "";
				if (string.IsNullOrEmpty(Date))
					date1 = "19700101";
				else
					date1 = Date;
				if (string.IsNullOrEmpty(Time))
					time1 = "000000";
				else
					time1 = Time;
				// The joined string is kept only if it parses as yyyyMMddHHmmss; otherwise the
				// fixed fallback replaces it.
				if (DateTimeExtension.ParseDateNullValue(date1 + time1, "yyyyMMddHHmmss") != null)
					return date1 + time1;
				else
					return "19700101000000";
			}
		}
		///<summary>最新消息前面的时间</summary>
		public string ShowTime {
			get {
				DateTime? date = DateTimeExtension.ParseDateNullValue(FullTime, "yyyyMMddHHmmss");
				if (date != null)
					return TimeConvert((DateTime)date);
				else return "00:00";
			}
		}
		///<summary>最新消息前面时间的显示颜色类型</summary>
		public string ShowTimeColorType {
			get {
				DateTime? date = DateTimeExtension.ParseDateNullValue(FullTime, "yyyyMMddHHmmss");
				if (date != null)
					return ColorTypeConvert((DateTime)date);
				else return "2";
			}
		}

		///<summary>时间转换</summary>
		///<param name="time"></param>
		///<returns></returns>
		private string TimeConvert(DateTime time) {
			TimeSpan start = TimeUtil.GetCurrentTime() - time;
			// A zero or negative span means the item is at or after the current time, and it falls
			// through to "刚刚".
			if (start.TotalMinutes > 0) {
				// Under 1 minute gives "刚刚"; otherwise the label is the whole minutes elapsed. For
				// 12.5 minutes the check fails for i=1..12 and matches at i=13, returning "12min".
				// At 31 minutes or more the loop ends without returning.
				for (int i = 1; i < 32; i++) {
					if (start.TotalMinutes < i)
						if (i == 1)
							return "刚刚";
						else
							return (i - 1) + "min";
				}
				// todayStart is positive when the item is earlier than midnight of the current
				// day, so older items show month-day and same-day items show hour:minute.
				TimeSpan todayStart = TimeUtil.GetCurrentTime().Date - time;
				if (start.TotalDays > 1 || todayStart.Ticks > 0) {
					if (string.IsNullOrEmpty(Date)) return "01-01";
					// Takes the month from characters 4-5 and the day from characters 6-7 of the
					// yyyyMMdd Date, so an MMdd part of "0315" shows "03-15".
					return Date.Substring(4, 2) + "-" + Date.Substring(6, 2);
				}
				else {
					if (string.IsNullOrEmpty(Time)) return "00:00";
					return Time.Substring(0, 2) + ":" + Time.Substring(2, 2);
				}
			}
			return "刚刚";
		}
		///<summary>颜色转换</summary>
		///<param name="time"></param>
		///<returns></returns>
		private string ColorTypeConvert(DateTime time) {
			string result = "2";
			TimeSpan start = TimeUtil.GetCurrentTime() - time;
			// Type "1" covers the same window in which TimeConvert shows "刚刚" or a minute count,
			// over 0 and under 31 minutes. Every other span, including future times, keeps "2".
			if (start.TotalMinutes > 0 && start.TotalMinutes < 31)
				result = "1";
			return result;
		}
		///<summary>新闻ID</summary>
		public string ID {
			get;
			set;
		}
		///<summary>新闻序号</summary>
		public decimal Num {
			get;
			set;
		}
		///<summary>信息链接地址</summary>
		public string Url {
			get;
			set;
		}
		///<summary>信息来源</summary>
		public string From {
			get;
			set;
		}
		///<summary>信息来源来自于后管系统页面，别的系统不要使用此字段</summary>
		public string KeyWords {
			get;
			set;
		}
	}
}
