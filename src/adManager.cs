using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads. state is the last rewarded-ad answer: 0 none, 1 watched, 2 declined or skipped, 3 failed.
/// levelInfo polls it, closes the extra-moves popup and sets it back to 0.
/// </summary>
public class adManager : MonoBehaviour {

	public int state;
	public string interstitialId = "video";
	public string rewardedId = "rewardedVideo";

	public void ShowInterstitial() {
		Advertisement.Show(interstitialId);
	}

	// Extra-moves popup: watch button.
	public void ShowRewardedAd() {
		Advertisement.Show(rewardedId, new ShowOptions { resultCallback = HandleShowResult });
	}

	// Extra-moves popup: decline button.
	public void DeclineAd() {
		state = 2;
	}

	void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			state = 1;
			break;
		case ShowResult.Skipped:
			state = 2;
			break;
		case ShowResult.Failed:
			state = 3;
			break;
		}
	}
}
