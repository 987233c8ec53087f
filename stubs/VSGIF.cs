// Stand-in for the GIF share plug-in: prints what it would share to which target.
using UnityEngine;

namespace TalroDor.VSGIF {
	public enum ShareType { Native, Facebook, Twitter }

	public static class Record {
		public static void DOShare(ShareType shareType) => Debug.Log("Share the recorded GIF to " + shareType);
	}
}
