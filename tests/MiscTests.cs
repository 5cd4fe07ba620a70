/*
 * Drives the game through the host's scenes and command strings to check music and mute settings,
 * the Facebook share flow, score reporting, and the example scene's inventory, viewport, corner
 * marker, sorting layer and expression bubble. Each test loads scenes with Load, acts through Run
 * with click or tap commands on paths under UI, and lets frames pass with Wait. It reads results
 * from components, the game log, saved values and the calls the stubs record.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

// Music and sound, Facebook share and scores, the equipment example, the display helpers.
public class MiscTests : HostTest
{
	const string UI = "UI Root/Camera/Panel/", Music = UI + "BackgroundMusic";

	[Fact]
	public void MusicIsOnByDefaultTheButtonSavesItEveryScenePlaysItAndMuteTogglesTheListener()
	{
		GameHost.Boot();
		Load("WorldScene");
		AudioSource music = Find(Music).GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.True(Shown(Music + "/musicButton/SoundOn"));
		// Cleared first, so the check sees the clip this click played rather than one from scene
		// start-up.
		NGUITools.lastPlayedClip = null;
		Run("click \"" + UI + "MyRestaurantButton\"");
		Assert.Equal("click", NGUITools.lastPlayedClip.name);

		Run("click \"" + Music + "/musicButton\"");
		Assert.False(music.isPlaying);
		Assert.True(Shown(Music + "/musicButton/SoundOff"));
		// The setting is saved under the profile-specific key that Key builds from the scene
		// object file, the tag and the profile.
		Assert.False(ES2.Load<bool>(Key("?tag=enableSound")));

		Load("Profile");
		Assert.False(Find(Music).GetComponent<AudioSource>().isPlaying);
		Assert.True(Shown(Music + "/musicButton/SoundOff"));
		Assert.False(Shown(Music + "/musicButton/SoundOn"));
		// After a scene load with music off, the listener volume is 0.
		Assert.Equal(0f, AudioListener.volume);

		// The mute button starts "muted" without touching the volume: its first click turns the listener up.
		Run("click \"" + UI + "MuteButton\"");
		Assert.Equal(1f, AudioListener.volume);
		Run("click \"" + UI + "MuteButton\"");
		Assert.Equal(0f, AudioListener.volume);

		Run("click \"" + Music + "/musicButton\"");
		Assert.True(Find(Music).GetComponent<AudioSource>().isPlaying);
		// Turning music back on also brings the listener volume back to 1.
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(ES2.Load<bool>(Key("?tag=enableSound")));
	}

	[Fact]
	public void ShareAsksForALoginThenPostsTheScreenshotAndScoresGoToTheLeaderboard()
	{
		// The share button of the day-four tutorial's "more" panel.
		GameHost.Boot();
		GamePublic.current_level = 3;
		// Five seconds let this day's tutorial reach the step that has the DayFourStep4 panel.
		Load("GamePlay", 5f);
		Run("tap \"" + UI + "Help\"");
		Run("tap \"" + UI + "Help/DayFourStep4/more\"");
		string share = "click \"" + UI + "Help/MoreInfo/Share\"";
		Run(share);
		// Waiting lets the callbacks that arrive in later frames run before the checks.
		Wait(0.2f);
		// With no login simulated, the login attempt is cancelled, so nothing is posted and no
		// SharePost event is logged.
		Assert.Contains("User cancelled login", log);
		Assert.Empty(FB.apiCalls);
		Assert.DoesNotContain(FB.loggedEvents, e => e.name == "SharePost");

		// Logged in without publish permission: the permission is asked for, nothing is posted yet.
		FB.simulateLogin("public_profile", "email");
		Run(share);
		Wait(0.2f);
		Assert.Empty(FB.apiCalls);

		FB.simulateLogin("public_profile", "email", "publish_actions");
		Run(share);
		Wait(0.2f);
		// With publish_actions granted, exactly one POST to me/photos is made. It carries the
		// message and the screenshot, which the Texture2D stub encodes as a blank PNG.
		var post = Assert.Single(FB.apiCalls);
		Assert.Equal("me/photos", post.query);
		Assert.Equal(HttpMethod.POST, post.method);
		Assert.StartsWith("“Got stress?", post.formData.fields["message"]);
		Assert.NotEmpty(post.formData.files["image"]);
		var shared = Assert.Single(FB.loggedEvents, e => e.name == "SharePost");
		Assert.Equal(GamePublic.current_city, shared.parameters["currentcity"]);

		GamePublic.msSingleton.SubmitScore(1234);
		// The Social stub records each report, so the last entry is the one SubmitScore just sent.
		Assert.Equal(new System.Collections.Generic.KeyValuePair<string, long>("leaderboard_xp", 1234), Social.reportedScores.Last());
	}

	[Fact]
	public void ListedItemsAreEquippedAClickEquipsARandomOneAndASlotSwapsItsItem()
	{
		Load("Examples");
		const string eq = UI + "Equipment";
		// The example's setup names an item ID 9 that the database cannot resolve, and the game
		// logs this warning.
		Assert.Contains("Warning: Can't resolve the item ID of 9", log);
		Assert.Null(Find(eq).GetComponent<EquipItems>());
		InvEquipment inv = Find(eq).GetComponent<InvEquipment>();
		InvGameItem sword = inv.GetItem(InvBaseItem.Slot.Weapon), shield = inv.GetItem(InvBaseItem.Slot.Shield);
		Assert.Equal("Sword", sword.baseItem.name);
		Assert.Equal("Shield", shield.baseItem.name);
		Assert.InRange(sword.itemLevel, 1, 10);
		Assert.EndsWith(" Sword", Text(eq + "/WeaponSlot/Label"));
		Assert.Equal(shield.name, Text(eq + "/ShieldSlot/Label"));

		Run("click \"" + eq + "/EquipRandom\"");
		InvGameItem[] now = { inv.GetItem(InvBaseItem.Slot.Weapon), inv.GetItem(InvBaseItem.Slot.Shield) };
		// Exactly one slot changed, so exactly one current item is neither the old sword nor the
		// old shield.
		InvGameItem added = Assert.Single(now, i => i != sword && i != shield);
		var items = Find(eq).GetComponent<InvDatabase>().items;
		Assert.Same(items[added.id], added.baseItem);
		Assert.InRange(added.itemLevel, added.baseItem.minItemLevel, added.baseItem.maxItemLevel);
		// The label path comes from the slot name, for example Weapon gives WeaponSlot/Label.
		Assert.Equal(added.name, Text(eq + "/" + added.baseItem.slot + "Slot/Label"));
	}

	[Fact]
	public void TheViewportFollowsItsMarkersTheCornerObjectTheLayerAndTheBubbleHidesItself()
	{
		Load("Examples");
		Camera viewport = Find("ViewportCamera").GetComponent<Camera>();
		// With its markers in place, the camera covers x and y from 0.25 to 0.75, and the
		// orthographic size follows the rect height: 0.5 here, 0.25 below.
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), viewport.rect);
		Assert.Equal(0.5f, viewport.orthographicSize, 4);
		Find(UI + "ViewportBottomRight").transform.localPosition = new Vector3(0, 0, 0);
		Wait(0.1f);
		// Moving the bottom-right marker to the origin shrinks the rect to x from 0.25 to 0.5 and
		// y from 0.5 to 0.75.
		Assert.Equal(new Rect(0.25f, 0.5f, 0.25f, 0.25f), viewport.rect);
		Assert.Equal(0.25f, viewport.orthographicSize, 4);
		GameObject topLeft = Find(UI + "ViewportTopLeft");
		topLeft.SetActive(false);
		Wait(0.1f);
		// An inactive marker disables the camera, and reactivating the marker enables it again.
		Assert.False(viewport.enabled);
		topLeft.SetActive(true);
		Wait(0.1f);
		Assert.True(viewport.enabled);

		Assert.Equal(new Vector3(640, 360, 10), Find("CornerMarker").transform.position);
		Renderer r = Find("RenderLayer").GetComponent<Renderer>();
		Assert.Equal("Foreground", r.sortingLayerName);
		Assert.Equal(5, r.sortingOrder);

		GameObject bubble = Find(UI + "Expression");
		Assert.Contains(bubble.GetComponent<UISprite>().spriteName, new[] { "good", "tasty", "yummy" });
		Assert.Equal(0.7f, bubble.transform.localScale.x, 3);
		Wait(2f);
		Assert.False(bubble.activeSelf);
		// The bubble starts at scale 0.7 and, two seconds later, is inactive at scale 0.
		Assert.Equal(0f, bubble.transform.localScale.x, 3);
	}
}
