/*
 * Drives a minutes:seconds Text that runs while isPlaying is set. It counts either up from 00:00
 * or down from maxSecond in whole minutes. Update adds up frame time and advances the display once
 * per new whole second.
 */
using UnityEngine;
using UnityEngine.UI;

public class clock : MonoBehaviour 
{
	public static clock instance;
	public bool isPlaying = false;
	public bool isRiseTypeBegin = false;

	private bool isRiseType = false;

	private Text textComp;
	private int curMin = 0;
	private int curSecond = 0;
	private int lastSecond = 0;
	private float countTime = 0;
	private string tempMin;
	private int maxSecond = 360;
	// Use this for initialization
	void Start () 
	{
		instance = this;
		textComp = GetComponent<Text>();
		textComp.text = "00:00";

		isRiseType = isRiseTypeBegin;
		if(isRiseTypeBegin == false)
		{
			isRiseType = isRiseTypeBegin;
			// With maxSecond 360 this shows "6:00" with curSecond 0, so the first tick wraps to
			// 05:59.
			curMin = maxSecond / 60;
			textComp.text = curMin + ":00";
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(instance.isPlaying == true)
		{
			countTime += Time.deltaTime;
			// Comparing whole seconds lets one long frame advance only one tick: countTime going
			// from 1.9 to 3.2 sets lastSecond to 3 but ticks once.
			if((int)countTime > lastSecond)
			{
				lastSecond = (int)countTime;
				if(instance.isRiseType == true)
				{
					curSecond ++;
					if(curSecond >= 60)
					{
						curSecond = 0;
						curMin ++;
						// Counting up wraps the minutes back to 0 after 60.
						if(curMin > 60)
						{
							curMin = 0;
						}
					}
				}
				else
				{
					curSecond --;
					if(curSecond < 0)
					{
						curSecond = 59;
						curMin --;
						// Counting down stops at 00:00 by clearing isPlaying.
						if(curMin < 0)
						{
							curMin = 0;
							curSecond = 0;
							isPlaying = false;
						}
					}
				}
				
				if(curMin < 10)
					tempMin = "0" + curMin;
				else
					tempMin = "" + curMin;

				if(curSecond < 10)
				{
					textComp.text = tempMin + ":0" + curSecond;
				}
				else
				{
					textComp.text = tempMin + ":" + curSecond;
				}
			}
		}
	}

}
