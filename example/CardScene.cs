// The engine's part, since Unity can't be had here: builds the card scene from the real src/ classes,
// wired as the Unity editor would have done it, and plays input commands through the stand-in's frame
// loop. Art is blank named placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Vuforia;

public class CardScene
{
	public Camera camera;
	public NativeShare share;
	public GUIInputListener listener;
	public ChristmasARUX christmas;
	public HanuhhahARUX hanukkah;
	public SeasonsGreetingsARUX seasons;
	public Dradel dreidel;
	public ScoreColider hat;
	public GameObject pinyataDisplay;
	public GameObject pinyataProxy;
	public DraggableOrnamentScript draggable;
	public PlaneTexturer cardFace;
	public readonly Dictionary<string, ImageTargetBehaviour> targets = new Dictionary<string, ImageTargetBehaviour>();

	public static CardScene Build()
	{
		Engine.Reset();
		TrackerManager.Instance.GetStateManager().seen.Clear();
		CardScene s = new CardScene();
		GameObject cam = Make("ARCamera", 0, 0, -10);
		s.camera = cam.AddComponent<Camera>();
		cam.AddComponent<ComponentFactoryStarterBehaviour>();
		s.share = Make("NativeShare", 0, 0, 0).AddComponent<NativeShare>();
		foreach (string name in new[] { "christmasImageTarget", "MenorahImageTarget", "BirthdayImageTarget", "SeasonsGreetings", "PokerTarget" })
			s.targets[name] = Make(name, 0, 0, 0).AddComponent<ImageTargetBehaviour>();

		// Christmas: a tree of three ornament zones, and one zone for tinsel and lights.
		s.christmas = Environment<ChristmasARUX>("Christmas", s, "ornament", Prefabs("Ornament", 4),
			new[] { new Vector3(-1, 4, 0), new Vector3(0, 4.8f, 0), new Vector3(1, 4, 0) }, 20, 0.015f);
		s.christmas.dropMarker = Ring("ChristmasMarker", cam);
		s.christmas.tinsel = Make("Tinsel", 0, 4, 0, 0);
		s.christmas.lights = Make("Lights", 0, 4, 0, 0);
		s.christmas.tinselTexture = new Texture("tinsel");
		s.christmas.lightTexture = new Texture("lights");
		s.christmas.tinselandLightDropper = Zone("TinselAndLightsZone", new Vector3(0, 4, 0), 1, 0, true);
		s.christmas.tinselAndLightHalo = Make("Halo", -1000, -1000, -1000);
		s.christmas.fairyDust = Prefab("FairyDust");
		s.christmas.fairyDust.AddComponent<FairyDustBehavior>();

		// Hanukkah: nine candle zones on the menorah, and a dreidel.
		Vector3[] menorah = new Vector3[9];
		for (int i = 0; i < 9; i++) menorah[i] = new Vector3(-2 + i * 0.5f, 1.2f, 0);
		s.hanukkah = Environment<HanuhhahARUX>("Hanukkah", s, "candle", Prefabs("Candle", 1), menorah, 15, 0.015f);
		s.hanukkah.dropMarker = Ring("MenorahMarker", cam);
		GameObject dreidel = Make("Dreidel", 0, 0, 0);
		dreidel.AddComponent<SphereCollider>().radius = 0.4f;
		s.dreidel = dreidel.AddComponent<Dradel>();
		s.dreidel.dradelObject = Make("DreidelBody", 0, 0, 0);
		s.dreidel.dradelObject.transform.parent = dreidel.transform;
		dreidel.AddComponent<ThreeDObjectTapListener>().responder = s.dreidel;

		// Birthday: the piñata hangs from a proxy that swings at ten times the distance.
		ObjectInputer pinyataZone = Zone("PinyataZone", new Vector3(0, -1.5f, 0), 0.6f, 1, true);
		GameObject party = Make("BirthdayContainer", 0, -1.5f, 0);
		s.pinyataProxy = Make("PinyataProxy", 0, -1.5f, 5);
		s.pinyataProxy.AddComponent<Rigidbody>();
		s.pinyataDisplay = Make("Pinyata", 0, -1.5f, 0, 0.05f);
		s.pinyataDisplay.transform.parent = party.transform;
		RopSegmentMimic rope = s.pinyataDisplay.AddComponent<RopSegmentMimic>();
		rope.segment = s.pinyataProxy;
		rope.realCenter = Make("PinyataAnchor", 0, -1.5f, 5);
		rope.fakeCenter = party;

		// Seasons Greetings: accessories for one figure.
		s.seasons = Environment<SeasonsGreetingsARUX>("SeasonsGreetingsCard", s, "accessory", Prefabs("Accessory", 3),
			new[] { new Vector3(0, -3.5f, 0) }, 0.8f, 1);
		s.seasons.dropZones[0].doNotElarge = true;
		s.seasons.buttonBackground = new Texture("button-background");
		s.seasons.proxies = new GameObject[3];
		for (int i = 0; i < 3; i++) s.seasons.proxies[i] = Make("AccessoryProxy-" + i, 0, -3.5f, 0, 0);
		s.seasons.dropMarker = Make("FigureMarker", 0, -3.5f, 0, 0);
		s.seasons.dropMarker.AddComponent<DropMarkerBehavior>();

		// Poker: the hat sits where a straight upward swipe sends a card from the camera.
		GameObject hat = Make("Hat", 0, 2.25f, -4);
		SphereCollider hatCollider = hat.AddComponent<SphereCollider>();
		hatCollider.isTrigger = true;
		hatCollider.radius = 0.4f;
		s.hat = hat.AddComponent<ScoreColider>();
		s.hat.cardArtList = Art("card", 52);
		GameObject art = Prefab("CardArt");
		CardArt cardArt = art.AddComponent<CardArt>();
		cardArt.frontPlane = Plane("Front", art);
		cardArt.backPlane = Plane("Back", art);
		cardArt.backMaterial = new Material("card-back");
		GameObject card = Prefab("PlayingCard");
		PlayingCard playingCard = card.AddComponent<PlayingCard>();
		playingCard.cardArtPrefab = cardArt;
		playingCard.cartMaterials = new Material[52];
		for (int i = 0; i < 52; i++) playingCard.cartMaterials[i] = new Material("card-" + i);
		card.AddComponent<Rigidbody>();
		card.AddComponent<SphereCollider>().radius = 0.2f;
		s.cardFace = Plane("CardFace", s.targets["PokerTarget"].gameObject).AddComponent<PlaneTexturer>();
		s.cardFace.overrideMaterial = new Material("poker-card-face");
		s.draggable = Make("DraggableOrnament", 2.5f, 5.5f, 1).AddComponent<DraggableOrnamentScript>();

		GUIInputListener l = s.listener = Make("GUIInputListener", 0, 0, 0).AddComponent<GUIInputListener>();
		l.uxEnvironments = new BaseARUX[] { s.christmas, s.hanukkah, s.seasons };
		l.instructionHints = Art("hint", 10);
		l.shareTexture = new Texture("share");
		l.undoTexture = new Texture("undo");
		l.logoTexture = new Texture("logo");
		l.helpTexture = new Texture("help");
		l.directionsBackground = new Texture("bar");
		l.share = s.share;
		l.arCamera = cam;
		l.scoreColider = s.hat;
		l.playingCard = playingCard;
		l.pokerContainer = Make("PokerContainer", 0, 0, 0);
		l.pinyataZones = new[] { pinyataZone };
		l.pinyataProxy = s.pinyataProxy.GetComponent<Rigidbody>();
		l.pinyataDisplay = s.pinyataDisplay;
		l.explodingPinyata = Prefab("ExplodingPinyata");
		l.candies = Prefabs("Candy", 3);
		return s;
	}

