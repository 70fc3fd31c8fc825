/*
 * Builds every scene in code: Register gives SceneManager a builder for HomeScene and one for each
 * of level0 to level9, the number indexing layouts. Home wires the menu, the level buttons with
 * their locks and stars, and the journey popup to GeneralFunctions and EarnStarScript. Level lays
 * a waypoint track from GameManager's journey and the level's layout, bends it at each junction,
 * and places named trigger zones, cameras, an AI train, a boat, sounds and the play screen. Both
 * builders allocate general.popupBG and end with Prompts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, as the engine would load it, with only the objects and fields that the
/// scripts use. Art and sound are blank placeholders with names. Things tagged "Shown" are listed by
/// look while active.
/// </summary>
public static class Scenes
{
    /// <summary>Track between two stations; waypoints stand every 100 units along z.</summary>
    public const float LegLength = 1600;

    /// <summary>
    /// One layout per level, indexed by levelNo; the letters give each junction's turn in track
    /// order and the digits only number them, so "1R2L" bends right then left and "100" has no
    /// junction.
    /// </summary>
    static readonly string[] layouts = { "100", "1R2L", "1L2R3R", "1R2L3R", "1L2R3L", "1R2L3R4L", "1R2R3R4R", "1L2R3R4R", "1R2R3L4L5R", "1R2R3L4L5R" };
    /// <summary>
    /// Level counts right and left turns apart and names each by its place on its own side, so a
    /// layout holds at most four of either: "1R2R3R4R" uses First to Fourth Right.
    /// </summary>
    static readonly string[] ordinals = { "First", "Second", "Third", "Fourth" };

    public static void Register()
    {
        SceneManager.RegisterScene("HomeScene", Home);
        for (int i = 0; i < layouts.Length; i++)
        {
            // A for loop's variable is shared across passes, so each lambda takes its own copy;
            // capturing i would pass 10 to every builder.
            int levelNo = i;
            SceneManager.RegisterScene("level" + levelNo, () => Level(levelNo));
        }
    }

    static void Home()
    {
        Make("Main Camera", null, true, "MainCamera").AddComponent<Camera>();
        var music = Make("MusicPlayer");
        var menuMusic = music.AddComponent<AudioSource>();
        menuMusic.clip = new AudioClip("menu");
        menuMusic.loop = true;
        music.AddComponent<MusicPlayer>().totalMusic = new[] { new AudioClip("menu"), new AudioClip("loading") };
        var general = Make("GeneralFunctions").AddComponent<GeneralFunctions>();
        var canvas = Make("Canvas").transform;
        general.changeSoundButtons = Sprites("soundOn", "soundOff", "musicOn", "musicOff");
        general.soundButton = IconButton("soundBtn", canvas, general.soundOnOff);
        general.musicButton = IconButton("musicBtn", canvas, () => { general.buttonSoundOnOff(); general.musicOnOff(); });
        general.buttonClip = new AudioClip("click");

        // The journey popup starts hidden in popupBG slot 0; the start button and each level
        // button show it right after their GeneralFunctions call.
        var journey = Make("JourneyPopup", canvas, false, "Shown");
        general.detailsTxt = new[] { Label("journeyTxt", "", journey.transform) };
        foreach (var name in new[] { "fromStationName", "toStationName", "totalTimeDisplay", "totalStationDisplay" })
            Label(name, "", journey.transform).gameObject.AddComponent<TextLabelUpdateScript>();
        Button("playBtn", journey.transform, () => general.buttonClicked("playBtn"));
        Button("startBtn", canvas, () => { general.startLevelPopup(); journey.SetActive(true); });

        var starImages = new Image[10];
        var locks = new List<GameObject>();
        var buttons = new List<GameObject>();
        var stars = new List<GameObject>();
        // Button level n selects levelNo n - 1, matching the scene names level0 to level9. Level 1
        // has no lock, so lockLevel, unlockLevel and starLevel hold levels 2 to 10 only:
        // lockLevel[0] is lock2. EarnStarScript still gets all ten star images.
        for (int n = 1; n <= 10; n++)
        {
            int levelNo = n - 1;
            var button = Button("level" + n, canvas, () => { general.levelSelect(levelNo); journey.SetActive(true); });
            starImages[levelNo] = Make("stars" + n, canvas).AddComponent<Image>();
            if (n == 1) continue;
            button.SetActive(false);
            buttons.Add(button);
            locks.Add(Make("lock" + n, canvas, true, "Shown"));
            stars.Add(starImages[levelNo].gameObject);
        }
        general.lockLevel = locks.ToArray();
        general.unlockLevel = buttons.ToArray();
        general.starLevel = stars.ToArray();
        var earn = Make("StarPanel").AddComponent<EarnStarScript>();
        earn.totalStar = Sprites("star0", "star1", "star2", "star3");
        earn.starLevel = starImages;

        // A foreach variable is new on each pass, so each button passes its own name.
        foreach (var name in new[] { "exitBtn", "rateUsBtn", "shareBtn" }) Button(name, canvas, () => general.buttonClicked(name));
        general.popupBG = new GameObject[7];
        general.popupBG[0] = journey;
        Prompts(general, canvas);
    }

    /// <summary>The exit prompt at popupBG[5] and the loading popup at [6], in every scene.</summary>
    static void Prompts(GeneralFunctions general, Transform canvas)
    {
        // Needs popupBG already allocated with at least seven slots; both builders allocate it
        // before this call.
        general.popupBG[5] = Make("ExitPopup", canvas, false, "Shown");
        Button("yesBtn", general.popupBG[5].transform, () => general.gameExit(true));
        Button("noBtn", general.popupBG[5].transform, () => general.gameExit(false));
        general.popupBG[6] = Make("LoadingPopup", canvas, false, "Shown");
        general.loadingImg = Make("loadingImg", general.popupBG[6].transform).AddComponent<Image>();
        general.loadingSprite = Sprites("loading0", "loading1", "loading2", "loading3");
    }

    /// <summary>
    /// A level from its journey as GameManager holds it and its layout. One leg of track runs between
    /// two stations; junction j stands 400 or 800 units into leg j / 2. The main line shifts 60 units
    /// right or left past each junction, while the track not taken runs straight on into an Obstruct
    /// or a GameOver zone.
    /// </summary>
    static void Level(int levelNo)
    {
        var turns = layouts[levelNo].Where(char.IsLetter).ToArray();
        // A journey of n stations has n - 1 legs of 16 waypoints, plus 2 past the end: 3 stations
        // give 2 legs and 34 waypoints, z 100 to 3400.
        int legs = GameManager.totalStation - 1;
        int count = (int)(legs * LegLength / 100) + 2;
        var junctions = new int[turns.Length];
        // Two junctions per leg: even j sits 400 units into leg j / 2, odd j 800 in, so j = 0 to 3
        // land at z 400, 800, 2000 and 2400, waypoints 3, 7, 19 and 23.
        for (int j = 0; j < turns.Length; j++) junctions[j] = Index(j / 2 * LegLength + 400 + 400 * (j % 2));
        var x = new float[count];
        // x[k] is written before the shift, so a junction's own waypoint keeps the old offset and
        // only later ones move; shifts add up, so "1R2L" gives 0 up to waypoint 3, 60 for 4 to 7,
        // then 0. A junction at or past count is never reached.
        for (int k = 0, shift = 0, next = 0; k < count; k++)
        {
            x[k] = shift;
            if (next < turns.Length && k == junctions[next]) shift += turns[next++] == 'R' ? 60 : -60;
        }
        Vector3 Route(int k) => new Vector3(x[k], 0, (k + 1) * 100);
        var track = Make("Track").transform;
        Transform Point(Vector3 at) => Place(Make("waypoint", track), at).transform;

        var general = Make("GeneralFunctions").AddComponent<GeneralFunctions>();
        var play = Make("GamePlayManager").AddComponent<GamePlayManager>();
        Make("FBAd").AddComponent<FBAd>();
        var canvas = Make("Canvas").transform;

        var train = Make("Train");
        train.AddComponent<Collider>().radius = 3;
        var trainScript = train.AddComponent<TrainScript>();
        trainScript.totalTurns = layouts[levelNo];
        trainScript.trainSound = train.AddComponent<AudioSource>();
        trainScript.trainSound.clip = new AudioClip("engine");
        trainScript.trainSound.loop = true;
        var route = new Transform[count];
        for (int k = 0; k < count; k++) route[k] = Point(Route(k));
        trainScript.path = route;
        var engine = Make("polySurface6", train.transform);
        engine.AddComponent<Collider>().radius = 2;
        var rig = Make("CameraRig", train.transform);
        rig.AddComponent<TouchScreen_Control>();
        general.variousTrainCamera = new[] { Make("MainCamera", rig.transform, true, "MainCamera").AddComponent<Camera>(), Make("CabCamera", train.transform).AddComponent<Camera>(), Make("RearCamera", train.transform).AddComponent<Camera>() };
        general.variousTrainCamera[1].enabled = general.variousTrainCamera[2].enabled = false;
        general.fogLight = Make("FogLight", train.transform).AddComponent<Light>();
        general.fogLight.enabled = false;

        for (int j = 0, rights = 0, lefts = 0; j < turns.Length; j++)
        {
            string side = turns[j] == 'R' ? "Right" : "Left", ordinal = ordinals[turns[j] == 'R' ? rights++ : lefts++];
            int junction = junctions[j];
            var segment = new Transform[count];
            // The branch not taken shares the route up to the junction, then keeps the junction's
            // x straight on, so right after it the two lie 60 apart.
            for (int k = 0; k < count; k++) segment[k] = k <= junction ? route[k] : Point(new Vector3(x[junction], 0, (k + 1) * 100));
            // The field is named from ordinal and side, such as firstRightPath; if TrainScript has
            // no public field of that name, GetField returns null and SetValue throws.
            typeof(TrainScript).GetField(ordinal.ToLower() + side + "Path").SetValue(trainScript, segment);
            // The junction zone sits one waypoint ahead of the junction, radius 15.
            Zone(ordinal + side, Route(junction - 1), 15);
            // One waypoint into the branch not taken: the first junction of each leg ends in
            // Obstruct, the second in GameOver.
            Zone(j % 2 == 0 ? "Obstruct" : "GameOver", segment[junction + 1].position, 10);
            // Only the first right and first left turn get hand zones, two waypoints before and
            // one after the junction.
            if (ordinal == "First")
            {
                Zone(side + "HandOn", Route(junction - 2), 10);
                Zone(side + "HandOff", Route(junction + 1), 10);
            }
        }

        // One station camera per station: slot 0 at the origin for station 1, slot leg + 1 at the
        // end of each leg.
        play.cameraObject = new Camera[legs + 1];
        play.cameraObject[0] = StationCamera(1, Vector3.zero);
        for (int leg = 0; leg < legs; leg++)
        {
            // For the second leg, start 1600, the zones stand at z 1700, 2700 and 3000, and
            // TrainEndPoint, radius 80, at 3200. Only the last leg names its station zone after
            // GameManager.toStationName; the others are Station2, Station3 and so on.
            float start = leg * LegLength;
            Zone("100", Route(Index(start + 100)), 10);
            Zone("50", Route(Index(start + 1100)), 10);
            Zone(leg == legs - 1 ? GameManager.toStationName : "Station" + (leg + 2), Route(Index(start + LegLength - 200)), 10);
            Zone("TrainEndPoint", Route(Index(start + LegLength)), 80);
            play.cameraObject[leg + 1] = StationCamera(leg + 2, Route(Index(start + LegLength)));
        }
        Zone("Complet", Route(Index(legs * LegLength - 300)), 10);

        // These sit in the first leg whatever the layout, and Route makes the track zones follow
        // any bend there.
        Zone("AITrainStart", Route(1), 10);
        Zone("AITrainStop", Route(Index(1300)), 10);
        Zone("BoatStart", Route(Index(1000)), 10);
        var signalPole = Place(Make("SignalPole", null, true, "Shown"), new Vector3(15, 0, 900));
        var aiTrain = Place(Make("AITrain"), new Vector3(-400, 0, 1000));
        aiTrain.AddComponent<Collider>().radius = 3;
        var ai = aiTrain.AddComponent<AITrainScript>();
        // Its two waypoints lie either side of the main line, 600 units apart along x at z 1000.
        ai.path = new[] { Point(new Vector3(-200, 0, 1000)), Point(new Vector3(400, 0, 1000)) };
        ai.SignalPole = signalPole;
        ai.redLight = Make("redLight", signalPole.transform, true, "Shown");
        ai.greenLight = Make("greenLight", signalPole.transform, false, "Shown");
        ai.SignalAnimation = Make("SignalAnimation", signalPole.transform);
        ai.SignalAnimation.AddComponent<Animator>().enabled = false;
        foreach (var part in new[] { "AITrainEngine", "AITrainCoach" })
        {
            var partObject = Make(part, aiTrain.transform);
            partObject.transform.localPosition = new Vector3(part == "AITrainEngine" ? 0 : -20, 0, 0);
            partObject.AddComponent<Collider>().radius = 4;
            partObject.AddComponent<TrainDetectingScript>();
        }
        Zone("SignalOn", new Vector3(250, 0, 1000), 10);
        play.totalAITrain = new[] { aiTrain };
        play.boatObject = Place(Make("Boat"), new Vector3(-300, 0, 1400));
        play.boatObject.AddComponent<AITrainScript>().path = new[] { Point(new Vector3(-300, 0, 1500)), Point(new Vector3(-300, 0, 2000)) };
        var lamp = Place(Make("SignalLamp"), new Vector3(20, 0, 300)).AddComponent<SignalControlScript>();
        lamp.signalObject = Make("LampLight", lamp.transform, false, "Shown");

        var sounds = Make("Sounds").transform;
        general.hornSound = Sound("HornSound", "horn", sounds);
        general.travelSound = Sound("TravelSound", "travel", sounds);
        general.breakSound = Sound("BrakeSound", "brake", sounds);
        general.trainBlastSound = Sound("BlastSound", "blast", sounds);
        play.otherSoundEffect = Sound("OtherSoundEffect", "", sounds);
        general.buttonClip = new AudioClip("click");
        general.levelCompleteStar = Sprites("star0", "star1", "star2", "star3");
        general.lightOnOff = Sprites("light0", "light1");

        // Minutes from the first two characters, seconds from the fourth on: "05:30" gives 330. A
        // display under four characters throws.
        play.timer = int.Parse(GameManager.totalTimeDisplay.Substring(0, 2)) * 60 + int.Parse(GameManager.totalTimeDisplay.Substring(3));
        play.trainObject = train;
        play.cylenderObject = engine;
        play.blastObject = SceneManager.Prefab("Blast");
        // Instantiate copies the tag, so look lists each blast clone.
        play.blastObject.tag = "Shown";
        play.blastObject.AddComponent<rocketLifetime>();
        play.signalSprite = Sprites("red", "yellow", "green");
        play.signalImg = Make("SignalImg", canvas).AddComponent<Image>();
        play.signalImg.enabled = false;
        play.waitingObject = Make("WaitingView", canvas, true, "Shown");
        play.messageDisplayObject = Make("MessageBox", canvas, false, "Shown");
        Label("ObservationLbl", "", play.messageDisplayObject.transform).gameObject.AddComponent<TextLabelUpdateScript>();
        Label("SpeedLimitTxt", "", canvas).gameObject.AddComponent<TextLabelUpdateScript>();
        play.speedUpSlider = Make("SpeedSlider", canvas).AddComponent<Slider>();
        play.speedUpSlider.maxValue = 10;
        play.speedUpSlider.onValueChanged.AddListener(value => play.trainSpeedslider());
        play.speedLabel = Label("SpeedLbl", "0", canvas);
        play.timerLbl = Label("TimerLbl", "" + play.timer, canvas);
        play.totalTimeLbl = Label("TotalTimeLbl", "0", canvas);
        play.accuracyLbl = Label("AccuracyLbl", "100", canvas);
        play.leftHandObject = Make("LeftHand", canvas, false, "Shown");
        play.rightHandObject = Make("RightHand", canvas, false, "Shown");

        foreach (var name in new[] { "pauseBtn", "hornBtn", "lightBtn", "RBtn", "LBtn", "cameraBtn", "BreakClicked", "BreakRelease" })
            Button(name, canvas, () => general.buttonClicked(name));
        // Find skips inactive objects, so this relies on lightBtn being made active just above.
        general.lightImg = GameObject.Find("lightBtn").AddComponent<Image>();
        // The level fills slots 2 to 4 here and 5 and 6 in Prompts; 0 and 1 stay null.
        general.popupBG = new GameObject[7];
        general.popupBG[2] = Popup("GameOverPopup", canvas, general, "retryBtn", "homeBtn");
        general.popupBG[3] = Popup("CompletePopup", canvas, general, levelNo < 9 ? new[] { "nextBtn", "retryBtn", "homeBtn" } : new[] { "retryBtn", "homeBtn" });
        general.levelStarImg = Make("levelStarImg", general.popupBG[3].transform).AddComponent<Image>();
        general.popupBG[4] = Popup("PausePopup", canvas, general, "resumeBtn", "homeBtn");
        Prompts(general, canvas);
    }

    /// <summary>
    /// Waypoint k stands at z (k + 1) * 100; z is truncated, so 450 gives 3 and 100 gives 0.
    /// </summary>
    static int Index(float z) => (int)(z / 100) - 1;

    static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.SetParent(parent);
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject Place(GameObject gameObject, Vector3 at)
    {
        gameObject.transform.position = at;
        return gameObject;
    }

    static Sprite[] Sprites(params string[] names) => Array.ConvertAll(names, name => new Sprite(name));

    static Text Label(string name, string text, Transform parent)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A tap plays the click sound, then makes the call, as the button's list in the editor would.</summary>
    static GameObject Button(string name, Transform parent, Action call)
    {
        var button = Make(name, parent);
        // GeneralFunctions.instance is read at tap time, not here, so it need only exist once a
        // button is tapped.
        button.AddComponent<ButtonTap>().onClick = () => { GeneralFunctions.instance.buttonSoundOnOff(); call(); };
        return button;
    }

    /// <summary>A sound or music switch, whose own call plays the click: an image with a child image.</summary>
    static GameObject IconButton(string name, Transform parent, Action call)
    {
        var button = Make(name, parent);
        button.AddComponent<ButtonTap>().onClick = call;
        button.AddComponent<Image>();
        Make(name + "Icon", button.transform).AddComponent<Image>();
        return button;
    }

    static GameObject Popup(string name, Transform parent, GeneralFunctions general, params string[] buttons)
    {
        var popup = Make(name, parent, false, "Shown");
        // These buttons hide with their popup, and Host can tap them only while it is active.
        foreach (var button in buttons) Button(button, popup.transform, () => general.buttonClicked(button));
        return popup;
    }

    static AudioSource Sound(string name, string clip, Transform parent)
    {
        var source = Make(name, parent).AddComponent<AudioSource>();
        source.clip = new AudioClip(clip);
        return source;
    }

    static Camera StationCamera(int station, Vector3 at)
    {
        var camera = Place(Make("StationCamera" + station), at).AddComponent<Camera>();
        camera.depth = 1;
        camera.enabled = false;
        return camera;
    }

    /// <summary>A trigger zone on the track; TrainDetectingScript acts by its name.</summary>
    static void Zone(string name, Vector3 at, float radius)
    {
        // A zone meets the train when their centres are closer than the radii together: an 80 zone
        // meets the 3-unit train within 83 units.
        var zone = Place(Make(name), at);
        zone.AddComponent<Collider>().radius = radius;
        zone.AddComponent<TrainDetectingScript>();
    }
}
