/*
 * Decides when a daily bonus is due and moves the stored streak of bonus days forward or back.
 * Awake sets the static instance and, only while "onetimecall" is 0, seeds the "previousTime=="
 * key with today's date. DailyBonusCheckStatus compares the current time against the claim time
 * that DailyBonusDayButtonClickEvent stores, and on a new day it advances or resets
 * "DailyBonusDayCount".
 */
using UnityEngine;
using System;
public class DailyBonusHandler : MonoBehaviour {

	public static DailyBonusHandler instance;	
	public String previoustime;

	String currentday;
	
	void Awake()
	{
		instance = this;
		if(PlayerPrefs.GetInt("onetimecall")==0){
		// Dates are built as year_month_day without zero padding, and the same format is used
		// everywhere it is compared with "previousTime==".
		previoustime = ""+DateTime.Now.Year+"_"+DateTime.Now.Month+"_"+DateTime.Now.Day;
		PlayerPrefs.SetString("previousTime==",previoustime);
		
		PlayerPrefs.SetInt("onetimecall", 1);
		}  
	}
	
	/// <summary>
	/// Returns true when no claim has been stored. It also returns true when the stored claim is on
	/// another calendar day and the current time of day is later than the claim's time of day.
	/// Example: a claim at 10:00:00 makes another day due from 10:00:01 onward. The streak update
	/// runs only in the second case.
	/// </summary>
	public bool DailyBonusCheckStatus()
	{
		bool status = false;
		
		
		String currentTime = ""+DateTime.Now.Year+"_"+DateTime.Now.Month+"_"+DateTime.Now.Day+"_"+DateTime.Now.Hour+"_"+DateTime.Now.Minute+"_"+DateTime.Now.Second;
		
		
		currentday = ""+DateTime.Now.Year+"_"+DateTime.Now.Month+"_"+DateTime.Now.Day;
		
		if(PlayerPrefs.GetString("StoredDateTime")==string.Empty)
		{
		status = true;
		}
		else
		{
		

			// The stored string holds year, month, day, hour, minute and second, as written by
			// DailyBonusDayButtonClickEvent; int.Parse throws if any part is missing or not a
			// number.
			string[] SplittedTime = PlayerPrefs.GetString("StoredDateTime").Split('_');
			if(DateTime.Now.Year != int.Parse(SplittedTime[0]) || DateTime.Now.Month != int.Parse(SplittedTime[1]) || DateTime.Now.Day != int.Parse(SplittedTime[2]))
			{
		

				int PreviousTotalInSeconds = int.Parse(SplittedTime[3])*60*60 + int.Parse(SplittedTime[4])*60+ int.Parse(SplittedTime[5]);
				int CurrentTotalInSeconds = DateTime.Now.Hour*60*60 + DateTime.Now.Minute*60 +DateTime.Now.Second;
		
				if(Mathf.CeilToInt(CurrentTotalInSeconds - PreviousTotalInSeconds)>0)
				{
					status = true;
				}
				else{
					status = false;
				}
			}
			else
			{
				status = false;
			}
		
		if(status)
		{
			// Because "previousTime==" is set to today after the update, the streak moves at most
			// once per calendar day.
			if(PlayerPrefs.GetString("previousTime==")!=currentday)
		      {
				
				int CurrentDayINdex = PlayerPrefs.GetInt("DailyBonusDayCount");
				
				DateTime oldDate = DateTime.Parse(PlayerPrefs.GetString("StoredDateTime1"));
				
				
				DateTime newDate = DateTime.Now;
				
				
				// Whole days since the last claim, read back from "StoredDateTime1": exactly one
				// full day (less than two) extends the streak, and anything else restarts it at 0.
				TimeSpan difference = newDate - oldDate;
				int dayDifference = difference.Days;
				
				if(dayDifference >=1 && dayDifference <2)
				{
					CurrentDayINdex++;
					// The index is capped at 4, and each time it reaches 4 a new option from 0 to
					// 4 is drawn for "Day5Bonus", since the integer upper bound of Random.Range is
					// exclusive.
					if(CurrentDayINdex >= 4)
					{
						
						
						int option = UnityEngine.Random.Range(0,5);
						
						PlayerPrefs.SetInt("Day5Bonus",option);
						
						CurrentDayINdex = 4;
					}
					PlayerPrefs.SetInt("DailyBonusDayCount",CurrentDayINdex);
					
				}
				else
				{
					CurrentDayINdex = 0;
					PlayerPrefs.SetInt("DailyBonusDayCount",CurrentDayINdex);
				}
				PlayerPrefs.SetString("previousTime==",currentday);
			  }
			
		}
		
		}
		
		
		return status;
		
	}
	
	/// <summary>
	/// Records the claim time in two forms: the underscore format that DailyBonusCheckStatus splits
	/// and parses, and the Convert.ToString form that it reads back with DateTime.Parse.
	/// </summary>
	public void DailyBonusDayButtonClickEvent()
	{
		
		
		
		String currentTime = ""+DateTime.Now.Year+"_"+DateTime.Now.Month+"_"+DateTime.Now.Day+"_"+DateTime.Now.Hour+"_"+DateTime.Now.Minute+"_"+DateTime.Now.Second;
		
		String currentTime1 = Convert.ToString(DateTime.Now);
		
		if(PlayerPrefs.GetString("StoredDateTime")==string.Empty)
		{
			PlayerPrefs.SetString("StoredDateTime",currentTime);
			
			PlayerPrefs.SetString("StoredDateTime1",currentTime1);
		}
		else
		{
			
				
			PlayerPrefs.SetString("StoredDateTime",currentTime);
			
			PlayerPrefs.SetString("StoredDateTime1",currentTime1);
			
		}
	}
}
