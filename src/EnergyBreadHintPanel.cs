/*
 * Shows the current clock time and the energy bread recovery countdown, refreshed once a second by
 * a coroutine that each OnEnable starts. It reads the player's shared MineTreasureData from
 * TreasureManager and the first mine common template row. While bread is below the limit, it
 * writes whole elapsed recovery periods back into that shared data, then shows the time to the
 * next point and the time until bread is full. At or above the limit it swaps the timers for the
 * full label.
 */
using UnityEngine;
using System.Collections;
using System;
using NetProtocol;
using Basic.Managers;

class EnergyBreadHintPanel : MonoBehaviour
{
	public UILabel txtNowTime;
	public UILabel txtFullBread;
	public GameObject showTime;
	public UILabel txtHasBuyTime;
	public UILabel txtAllRecoverTime;
	public UILabel txtNextBreadTime;

	MineTreasureData _meMineData;

	void Start()
	{
	}

	void OnEnable()
	{
		// The reference is taken on each enable, so a replaced meTreasureData is picked up the
		// next time the panel is shown.
		_meMineData = TreasureManager.Instance.meTreasureData;
		StartCoroutine(StartCalculatePs());
	}

	IEnumerator StartCalculatePs()
	{
		while (true)
		{
			DateTime NowTime = TimeManager.instance.GetNowTime();
			txtNowTime.text = ChangeTimeToString(NowTime.Hour, NowTime.Minute, NowTime.Second);
			if (_meMineData != null)
			{
				txtHasBuyTime.text = _meMineData.hasBuyTimes.ToString() + "/" + TPLManager.instance.mineCommonTplItem[0].buyTimesLimit.ToString();
				int breadLimit = TPLManager.instance.mineCommonTplItem[0].energyLimit;
				if (_meMineData.energyBread < breadLimit)
				{
					showTime.SetActive(true);
					txtFullBread.gameObject.SetActive(false);
					int timespace = TPLManager.instance.mineCommonTplItem[0].energyRecovery;
					int AddTime = (int)TimeManager.instance.GetTimeInterval(_meMineData.startRecoverTime);
					// Adds whole recovered points to the shared data and moves the recovery start on by
					// those periods. Example: energyRecovery 600 and 1250 s elapsed add 2 points.
					_meMineData.energyBread += AddTime / timespace;
					_meMineData.startRecoverTime += AddTime / timespace * timespace;
					// After credit, the remainder is time already spent on the next point: with
					// 1250 s elapsed and period 600, 1250 % 600 = 50, so 550 s remain.
					int nextBreadTime = timespace - (AddTime % timespace);
					txtNextBreadTime.text = ChangeTimeToString(nextBreadTime) ;
					int breadAdd = breadLimit - _meMineData.energyBread;
					// The next point takes nextBreadTime and each further one a full period: limit
					// 10, bread 7, gives 2 * 600 + 550 = 1750 s.
					int allBreadTime = (breadAdd - 1) * timespace + nextBreadTime;
					txtAllRecoverTime.text =  ChangeTimeToString(allBreadTime);
				}
				else
				{
					showTime.SetActive(false);
					txtFullBread.gameObject.SetActive(true);
				}
			}
			yield return new WaitForSeconds(1);
		}
	}

	/// <summary>
	/// Splits seconds into hours, minutes and seconds, with hours not wrapped at 24: 1750 gives
	/// "00:29:10".
	/// </summary>
	private string ChangeTimeToString(int changeTime)
	{
		int h = changeTime / 3600;
		int m = (changeTime % 3600) / 60;
		int s = changeTime % 60;
		return string.Format("{0}:{1}:{2}",h.ToString().PadLeft(2,'0'),m.ToString().PadLeft(2,'0'),s.ToString().PadLeft(2,'0'));
	}

	/// <summary>
	/// Pads each part to two digits, so 9:5:3 becomes "09:05:03".
	/// </summary>
	private string ChangeTimeToString(int h,int m,int s)
	{
		return string.Format("{0}:{1}:{2}",h.ToString().PadLeft(2,'0'),m.ToString().PadLeft(2,'0'),s.ToString().PadLeft(2,'0'));
	}
}