	private static T Environment<T>(string name, CardScene s, string art, GameObject[] droppables, Vector3[] zones, float radius, float scale) where T : BaseARUX
	{
		T ux = Make(name, 0, 0, 0).AddComponent<T>();
		ux.droppables = droppables;
		ux.textures = Art(art, droppables.Length);
		ux.instructionHints = Art(name + "-hint", 2);
		ux.dropZones = new ObjectInputer[zones.Length];
		for (int i = 0; i < zones.Length; i++)
			ux.dropZones[i] = Zone(name + "Zone-" + i, zones[i], radius, scale, false);
		ux.uxContainer = Make(name + "Container", 0, 0, 0);
		ux.share = s.share;
		ux.shareTexture = new Texture("share");
		ux.undoTexture = new Texture("undo");
		return ux;
	}

	private static GameObject Make(string name, float x, float y, float z, float scale = 1)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.localScale = new Vector3(scale, scale, scale);
		return o;
	}

	private static GameObject Prefab(string name)
	{
		return new GameObject(name) { isPrefab = true };
	}

	private static GameObject[] Prefabs(string name, int count)
	{
		GameObject[] prefabs = new GameObject[count];
		for (int i = 0; i < count; i++) prefabs[i] = Prefab(name + "-" + i);
		return prefabs;
	}

	private static Texture[] Art(string name, int count)
	{
		Texture[] art = new Texture[count];
		for (int i = 0; i < count; i++) art[i] = new Texture(name + "-" + i);
		return art;
	}

	private static ObjectInputer Zone(string name, Vector3 at, float radius, float scale, bool doNotElarge)
	{
		GameObject o = Make(name, at.x, at.y, at.z, scale);
		o.AddComponent<SphereCollider>().radius = radius;
		ObjectInputer zone = o.AddComponent<ObjectInputer>();
		zone.doNotElarge = doNotElarge;
		return zone;
	}

	private static GameObject Ring(string name, GameObject cam)
	{
		GameObject o = Make(name, 0, 0, 0, 0);
		o.AddComponent<RingBehavior>().cam = cam.transform;
		return o;
	}

	private static GameObject Plane(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		o.AddComponent<MeshRenderer>();
		return o;
	}

	/// <summary>One input command: screen W H, track NAME, lose NAME, press X Y, drag X Y, release X Y, wait N, show.</summary>
	public void Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "screen": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); return;
				case "track": TrackerManager.Instance.GetStateManager().seen.Add(targets[w[1]]); return;
				case "lose": TrackerManager.Instance.GetStateManager().seen.Remove(targets[w[1]]); return;
				case "press": case "drag": Pointer(w, true); return;
				case "release": Pointer(w, false); return;
				case "wait": for (int n = int.Parse(w[1]); n > 0; n--) Engine.RunFrame(); return;
				case "show": Show(); return;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException) { }
		Console.WriteLine("not a command: " + line);
	}

	private static void Pointer(string[] w, bool held)
	{
		Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0);
		Input.buttonHeld = held;
		Engine.RunFrame();
	}

	private static void Show()
	{
		foreach (var d in GUI.drawn) Console.WriteLine("gui " + d.call + " " + d.what + " " + d.rect);
		foreach (GameObject o in Engine.Live())
			Console.WriteLine(o.name + " at " + o.transform.position + " scale " + o.transform.localScale);
	}
}
