/*
 * Holds the name that NTPManger posts when the server day passes midnight.
 */
using UnityEngine;


public class NTPNotification
{
	public NTPNotification ()
	{
	}
	//当过零点时，发此通知
	public const string PassZeroTime = "PassZeroTimeNotification";

}
