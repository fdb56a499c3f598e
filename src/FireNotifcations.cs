using UnityEngine;
using System.Collections.Generic;
// This class will be used to store all details of notifications
[System.Serializable]
public class FireNotifcations {
	// The Text You want to show in Notifcation
	[Tooltip("The Text You want to show in Notifcatio")]
	public List<string> notifcationText;
	// How Many Days
	[Tooltip("How Many Days")]
	public int day;
	// How Many Hours
	[Tooltip("How Many Hours")]
	public int hours;
	// How Many Minuts
	[Tooltip("How Many Minutes")]
	public int min;
}
