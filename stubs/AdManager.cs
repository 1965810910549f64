// Stand-in for the ad service behind AdManager: it shows no ad, it only says that a banner was asked for.
using System;

public class AdManager {

	public static AdManager Instance { get; } = new AdManager ();

	public void ShowBanner () {
		Console.WriteLine ("ad: banner");
	}
}
