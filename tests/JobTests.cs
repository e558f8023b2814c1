/*
 * Drives a freshly built card scene with script lines and with taps and drags at fixed screen
 * points, then checks objects, GUI draws and printed output. The tests cover the bar, each
 * greeting card (Christmas, Hanukkah, birthday, seasons greetings and poker), the dreidel, sharing
 * and scene start-up. Each test gets its own scene from SceneTest, so no state carries over. Track
 * lines choose which target the camera reports, and wait lines advance the scene before the
 * asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;

public class JobTests : SceneTest
{
	[Fact]
	public void NoCardShowsTheHintAndBarWhoseButtonsOpenTheShopAndHelpPages()
	{
		Play("wait 1");
		Assert.True(Drawn("hint-0"));
		Assert.True(Drawn("bar"));
		// Both taps sit near the bottom edge, one at each side; the test asserts that both pages
		// open between them, not which tap opens which.
		Tap("671 49");
		Tap("49 49");
		Assert.Contains("open URL: https://store.example/shop\n", output.ToString());
		Assert.Contains("open URL: https://help.example/help/\n", output.ToString());
	}

	[Fact]
	public void ChristmasOrnamentStandsOnTheZoneItWasDroppedOn()
	{
		// Pressing the first left button and dragging onto the first tree zone only carries the
		// ornament; nothing is placed and the next hint stays hidden until the release below.
		Play("track christmasImageTarget", "press " + LeftButton0, "drag " + TreeZone0);
		Assert.False(Drawn("Christmas-hint-1"));
		Play("release " + TreeZone0);
		ObjectInputer zone = scene.christmas.dropZones[0];
		Assert.Equal(zone.transform.position, Named("Ornament-0(Clone)").Single().transform.position);
		Assert.True(zone.isTaken);
		Assert.True(Drawn("Christmas-hint-1"));
		// The fairy dust is still there after 120 waits and gone after one more, which pins its
		// lifetime to that step.
		Play("wait 120");
		Assert.Single(Named("FairyDust(Clone)"));
		Play("wait 1");
		Assert.Empty(Named("FairyDust(Clone)"));
	}

	[Fact]
	public void ChristmasTinselAndLightsShowAndTheirButtonsGo()
	{
		Play("track christmasImageTarget");
		// Dragging each right button to the same point shows its decoration at full scale and
		// stops drawing that item; the shared dropper counts as taken only once both tinsel and
		// lights are out.
		Drag(RightButton0, "360 1040");
		Assert.Equal(1, scene.christmas.tinsel.transform.localScale.x);
		Assert.False(Drawn("tinsel"));
		Assert.False(scene.christmas.tinselandLightDropper.isTaken);
		Drag(RightButton1, "360 1040");
		Assert.Equal(1, scene.christmas.lights.transform.localScale.x);
		Assert.False(Drawn("lights"));
		Assert.True(scene.christmas.tinselandLightDropper.isTaken);
	}

	[Fact]
	public void ChristmasUndoClearsOrnamentsAndHidesTinselAndLights()
	{
		Play("track christmasImageTarget");
		Drag(LeftButton0, TreeZone0);
		Drag(RightButton0, "360 1040");
		Drag(RightButton1, "360 1040");
		// One undo clears every kind of placement made above: the ornament and its zone, and the
		// tinsel and lights, which go back to scale 0.
		Tap(Undo);
		Assert.Empty(Named("Ornament-0(Clone)"));
		Assert.False(scene.christmas.dropZones[0].isTaken);
		Assert.False(scene.christmas.tinselOn);
		Assert.Equal(0, scene.christmas.tinsel.transform.localScale.x);
		Assert.Equal(0, scene.christmas.lights.transform.localScale.x);
		Assert.False(scene.christmas.tinselandLightDropper.isTaken);
	}

	[Fact]
	public void HanukkahCandleTakesItsZoneUntilUndo()
	{
		Play("track MenorahImageTarget");
		Drag(RightButton0, Menorah0);
		ObjectInputer zone = scene.hanukkah.dropZones[0];
		Assert.Equal(zone.transform.position, Named("Candle-0(Clone)").Single().transform.position);
		Assert.True(zone.isTaken);
		// Undo both removes the candle and frees its zone again.
		Tap(Undo);
		Assert.Empty(Named("Candle-0(Clone)"));
		Assert.False(zone.isTaken);
	}

	[Fact]
	public void DreidelSpinsSlowsTiltsAndStopsOnAFace()
	{
		Tap(Dreidel);
		Transform t = scene.dreidel.transform;
		// Yaw change over one wait, wrapped into 0 to 360: a turn from 350 to 10 degrees gives (10
		// - 350 + 360) % 360 = 20 rather than -340.
		float Turn() { float before = t.rotation.eulerAngles.y; Play("wait 1"); return (t.rotation.eulerAngles.y - before + 360) % 360; }
		float early = Turn();
		Play("wait 20");
		// A later turn must be smaller than the first, so the spin slows, and the first must be
		// above zero so a dreidel that never moved can't pass.
		Assert.True(early > Turn() && early > 0);
		Play("wait 200");
		Quaternion stopped = t.rotation;
		Play("wait 5");
		// Once stopped, the rotation no longer changes, and an x angle of about 90 means it is
		// tilted a quarter turn.
		Assert.Equal(stopped, t.rotation);
		Assert.InRange(stopped.eulerAngles.x, 89.9f, 90.01f);
		// Dividing the inner object's yaw by 90 and comparing it with its rounded value to three
		// places checks that it rests on a face: 180 gives 2.0 and passes, 135 gives 1.5 and
		// fails.
		float face = scene.dreidel.dradelObject.transform.rotation.eulerAngles.y / 90;
		Assert.Equal(Math.Round(face), face, 3);
	}

	[Fact]
	public void BirthdayPinyataBurstsOnTheSeventhHitAndUndoBringsItBack()
	{
		Play("track BirthdayImageTarget");
		for (int round = 0; round < 2; round++)
		{
			// After six hits the piñata still shows at scale 0.05 and has not burst.
			for (int i = 0; i < 6; i++) Tap(Pinyata);
			Assert.Equal(0.05f, scene.pinyataDisplay.transform.localScale.x);
			Assert.Empty(Named("ExplodingPinyata(Clone)"));
			// The eighth hit finds the piñata burst and adds nothing.
			for (int hit = 7; hit <= 8; hit++)
			{
				Tap(Pinyata);
				Assert.Equal(0, scene.pinyataDisplay.transform.localScale.x);
				Assert.Single(Named("ExplodingPinyata(Clone)"));
				// The seventh hit hides the display and spawns one burst with 50 candies.
				Assert.Equal(50, Engine.Live().Count(o => o.name.StartsWith("Candy-")));
			}
			// Undo removes the burst and every candy and restores scale 0.05; the second round
			// shows that the restored piñata bursts again on its seventh hit.
			Tap(Undo);
			Assert.Empty(Named("ExplodingPinyata(Clone)"));
			Assert.DoesNotContain(Engine.Live(), o => o.name.StartsWith("Candy-"));
			Assert.Equal(0.05f, scene.pinyataDisplay.transform.localScale.x);
		}
	}

	[Fact]
	public void SeasonsGreetingsAccessoryStandsAtTheHitPointFacingTheFigure()
	{
		// The drag is sent twice to the same point; the drop marker shows at full scale while
		// dragging and hides on release.
		Play("track SeasonsGreetings", "press " + LeftButton0, "drag 400 320", "drag 400 320");
		Assert.Equal(1, scene.seasons.dropMarker.transform.localScale.x);
		Play("release 400 320");
		Assert.Equal(0, scene.seasons.dropMarker.transform.localScale.x);
		Transform accessory = Named("Accessory-0(Clone)").Single().transform;
		Vector3 figure = scene.seasons.dropZones[0].transform.position;
		// The accessory lands 0.8 from the figure at x 0.4, and a dot product of 1 between its
		// forward axis and the unit direction to the figure means it faces the figure squarely.
		Assert.Equal(0.8f, (accessory.position - figure).magnitude, 3);
		Assert.Equal(0.4f, accessory.position.x, 3);
		Assert.Equal(1, Vector3.Dot(accessory.forward, (figure - accessory.position).normalized), 3);
		Tap(Undo);
		Assert.Empty(Named("Accessory-0(Clone)"));
	}

	[Fact]
	public void PokerSwipeThrowsTheCurrentCardIntoTheHatAndUndoResetsAtFive()
	{
		Play("track PokerTarget", "wait 1");
		string current = GUI.drawn.Single(d => d.what.StartsWith("card-")).what;
		// The first swipe below creates no card; the second deals the card the GUI showed before
		// it.
		Drag("360 150", "360 380");
		Assert.Empty(Named("PlayingCard(Clone)"));
		Drag("200 150", "200 450");
		Assert.Equal("card-" + Named("PlayingCard(Clone)").Single().GetComponent<PlayingCard>().GetCardIndex(), current);
		CardArt art = Named("CardArt(Clone)").Single().GetComponent<CardArt>();
		Assert.Same(art.transform, art.frontPlane.transform.parent);
		// After 150 waits the card is in the hat, its art shows that card on the front plane with
		// the back material behind, and the GUI draws it again with a rect y under 100.
		Play("wait 150");
		Assert.Equal(current, scene.hat.cardsInHat.Single().name);
		Assert.Equal(current, art.frontPlane.GetComponent<MeshRenderer>().material.name);
		Assert.Equal("card-back", art.backPlane.GetComponent<MeshRenderer>().material.name);
		Assert.Contains(GUI.drawn, d => d.what == current && d.rect.y < 100);
		for (int i = 0; i < 4; i++) Drag("200 150", "200 450");
		Play("wait 150");
		Assert.Equal(5, scene.hat.cardsInHat.Count);
		// With five cards in the hat a sixth swipe deals no new card; undo then empties the hat
		// and removes every card and its art, and swiping deals again.
		Drag("200 150", "200 450");
		Assert.Equal(5, Named("PlayingCard(Clone)").Count);
		Tap(Undo);
		Assert.Empty(scene.hat.cardsInHat);
		Assert.Empty(Named("PlayingCard(Clone)"));
		Assert.Empty(Named("CardArt(Clone)"));
		Drag("200 150", "200 450");
		Assert.Single(Named("PlayingCard(Clone)"));
	}

	[Theory]
	[InlineData("christmasImageTarget", "Merry Christmas\nto learn more go to https://")]
	[InlineData("MenorahImageTarget", "Happy Hanukkah\nto learn more go to https://store.example/shop\n")]
	[InlineData("BirthdayImageTarget", "Check out my birthday card\nto learn more go to https://store.example/shop\n")]
	[InlineData("SeasonsGreetings", "Seasons Greetings.\nto learn more go to https://store.example/shop\n")]
	[InlineData("PokerTarget", "Check out my awesome poker hand!\nto learn more go to https://store.example/shop\n")]
	public void ShareHandsOnTheCardsTextAndHidesTheGuiInTheCapture(string target, string text)
	{
		Play("track " + target);
		Tap(Share);
		// The first wait after tapping share hides the bar and shares nothing yet; the second
		// redraws the bar and prints the card's text, so the capture is taken without the GUI.
		Play("wait 1");
		Assert.False(Drawn("bar"));
		Assert.DoesNotContain("share:", output.ToString());
		Play("wait 1");
		Assert.True(Drawn("bar"));
		Assert.Contains("share: " + text, output.ToString());
	}

	[Fact]
	public void VuforiaFactoryIsSetWhenTheSceneStarts()
	{
		// Clearing the factory first makes the assertion prove that building the scene sets it.
		BehaviourComponentFactory.Instance = null;
		CardScene.Build();
		Assert.IsType<VuforiaBehaviourComponentFactory>(BehaviourComponentFactory.Instance);
	}

	[Fact]
	public void SceneComponentsFollowThePointerMirrorTheProxyAndTexture()
	{
		Play("drag 100 200");
		// Positions are compared as strings, so differences below the printed precision don't fail
		// the test.
		Assert.Equal(new Vector3(-2.6f, -4.4f, 1).ToString(), scene.draggable.transform.position.ToString());
		// Moving the proxy must move the display after one wait.
		scene.pinyataProxy.transform.position = scene.pinyataProxy.transform.position + new Vector3(1, 2, 3);
		Play("wait 1");
		Assert.Equal(new Vector3(0.1f, -1.3f, 0.3f).ToString(), scene.pinyataDisplay.transform.position.ToString());
		Assert.Equal("poker-card-face", scene.cardFace.GetComponent<MeshRenderer>().material.name);
	}
}
