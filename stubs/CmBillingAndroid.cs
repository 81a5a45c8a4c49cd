// Stands in for the carrier billing SDK on Android. No payment is ever made here: every request
// answers "2" (not paid), delivered on the next frame to the named object's method as the SDK's
// answer from Android arrives. Only a test's own call may set answerPaid, which makes it answer
// "0" and marks the code paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CmBillingAndroid
{
	public static CmBillingAndroid Instance = new CmBillingAndroid();

	public bool answerPaid;
	readonly HashSet<string> paid = new HashSet<string>();

	public bool GetActivateFlag(string code) { return paid.Contains(code); }

	public void setAndroidTip(string text, bool needConfirm, bool repeated, string code, string userData, string objectName, string methodName)
	{
		string result = answerPaid ? "0" : "2";
		if (answerPaid)
			paid.Add(code);
		Console.WriteLine("billing " + text + " " + code + " -> " + result);
		Engine.Post(() => { GameObject receiver = GameObject.Find(objectName); if (receiver) receiver.SendMessage(methodName, result); });
	}

	public bool IsMusicEnabled() { return true; }

	public void InitializeApp() { Console.WriteLine("billing init"); }

	// As confirming the SDK's exit dialog does.
	public void ExitWithUI()
	{
		Console.WriteLine("exit dialog");
		Application.Quit();
	}
}
