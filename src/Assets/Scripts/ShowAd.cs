/*
 * Wrapper over Unity Ads. ShowUnityInterstitial shows the default zone when it is ready.
 * PlayUnityVideoAd shows the rewarded zone and returns false when no ad is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAd : MonoBehaviour
{

	
	
	
	public void ShowUnityInterstitial()
	{
		if (Advertisement.IsReady("defaultZone"))
		{
			Advertisement.Show("defaultZone");
		}
	}

	public bool PlayUnityVideoAd()
	{
		if (Advertisement.IsReady("rewardedVideoZone"))
		{
			// Starts true and is changed only by the callback; the method returns whatever value
			// it holds when Show returns.
			bool resultBool = true;
			Advertisement.Show("rewardedVideoZone", new ShowOptions
			{
				resultCallback = result => {
					switch (result)
					{
						case ShowResult.Finished:
							resultBool = true;
							break;
						case ShowResult.Skipped:
							resultBool = false;
							break;
						case ShowResult.Failed:
							resultBool = false;
							break;
					}
				}
			});
			return resultBool;
		}
		return false;
	}


} // class
