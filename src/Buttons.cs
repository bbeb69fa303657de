/*
 * Public parameterless handlers for UI events, each passing one click on to a singleton or static
 * service: scene loads through Navigation, social sharing, store purchases, sound, ads and the
 * tutorial. Several handlers report an analytics event before loading a scene. The invite, share
 * and like handlers follow one pattern: they return early when their stored flag is already done,
 * otherwise they set it, show a celebration of 25 and call CheckFBStatus.
 */
using System;
using System.Linq.Expressions;

using UnityEngine;
using UnityEngine.UI;

public class Buttons : MonoBehaviour {
    static private System.Action<bool> sr;
    static private System.Action<bool> ss;

    public void Achievement () {
        SocialService.ShowAchievement ();
    }

    public void Back () {
        Navigation.Instance.Back ();
    }

    public void FaceBookOptions () {
        StartCoroutine (BonusCurrency.Instance.ToggleFBOption ());
    }

    public void FreeOffer () {
        Manage.Instance.DoIncentiveBonus ();
        // The time is saved under DAILY_OFFER_TIME after the bonus call, so it records when the
        // offer was last taken.
        BonusCurrency.SaveCurrentTime ("DAILY_OFFER_TIME");
    }

    public void InviteOnFB () {

        if (BonusCurrency.IsAlreadyDone ("FB_INVITED")) {
            return;
        }

        // The flag is set only inside the callback and only on success, so a cancelled or failed
        // invite leaves it unset and the button can be used again.
        SocialService.InviteOnFacebook (delegate (bool success) {
            if (success) {
                BonusCurrency.Instance.SetStatus (true, "FB_INVITED");
                BonusCurrency.Instance.ShowCelebration (25);
                BonusCurrency.Instance.CheckFBStatus ();
            }
        });
    }

    public void LeaderBoard () {
        SocialService.ShowLeaderBoard ();
    }

    public void Play () {

        // First-time players are sent to the tutorial instead of gameplay, and no play event is
        // reported for them.
        if (Manage.IsFirstTime ()) {
            Tutorial ();
        } else {
            AnalyticsService.Report ("Planet Surfer - Game Play");
            Manage.Instance.DoPlay ();
        }


    }

    public void PlaySound () {
        SoundManager.Instance.PlaySound (SoundManager.Instance.buttonSound);
    }

    public void PlayWithUnlockedCharacter () {
        PlayerPurchaseManager.SelectPlayer (GlobalData.lastUnlockedPlayerInfo);
        Navigation.Instance.LoadLevel (Navigation.LEVEL.GAMEPLAY);
    }

    public void Purchase () {
        AnalyticsService.Report ("Planet Surfer - Purchase Scene");
        Navigation.Instance.LoadLevel (Navigation.LEVEL.PURCHASE);
    }

    public void Rate () {
        // reviewKey is stored as 1 before the store page opens, so it is set even if the user
        // never leaves a rating.
        PlayerPrefs.SetInt ("reviewKey", 1);
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.thecyravan.shootingstar");
    }

    public void Stat () {
        AnalyticsService.Report ("Planet Surfer - Stat");
        Navigation.Instance.LoadLevel (Navigation.LEVEL.STAT);
    }

    public void Share () {
        // Both texts are looked up by the member name taken from the lambda, so the localization
        // keys match the names of the Messages members.
        SocialService.Instance.Share (Localize.Instance.GetTextValue (Localize.GetMemberName<string> (() => Messages.shared_title)), Localize.Instance.GetTextValue (Localize.GetMemberName<string> (() => Messages.download_this_amazing_game)));
    }

    public void ShareOnFB () {

        if (BonusCurrency.IsAlreadyDone ("FB_SHARED")) {
            return;
        }

        SocialService.ShareOnFacebook (delegate (bool success) {
            if (success) {
                BonusCurrency.Instance.SetStatus (true, "FB_SHARED");
                BonusCurrency.Instance.ShowCelebration (25);
                BonusCurrency.Instance.CheckFBStatus ();
            }
        });
    }

    public void Tutorial () {
        Manage.Instance.StartTutorial ();
    }

    public void TutorialOff () {
        Manage.Instance.TurnOffTutorial ();
    }

    public void ToggleSound () {
        // The click sound plays only when the callback reports sound as on, so turning sound off
        // makes no sound.
        SoundManager.Instance.ToggleSound (delegate (bool isSoundOn) {
            if (isSoundOn) {
                PlaySound ();
            }
        });
    }

    public void Language () {
        AnalyticsService.Report ("Planet Surfer - Language");
        Navigation.Instance.LoadLevel (Navigation.LEVEL.LANGUAGE);
    }

    public void Like () {

        if (BonusCurrency.IsAlreadyDone ("FB_LIKED")) {
            return;
        }

        // Unlike invite and share, the bonus here is granted right after the page opens, with no
        // success check.
        Application.OpenURL ("https://www.facebook.com/PlanetSurfer/");

        BonusCurrency.Instance.SetStatus (true, "FB_LIKED");
        BonusCurrency.Instance.ShowCelebration (25);
        BonusCurrency.Instance.CheckFBStatus ();
    }

    public void More () {
        AnalyticsService.Report ("Planet Surfer - More Games");
        Navigation.Instance.LoadLevel (Navigation.LEVEL.MORE);
    }

    public void RemoveAD () {
        IStore.Buy (".removead");
    }

    public void RestorePurchase () {
        IStore.Restore ();
    }

    public void UnlockRandomCharacter () {
        PlayerPurchaseManager.Instance.UnlockRandomCharacter ();
    }

    public void WatchAd () {
        AdService.FULLSCREEN_AD_COUNTER = 0;
        AdService.ShowVideoAd (AdService.VIDEO_TYPE.INCENTIVE_BONUS);
    }
}
