using System;
using System.Globalization;
using UnityEngine;

public class DateMaster
{
	public static DateMaster instance = new DateMaster ();

	/// <summary>
	/// Which day of play this is, counted from the first day the game asked: DAY1 that day, DAY2
	/// the next, DAY3 from then on.
	/// </summary>
	public TodayType returnDays ()
	{
		if (!PlayerPrefs.HasKey ("FirstPlayDate"))
			PlayerPrefs.SetString ("FirstPlayDate", DateTime.Today.ToString ("yyyy-MM-dd"));
		int days = (DateTime.Today - DateTime.ParseExact (PlayerPrefs.GetString ("FirstPlayDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture)).Days;
		if (days <= 0)
			return TodayType.DAY1;
		return days == 1 ? TodayType.DAY2 : TodayType.DAY3;
	}
}
