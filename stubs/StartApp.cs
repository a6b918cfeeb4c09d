// Stand-in for the StartApp ad SDK: an ad service, not rebuilt. It prints what it would show.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { STANDARD }
		public enum BannerPosition { TOP }

		public static void init() => Console.WriteLine("StartApp: init");
		public static void showSplash() => Console.WriteLine("StartApp: splash shown");
		public static void addBanner(BannerType type, BannerPosition position) => Console.WriteLine("StartApp: banner " + type + " added at " + position);
	}
}
