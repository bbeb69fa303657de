// The host's part of the engine: what the game's scene would hold, built in code, with the inspector
// fields set.
using Notification;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameScene
{
	public static void Build()
	{
		SceneManager.LoadScene("MENU");
		GameObject manager = new GameObject("Manager");
		manager.AddComponent<AdService>();
		manager.AddComponent<Manage>();
		manager.AddComponent<SocialService>();
		manager.AddComponent<Navigation>();
		manager.AddComponent<Buttons>();
		manager.AddComponent<PlayerPurchaseManager>();
		SoundManager sound = manager.AddComponent<SoundManager>();
		sound.buttonSound = new AudioClip { name = "buttonSound" };
		sound.scoreCollect = new AudioClip { name = "scoreCollect" };
		sound.giveStar = new AudioClip { name = "giveStar" };
		ScoreManager score = manager.AddComponent<ScoreManager>();
		score.UIGamePlayScore = Label("GamePlayScore", null);
		score.UIGameOverScore = Label("GameOverScore", null);
		score.UIGameOverHighScore = Label("GameOverHighScore", null);
		Notify notify = manager.AddComponent<Notify>();
		notify.popUp = Child("PopUp", null, false);
		notify.title = Label("PopUpTitle", notify.popUp);
		notify.message = Label("PopUpMessage", notify.popUp);
		BonusCurrency bonus = manager.AddComponent<BonusCurrency>();
		bonus.celebrationPanel = Child("Celebration", null, false);
		bonus.celebrationAmount = Label("CelebrationAmount", bonus.celebrationPanel);
		bonus.freeIcon = Child("FreeIcon", null, false);
		bonus.facebookOptions = Child("FacebookOptions", null, false);
		bonus.facebookOptions.transform.localScale = Vector3.zero;
		bonus.shareButton = Child("ShareOnFB", bonus.facebookOptions, true);
		bonus.inviteButton = Child("InviteOnFB", bonus.facebookOptions, true);
		bonus.likeButton = Child("Like", bonus.facebookOptions, true);
		manager.AddComponent<PurchasePage>().removeADButton = Child("RemoveAD", null, true);
		GameObject circles = Child("Circles", null, true);
		for (int i = 0; i < 3; i++)
		{
			Child("Circle" + i, circles, true).AddComponent<SpriteRenderer>().color = new Color { r = 1, g = 1, b = 1, a = .3f };
		}
		Child("Background", null, true).AddComponent<BGLayer>().circleSprites = circles;
	}

	private static GameObject Child(string name, GameObject parent, bool active)
	{
		GameObject child = new GameObject(name) { activeSelf = active };
		child.transform.parent = parent?.transform;
		return child;
	}

	private static Text Label(string name, GameObject parent) => Child(name, parent, true).AddComponent<Text>();
}
