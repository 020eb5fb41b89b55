/*
 * Counts play time frame by frame while running: Update adds Time.deltaTime to a running total and
 * to a one-second remainder, and turns each full second of the remainder into a whole-second
 * count. stopClock resets all three values, while pauseClock keeps them.
 */
using UnityEngine;

[System.Serializable]
public class Clock : MonoBehaviour
{
	private int ONE_SECOND = 1; //in seconds
	private int secondsPassed;
	private float miliSecondsPassed;
	private float currentTime;
	private bool isPaused = true;
	
	public void Update()
	{
		if(!isPaused)
		{
			currentTime += Time.deltaTime;
			miliSecondsPassed += Time.deltaTime;
			if(currentTime >= ONE_SECOND)
			{
				secondsPassed ++;
				// Only one second is taken per frame. After a 2.5 s frame the count rises by one
				// and 1.5 s remain, so the next frame adds the other second.
				currentTime -= ONE_SECOND;
			}
		}
	}
	
	public void startClock()
	{
		if(gameObject) isPaused = false;
		else print("WARNING !!! you must to add this script to GameObject on your scene!");
	}
	
	public void stopClock()
	{
		isPaused = true;
		currentTime = 0;
		secondsPassed = 0;
		miliSecondsPassed = 0;
	}
	
	public void pauseClock()
	{
		isPaused = true;
	}
	
	public void resumeClock()
	{
		isPaused = false;
	}
	
	public int getSeconds()
	{
		return secondsPassed;
	}
	
	public float getMiliSeconds()
	{
		return miliSecondsPassed;
	}
	
	public static string getTime(int time)
	{
		string result;
		// Example: 125 gives 2 minutes and 5 seconds, "02:05". Zero or a negative value gives
		// "00:00".
		if(time > 0) 
		{
			int mins = time/60;
			int secs = time - mins*60;
			result = (mins >= 10 ? "" : "0") + mins + ":" + (secs >= 10 ? "" : "0") + secs;
		}
		else result = "00:00";
		
		return result;
    }
    
   	public string getTime()
	{
		return getTime(getSeconds());
    } 
}
