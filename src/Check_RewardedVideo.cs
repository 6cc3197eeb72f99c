/*
 * Each frame, the CanvasGroup on this object becomes clickable and fully opaque while the rewarded
 * video placement is ready. Otherwise it is dimmed to 30% and made non-interactive.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Check_RewardedVideo : MonoBehaviour {

	CanvasGroup CG;

	void Start () {
	
		CG = GetComponent <CanvasGroup>();

	}

	void Update () {
	
		// If this object has no CanvasGroup, nothing happens.
		if (CG) {

			if (Advertisement.IsReady ("rewardedVideo")) {

				CG.interactable = true;
				CG.alpha = 1f;

			}else{
				
				CG.interactable = false;
				CG.alpha = 0.3f;
			}

		}
	}
}
