// Stand-in for the Google Play Games sign-in service: the sign-in's answer is set by the example or a test; until then it fails.
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static bool answer;

		public static void Activate() => Social.signIn = () => answer;
	}
}
