/*
 * Shows a Unity Ads rewarded video on request and pays out coins when it is watched to the end.
 * When no ad is ready or playback fails, Aviso is shown and a coroutine hides it three seconds
 * later. Coin totals are saved to PlayerPrefs, and each completed view is counted and sent to
 * Analytics.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class BaseAds : MonoBehaviour
{

    public GameObject Aviso;
        /// <summary>
        /// Aviso starts hidden so it appears only after an ad cannot be shown.
        /// </summary>
        void Start () 
    {
        
        Aviso.SetActive(false);
    }
   
    

    public void ShowRewardedAd()
    {
        
        if (Advertisement.IsReady("rewardedVideo"))
            {
                // HandleShowResult receives the outcome after playback, so the reward is granted
                // there.
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
        else
        {
            Aviso.SetActive(true);
           
            StartCoroutine(Disabler(3, Aviso));
        }

    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                
                // Integer Range excludes the upper bound, so the reward is 40 to 79 coins, saved
                // to PlayerPrefs at once.
                int monedida = UnityEngine.Random.Range(40, 80);
                Monedero.m_cmonedas += monedida;
                PlayerPrefs.SetInt("Perras", Monedero.m_cmonedas);
                GestorLandia.comproAds++;

                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("ComproAds", GestorLandia.comproAds);
                

                Analytics.CustomEvent("ComproCoin", parameters);

                break;
            // A skipped ad grants nothing and shows no warning.
            case ShowResult.Skipped:
                
                break;
            case ShowResult.Failed:
                
                Aviso.SetActive(true);

                StartCoroutine(Disabler(3, Aviso));

                break;
            
        }
    }

    /// <summary>
    /// Waits tiempo seconds, then hides matar and Aviso; both calls here pass Aviso itself.
    /// </summary>
    IEnumerator Disabler(float tiempo,GameObject matar)
    {
        yield return new WaitForSeconds(tiempo);
        matar.SetActive(false);
        Aviso.SetActive(false);
    }

}
