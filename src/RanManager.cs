/*
 * Chooses between two ad unit ID strings per platform, with odds that shift as the current date
 * moves away from a stored reference date. The constructor, run through getInstance, seeds that
 * date in encrypted PlayerPrefs when it is missing. Ran compares it with DateTime.Now to pick a
 * threshold, and getIDAndroid and getIdIOS draw a random digit against it. The static getters do
 * not call getInstance; if the date was never seeded, the stored year reads as 0, so Ran takes its
 * last year branch and returns 4.
 */
using System;
using UnityEngine;

public class RanManager
{
	/// <summary>
	/// Created on the first getInstance call.
	/// </summary>
	private static RanManager ranManager;
	/// <summary>
	/// Reference date written on first run; Ran measures elapsed months and years from it.
	/// </summary>
	private const int YEARS = 2017;
	private const int MONTH = 2;
	private const int DAY = 6;

	public RanManager()
	{
		initTimeManger();
	}

	public static RanManager getInstance()
	{
		if (ranManager == null)
			ranManager = new RanManager();
		return ranManager;
	}

	/// <summary>
	/// Returns a threshold from 4 to 7; callers pick the primary ID when a digit from 0 to 9 is at
	/// most this value, so threshold t gives odds of (t+1)/10, for example 8 in 10 for 7.
	/// </summary>
	private static int Ran(){
		int years = PlayerPrefEncryption.GetInt (PreferenceConstant.YEARS, 0);
		int month = PlayerPrefEncryption.GetInt (PreferenceConstant.MONTH, 0);
		int day = PlayerPrefEncryption.GetInt (PreferenceConstant.DAY, 0);

		DateTime dtime = DateTime.Now;
		int year = dtime.Year;
		int month2 = dtime.Month;
		int day2 = dtime.Day;
		// Same year: branch on how many months the current month is past the stored one; a gap
		// below 0 or above 10 matches no branch and falls to 6.
		if (years == year) {
			if (month == month2) {
				// Range(0, 10) yields 0 to 9, so ran <= 7 picks 7 for eight digits and 6 for two.
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 7)
					return 7;
				else
					return 6;
			} else if (month2 == month + 1) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 6)
					return 7;
				else
					return 6;
			} else if (month2 == month + 2) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 6)
					return 7;
				else
					return 6;
			} else if (month2 == month + 3) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 6)
					return 6;
				else
					return 6;
			} else if (month2 == month + 4) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 6)
					return 7;
				else
					return 5;
			} else if (month2 == month + 5) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 6)
					return 6;
				else
					return 5;
			} else if (month2 == month + 6) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 5)
					return 7;
				else
					return 5;
			} else if (month2 == month + 7) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 5)
					return 6;
				else
					return 5;
			} else if (month2 == month + 8) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 5)
					return 5;
				else
					return 5;
			} else if (month2 == month + 9) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 5)
					return 5;
				else
					return 4;
			} else if (month2 == month + 10) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 4)
					return 4;
				else
					return 5;
			}
		} else if (year == years + 1) {
			// Following year: branch on the calendar month alone, not on the stored month.
			if (month2 == 1) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 5)
					return 6;
				else
					return 5;
			} else if (month2 == 2) {
				return 5;
			} else if (month2 == 3) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 5)
					return 6;
				else
					return 5;
			} else if (month2 == 4) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 5)
					return 5;
				else
					return 5;
			} else if (month2 == 5) {
				return 5;
			} else if (month2 == 6) {
				return 5;
			} else if (month2 == 7) {
				int ran = UnityEngine.Random.Range (0, 10);
				if (ran <= 5)
					return 5;
				else
					return 5;
			} else if (month2 == 8) {
				return 5;
			} else if (month2 == 9) {
				return 5;
			} else if (month2 == 10) {
				return 5;
			} else if (month2 == 11) {
				return 5;
			} else if (month2 == 12) {
				return 4;
			}
		} else if (year >= years + 2) {
			// Two or more years after the stored year; also reached when the stored year is 0.
			return 4;
		}
		// Reached when no branch matches, such as a current year earlier than the stored one.
		return 6;

	}

	/// <summary>
	/// Writes the reference date when any stored part reads as 0, which covers missing keys since
	/// the default is 0; an existing complete date is left as it is.
	/// </summary>
	public void initTimeManger(){
		int years = PlayerPrefEncryption.GetInt (PreferenceConstant.YEARS, 0);
		int month = PlayerPrefEncryption.GetInt (PreferenceConstant.MONTH, 0);
		int day = PlayerPrefEncryption.GetInt (PreferenceConstant.DAY, 0);

		if (years == 0 || month == 0 || day == 0) {
			PlayerPrefEncryption.SetInt (PreferenceConstant.YEARS, YEARS);
			PlayerPrefEncryption.SetInt (PreferenceConstant.MONTH, MONTH);
			PlayerPrefEncryption.SetInt (PreferenceConstant.DAY, DAY);
		}
	}


	public static String getIDAndroid(){
		int ran = UnityEngine.Random.Range (0, 10);
		// With Ran() at 4, digits 0 to 4 return the primary ID, 5 draws in 10.
		if (ran <= Ran())
			return "ca-app-pub-PRIMARY_PUBLISHER_ID/ANDROID_AD_UNIT_ID";
		else
			return "ca-app-pub-SECONDARY_PUBLISHER_ID/ANDROID_AD_UNIT_ID";
	}

	public static String getIdIOS(){
		int ran = UnityEngine.Random.Range (0, 10);
		// Same draw as getIDAndroid, using the iOS pair of IDs.
		if (ran <= Ran())
			return "ca-app-pub-PRIMARY_PUBLISHER_ID/IOS_AD_UNIT_ID";
		else
			return "ca-app-pub-SECONDARY_PUBLISHER_ID/IOS_AD_UNIT_ID";
	}
}
