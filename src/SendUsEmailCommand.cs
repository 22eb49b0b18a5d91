/*
 * Opens the device mail client with a feedback message whose subject names the operating system
 * and whose body carries the player's AAID.
 */
using System;
using UnityEngine;
using strange.extensions.command.impl;
public class SendUsEmailCommand : Command
{
	[Inject]
	public GetPlayerInfoRequest RegistrationPlayerInfo { get; set; }

	public override void Execute ()
	{
		string subject = MyEscapeURL("OddsBlast ver 1.0 --feedback from " + SystemInfo.operatingSystem);
		string body = String.Empty;
		body = "AAID: " + RegistrationPlayerInfo.AAID + "\n";

		body = MyEscapeURL (body);
		Application.OpenURL("mailto:support@feedback.example?subject=" + subject + "&body=" + body);
	}

	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
