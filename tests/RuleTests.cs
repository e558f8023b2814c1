/*
 * Checks single rules of the scene's parts: drop marker and zone scaling, which zone reports a
 * hover, how the deck deals, that the birthday environment bursts once, how the hat fills, how a
 * hint slides, and how bad script lines are reported. Some tests set fields or call component
 * methods directly between waits instead of going only through taps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
	[Fact]
	public void DropMarkerGrowsThenHidesOnNegativeIndex()
	{
		RingBehavior ring = scene.christmas.dropMarker.GetComponent<RingBehavior>();
		ObjectInputer[] zones = scene.christmas.dropZones;
		// Starting hidden, each call for zone 0 grows the marker through 0.2, 0.6 and then 1 and
		// moves it onto that zone; index -1 hides it again.
		ring.HideDropMarker();
		foreach (float expected in new[] { 0.2f, 0.6f, 1f })
		{
			ring.ScaleDropMarker(0, zones);
			Assert.Equal(expected, ring.transform.localScale.x, 4);
		}
		Assert.Equal(zones[0].transform.position, ring.transform.position);
		ring.ScaleDropMarker(-1, zones);
		Assert.Equal(0, ring.transform.localScale.x);
	}

	[Fact]
	public void ZoneHidesWhenTakenOrDisabledUnlessDoNotElarge()
	{
		ObjectInputer zone = scene.christmas.dropZones[0];
		// After one wait each, a taken zone shrinks to 0, a free one returns to 0.015 and a
		// disabled one shrinks to 0; with doNotElarge set the zone keeps the scale it was given
		// even when taken.
		zone.isTaken = true;
		Play("wait 1");
		Assert.Equal(0, zone.transform.localScale.x);
		zone.isTaken = false;
		Play("wait 1");
		Assert.Equal(0.015f, zone.transform.localScale.x);
		zone.DisableSelection();
		Play("wait 1");
		Assert.Equal(0, zone.transform.localScale.x);
		zone.doNotElarge = true;
		zone.transform.localScale = new Vector3(2, 2, 2);
		zone.isTaken = true;
		Play("wait 1");
		Assert.Equal(2, zone.transform.localScale.x);
	}

	[Fact]
	public void ZoneReportsHoverOnlyForItsOwnCollider()
	{
		ObjectInputer[] zones = scene.christmas.dropZones;
		// Dragging over the first tree zone makes only that zone report a hover; dragging over the
		// dreidel clears it.
		Play("drag " + TreeZone0);
		Assert.True(zones[0].isDropZone());
		Assert.False(zones[2].isDropZone());
		Play("drag " + Dreidel);
		Assert.False(zones[0].isDropZone());
	}

	[Fact]
	public void DeckDealsEachCardOnceAndStopsWhenEmpty()
	{
		Play("track PokerTarget");
		// The deck is used up: undo shows, clears the thrown cards, and the next round deals a fresh deck.
		for (int round = 0; round < 2; round++)
		{
			// Thrown sideways, past the hat, so that the hat never fills.
			for (int i = 0; i < 52; i++) Drag("150 150", "450 450");
			// The 52 throws leave 51 cards, all with distinct indices from 0 to 51, so no card is
			// dealt twice.
			List<int> dealt = Named("PlayingCard(Clone)").Select(o => o.GetComponent<PlayingCard>().GetCardIndex()).ToList();
			Assert.Equal(51, dealt.Count);
			Assert.Equal(51, dealt.Distinct().Count());
			Assert.All(dealt, i => Assert.InRange(i, 0, 51));
			Assert.Empty(scene.hat.cardsInHat);
			Play("wait 1");
			// Undo is drawn after these throws, and tapping it removes every thrown card.
			Assert.True(Drawn("undo"));
			Tap(Undo);
			Assert.Empty(Named("PlayingCard(Clone)"));
		}
	}

	[Fact]
	public void BirthdayEnvironmentBurstsOnceWhereThePinyataHangs()
	{
		GUIInputListener l = scene.listener;
		// The birthday UX is built by hand from the listener's piñata fields, and the listener's
		// zones are emptied; ShowEnvironment is called after each hit.
		BirthdayARUX ux = new GameObject("Birthday").AddComponent<BirthdayARUX>();
		ux.dropZones = l.pinyataZones;
		ux.pinyataProxy = l.pinyataProxy;
		ux.pinyataDisplay = l.pinyataDisplay;
		ux.explodingPinyata = l.explodingPinyata;
		ux.candies = l.candies;
		l.pinyataZones = new ObjectInputer[0];
		for (int i = 0; i < 7; i++) { Tap(Pinyata); ux.ShowEnvironment(); }
		// Seven hits burst the piñata exactly where its display hangs; an eighth hit and call add
		// no second burst and keep 50 candies.
		Assert.Equal(l.pinyataDisplay.transform.position, Named("ExplodingPinyata(Clone)").Single().transform.position);
		Tap(Pinyata);
		ux.ShowEnvironment();
		Assert.Single(Named("ExplodingPinyata(Clone)"));
		Assert.Equal(50, Engine.Live().Count(o => o.name.StartsWith("Candy-")));
	}

	[Fact]
	public void HatKeepsACardOnceAndFiveAtMost()
	{
		Play("wait 1");
		// Cards are set down on the hat one per wait; the hat keeps the repeated 7 once and takes
		// the next four in order, and the 5 is left out once five are held.
		foreach (int index in new[] { 7, 7, 1, 2, 3, 4, 5 })
		{
			PlayingCard card = (PlayingCard)Object.Instantiate(scene.listener.playingCard);
			card.SetFront(index);
			card.transform.position = scene.hat.transform.position;
			Play("wait 1");
		}
		Assert.Equal(new[] { "card-7", "card-1", "card-2", "card-3", "card-4" }, scene.hat.cardsInHat.Select(t => t.name));
	}

	[Fact]
	public void HintSlidesInByTenAPassUntilUsedThenOut()
	{
		// Single fails if the first Christmas hint is drawn twice or not at all.
		float HintY() { return GUI.drawn.Single(d => d.what == "Christmas-hint-0").rect.y; }
		Play("track christmasImageTarget", "wait 1");
		float first = HintY();
		Play("wait 1");
		// The hint moves 10 a wait and after 40 more waits rests at 25; placing an ornament sends
		// it back out by 10 a wait until it is no longer drawn.
		Assert.Equal(first + 10, HintY());
		Play("wait 40");
		Assert.Equal(25, HintY());
		Drag(LeftButton0, TreeZone0);
		Play("wait 25");
		float leaving = HintY();
		Play("wait 1");
		Assert.Equal(leaving - 10, HintY());
		Play("wait 40");
		Assert.False(Drawn("Christmas-hint-0"));
	}

	[Fact]
	public void ScriptReportsLinesThatAreNotCommandsAndGoesOn()
	{
		Play("jump 1 2", "track NoSuchTarget", "press here 1", "track PokerTarget");
		// Splitting on the marker and subtracting one counts its occurrences, so three lines are
		// reported; the unknown target adds nothing and the last track adds the one seen target.
		Assert.Equal(3, output.ToString().Split("not a command: ").Length - 1);
		Assert.Single(Vuforia.TrackerManager.Instance.GetStateManager().seen);
	}
}
