using TalroDor.VSGIF;
using UnityEngine;

namespace TalroDor.VSGIF.Exemple
{
	public class BtnShare : MonoBehaviour
	{
		public ShareType shareType;

		/// <summary>
		/// shareType is set per button, so one script serves every share target.
		/// </summary>
		public void OnClicked()
		{
			//Share the recording with the chosen share type
			Record.DOShare(shareType);

			// Log Google Analytics intent share screen visit
			if(GoogleAnalyticsV4.instance) {

				GoogleAnalyticsV4.instance.LogScreen("SpeedTunnel - Share Button Intent");

			}

		}
	}
}
