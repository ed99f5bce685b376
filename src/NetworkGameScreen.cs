/*
 * Network menu screen that routes to the main, host and join screens and reports the device's
 * addresses.
 */
using UnityEngine;
using System.Net;

public class NetworkGameScreen : UFEScreen
{
	virtual public void GoToMainMenu()
	{
		UFE.StartMainMenuScreen();
	}

	virtual public void GoToHostGameScreen()
	{
		UFE.StartHostGameScreen();
	}

	virtual public void GoToJoinGameScreen()
	{
		UFE.StartJoinGameScreen();
	}
	
	virtual public string GetIPv6()
	{
		var hostName = Dns.GetHostName();
		var hostEntry = Dns.GetHostEntry(hostName);
		var address = System.Array.FindAll(hostEntry.AddressList, a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6);
		// Returns the last IPv6 address that the local host name resolves to, or an empty string
		// when there is none.
		return address.Length > 0 ? address[address.Length - 1].ToString() : string.Empty;
	}
	
	virtual public string GetIP()
	{
		return Network.player.ipAddress.ToString();
	}
}
