// Stand-in for the SocialConnector plug-in (not its code): sharing to a social app. No such app is
// here, so what would be shared is written to standard output.
using System;

namespace SocialConnector
{
	public static class SocialConnector
	{
		public static void Share(string text, string url, string textureUrl)
		{
			Console.WriteLine("Share: text=" + text + " url=" + url + " image=" + textureUrl);
		}
	}
}
