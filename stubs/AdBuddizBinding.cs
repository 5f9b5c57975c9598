// Stand-in for the AdBuddiz ads binding: there is no ad network here, it only says an ad was asked for.
public static class AdBuddizBinding
{
	public static void ShowAd()
	{
		System.Console.WriteLine("ShowAd");
	}
}
