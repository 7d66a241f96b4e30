// The host's part, as the Unity editor would hold it: the three scenes in build order, with every
// inspector reference the scripts use, and the placeholder prefabs that Resources gives out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Each Build method lays out one scene from scratch, and the small helpers at the end make and
/// parent the objects. LoadResource answers Resources loads with objects built the same way.
/// </summary>
public static class Scenes
{
    /// <summary>The roster, named after the rankings in GPGSIds; the own pose animation is the ID.</summary>
    static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
    /// <summary>
    /// This order fixes each character's ID and animationID in Roster (index plus one). It also
    /// fixes the order of the models in Appearance, so SetupCharacter(3) shows the model made for
    /// index 2.
    /// </summary>
    static readonly string[] CharacterNames = { "Jim", "Karen", "B Dog", "Tessa", "Popstar", "Rockstar", "Mad Brain", "Jenny", "Cool Ninja", "Sentai Hero", "Bones", "Green Dummy" };

    public static void Register()
    {
        // The scenes are added in build order, so Loading is scene 0, Interfaces 1 and Game 2.
        Engine.AddScene("Loading", BuildLoading);
        Engine.AddScene("Interfaces", BuildInterfaces);
        Engine.AddScene("Game", BuildGame);
        Engine.resources = LoadResource;
    }

    static void BuildLoading()
    {
        GameObject canvas = Canvas();
        TermsPanel terms = Add<TermsPanel>("TermsPanel", canvas);
        Text("TermsText", terms.gameObject, "Please accept the terms of use to play.");
        Button("Accept", terms.gameObject, terms.Accept);
        // This is the only loading screen that starts active, and it aims at Interfaces. The one
        // in Interfaces waits for Play.
        LoadingScreen loading = Loading("LoadingScreen", canvas, "Interfaces", true);
        loading.firstLoading = true;
        Add<StartGoogleServices>("GoogleServices");
    }

    static void BuildInterfaces()
    {
        // The roster and the sound library are built as objects in this scene, and BuildGame
        // builds its own pair again.
        CharactersSettings roster = Roster();
        SoundLibrary sounds = Sounds();
        GameObject canvas = Canvas();
        GameObject menu = Make("Menu", canvas);
        // MainMenu and SettingsScreen share the Menu object, and its buttons call into both.
        MainMenu mainMenu = menu.AddComponent<MainMenu>();
        SettingsScreen settings = menu.AddComponent<SettingsScreen>();
        LoadingScreen loading = Loading("LoadingPanel", canvas, "Game", false);
        GameObject toyPanel = Make("ToyMachinePanel", canvas, false);
        // Play only shows the hidden loading panel, which is set to load Game.
        Button("Play", menu, () => loading.gameObject.SetActive(true));
        Button("Settings", menu, settings.OpenSettings);
        Button("ToyMachine", menu, () => toyPanel.SetActive(true));
        OpenURL moreGames = Add<OpenURL>("MoreGames", menu);
        moreGames.androidURL = "https://example.com/more-games";
        // MoreGames carries its Button on its own object, because the Button helper would make a
        // new child instead.
        moreGames.gameObject.AddComponent<Button>().onClick.AddListener(moreGames.Open);
        Button("Leaderboards", menu, mainMenu.OpenLeaderboard);
        Button("Achievements", menu, mainMenu.OpenAchivements);

        // The panel sits under the canvas, not the menu, and starts hidden. CloseSettings hides it
        // again without calling SettingsScreen.
        settings.settingsPanel = Make("SettingsPanel", canvas, false);
        Text("SoundLabel", settings.settingsPanel, LocalizationManager.GetTermTranslation(ScriptTerms.sound));
        // Both toggles start on, and their handlers receive the toggle itself.
        settings.sfxToggle = Toggle("SFX", settings.settingsPanel, settings.ToggleSFX);
        Text("MusicLabel", settings.settingsPanel, LocalizationManager.GetTermTranslation(ScriptTerms.music));
        settings.bgsToggle = Toggle("Music", settings.settingsPanel, settings.ToggleMusic);
        Button("CloseSettings", settings.settingsPanel, () => settings.settingsPanel.SetActive(false));

        ToyMachine toy = toyPanel.AddComponent<ToyMachine>();
        toy.characterStruct = roster;
        toy.cost = 100;
        toy.toyMachineSprite = Make("MachineSprite", toyPanel);
        toy.buttonPanel = Make("ToyButtons", toyPanel);
        toy.purchaseButton = Button("Buy", toy.buttonPanel, toy.Sort).gameObject;
        Button("Back", toy.buttonPanel, () => toyPanel.SetActive(false));
        toy.cheatButton = Button("Cheat", toy.buttonPanel, toy.CheatAddGold).gameObject;
        toy.emptyMessage = Text("EmptyMessage", toyPanel, LocalizationManager.GetTermTranslation(ScriptTerms.noHeroesAvailable)).gameObject;
        toy.toyMachine = Make("Machine", toyPanel);
        // These are two full appearances, each with its own Animator and one model per character.
        toy.heroAppearences = new[] { Appearance("Prize", toy.toyMachine), Appearance("PrizeShadow", toy.toyMachine) };
        toy.characterName = Text("CharacterName", toy.toyMachine);
        // Back and Close both only hide the toy panel.
        toy.closeButton = Button("Close", toy.toyMachine, () => toyPanel.SetActive(false)).gameObject;
    }

    static void BuildGame()
    {
        // These are built only so they exist in the scene; the returned objects are not kept.
        Roster();
        Sounds();
        GameObject canvas = Canvas();
        // The Stadium level is built in place as dummyLevel. LoadResource builds any level asked
        // for under Levels/ the same way.
        GameObject stadium = Level("Stadium");
        LevelManager level = Add<LevelManager>("LevelManager");
        level.levelList = new[] { "Stadium", "Beach" };
        level.dummyLevel = stadium;
        // Hit point i sits at z -1.5 × (3 - i), so i from 0 to 3 gives -4.5, -3, -1.5 and 0.
        level.playerHitPoints = Enumerable.Range(0, 4).Select(i => Point("HitPoint" + i, new Vector3(0, 0, -1.5f * (3 - i)))).ToArray();
        // CameraSide stands at x 8, turned -90 degrees about y, so it faces the middle of the
        // stage.
        level.cameraPositions = new[] { Point("CameraBack", new Vector3(0, 3, -8)), Point("CameraSide", new Vector3(8, 2, -2), -90), Point("CameraHigh", new Vector3(0, 8, -6)) };
        level.mainCamera = Add<Camera>("Main Camera");
        // The camera starts at the first of the three positions.
        level.mainCamera.transform.position = level.cameraPositions[0].position;
        level.scorePosition = new[] { Point("ScoreLeft", new Vector3(-3, 0, 0)), Point("ScoreRight", new Vector3(3, 0, 0)) };
        // This is made through Engine.Asset, as is the base wall below.
        level.scoreFX = Engine.Asset(() => new GameObject("ScoreFX"));
        level.scoreFX.AddComponent<PoolDespawner>().timeToDespawn = 1;

        GameObject gameplay = Make("Gameplay", canvas);
        PauseScreen pause = gameplay.AddComponent<PauseScreen>();
        // The pause panel is a child of the canvas, not of Gameplay, so it stays active in the
        // hierarchy when Gameplay is hidden.
        pause.pausePanel = Make("PausePanel", canvas, false);
        ReviveScreen revive = Add<ReviveScreen>("ReviveScreen", canvas, false);
        revive.gameoverScreen = Make("GameOverScreen", canvas, false);

        // A null parent makes the hero a root object.
        CharacterAppearence appearance = Appearance("Hero", null);
        HeroController hero = appearance.gameObject.AddComponent<HeroController>();
        hero.animator = appearance.charAnimator;
        hero.speed = 3;
        hero.charactersJoint = new List<Rigidbody>();
        hero.deathForce = new Vector3(0, 4, -6);
        // Each part gets its own child of the hero, with a Rigidbody, a PlayerJoint and a
        // BoxCollider.
        foreach (string part in new[] { "Chest", "Head", "ArmLeft", "ArmRight", "LegLeft", "LegRight" })
        {
            Rigidbody joint = Add<Rigidbody>(part, appearance.gameObject);
            joint.gameObject.AddComponent<PlayerJoint>();
            joint.gameObject.AddComponent<BoxCollider>();
            // The ?? keeps the first part, Chest, as chestRigidbody; later parts find it already
            // set.
            hero.chestRigidbody = hero.chestRigidbody ?? joint;
        }
        // Program.Physics finds the Player collider by this tag and hands it to a wall's score
        // trigger.
        hero.chestRigidbody.tag = "Player";
        hero.gameOverPanel = revive.gameObject;
        hero.gameplayScreen = gameplay;

        TutorialManager tutorial = Add<TutorialManager>("TutorialManager");
        // There are four values, as many as the lessons below.
        tutorial.wallSpeedReduction = new[] { 0.3f, 0.3f, 0.3f, 0.3f };
        string[] lessons = { "A wall is coming: change your arms and legs to its hole!", "Arms and legs each have four poses.", "Stay on the stage: moving too far sideways is deadly.", "Every wall you pass scores; walls get faster." };
        // The panels are named Tutorial1 to Tutorial4 and start hidden; each one's Continue button
        // calls CloseTutorialPanel.
        tutorial.tutorialPanels = lessons.Select((lesson, i) => Make("Tutorial" + (i + 1), canvas, false)).ToArray();
        for (int i = 0; i < lessons.Length; i++)
        {
            Text("Lesson", tutorial.tutorialPanels[i], lessons[i]);
            Button("Continue", tutorial.tutorialPanels[i], tutorial.CloseTutorialPanel);
        }

        Wall spawner = Add<Wall>("WallSpawner");
        // The spawner stands at z 30, ahead of the hit points at z -4.5 to 0, with its waypoint
        // behind them at z -100.
        spawner.transform.position = new Vector3(0, 0, 30);
        spawner.baseWall = Engine.Asset(BaseWall);
        spawner.wallWaypoint = Point("WallWaypoint", new Vector3(0, 0, -100));
        spawner.spawnSpeed = 2;
        spawner.countToIncreaseSpeed = 5;
        spawner.countToIncreaseSpawn = 5;
        spawner.spawnSpeedIncrease = 0.1f;
        spawner.tutorialManager = tutorial;
        hero.wallManager = spawner.gameObject;
        // Program.Physics finds this collider by the Death tag when the hero leaves the stage.
        Make("DeathZone").AddComponent<BoxCollider>().tag = "Death";

        Button("Left", gameplay, () => hero.MoveToDirection(-1));
        Button("Right", gameplay, () => hero.MoveToDirection(1));
        Button("Stop", gameplay, () => hero.MoveToDirection(0));
        Button("ArmsNext", gameplay, () => hero.ChangeArms(true));
        Button("ArmsPrev", gameplay, () => hero.ChangeArms(false));
        Button("LegsNext", gameplay, () => hero.ChangeLegs(true));
        Button("LegsPrev", gameplay, () => hero.ChangeLegs(false));
        Button("Pause", gameplay, pause.OpenPause);
        Button("Camera", gameplay, level.ChangeCamera);
        Button("Resume", pause.pausePanel, pause.ClosePause);
        // Restart and Menu appear both here and on the game over screen with the same handlers;
        // the click command finds whichever one is active.
        Button("Restart", pause.pausePanel, pause.RefreshScreen);
        Button("Menu", pause.pausePanel, pause.GoMenu);

        revive.timeCounter = Add<Image>("TimeCounter", revive.gameObject);
        revive.timeToRevive = 5;
        revive.timeToReviveText = Text("TimeToRevive", revive.gameObject);
        revive.revivePrice = 50;
        // The price text starts as the literal 50, which matches revivePrice.
        revive.revivePriceText = Text("RevivePrice", revive.gameObject, "50");
        Button("BuyRevive", revive.gameObject, revive.BuyRevive);
        Button("WatchAd", revive.gameObject, revive.WatchAd);
        Button("Skip", revive.gameObject, revive.GameOver);
        Text("GameOverText", revive.gameoverScreen, "Game over");
        Button("Restart", revive.gameoverScreen, pause.RefreshScreen);
        Button("Menu", revive.gameoverScreen, pause.GoMenu);
    }

    /// <summary>Resources: Walls/wall_leg{L}_arm{A}, Levels/{name} and the two modal popups.</summary>
    static Object LoadResource(string path)
    {
        // The path Walls/wall_leg2_arm3 gives the name wall_leg2_arm3, the form Program.Pose
        // parses. A path with no slash has IndexOf -1, so the name is the whole path.
        string name = path.Substring(path.IndexOf('/') + 1);
        if (path.StartsWith("Walls/"))
        {
            // A wall shape is a bare object with a renderer, a mesh collider and a Rigidbody;
            // MoveWall sits on BaseWall instead.
            GameObject wall = new GameObject(name);
            wall.AddComponent<MeshRenderer>();
            wall.AddComponent<MeshCollider>();
            wall.AddComponent<Rigidbody>();
            return wall;
        }
        if (path.StartsWith("Levels/"))
        {
            return Level(name);
        }
        // Any other path becomes a popup: WarningPopup gets the warning layout, and every other
        // name gets the question layout.
        GameObject popup = new GameObject(name);
        popup.AddComponent<RectTransform>();
        if (name == "WarningPopup")
        {
            PopupWarning warning = popup.AddComponent<PopupWarning>();
            // The popup scripts keep their parts in private fields, so SetField writes them by
            // reflection.
            SetField(warning, "bodyText", Text("Body", popup));
            Button("OK", popup, warning.Close);
        }
        else
        {
            PopupQuestion question = popup.AddComponent<PopupQuestion>();
            SetField(question, "bodyText", Text("Body", popup));
            SetField(question, "posBtn", Button("Confirm", popup, question.Confirm));
            SetField(question, "negBtn", Button("Decline", popup, question.Decline));
            SetField(question, "posBtnText", Text("ConfirmText", popup));
            SetField(question, "negBtnText", Text("DeclineText", popup));
        }
        return popup;
    }

    static GameObject BaseWall()
    {
        // This builds the template the spawner copies: a MoveWall whose BoxCollider is the score
        // trigger Program.Physics checks, with hidden explosion and hit effects.
        GameObject holder = new GameObject("BaseWall");
        MoveWall move = holder.AddComponent<MoveWall>();
        holder.AddComponent<BoxCollider>();
        holder.AddComponent<Rigidbody>();
        move.speed = 0.02f;
        move.insideShadowMesh = Add<MeshRenderer>("InsideShadow", holder);
        move.explosionFx = Make("Explosion", holder, false);
        move.hitFX = Make("HitFX", holder, false);
        return holder;
    }

    static GameObject Level(string name)
    {
        LevelInstance level = Add<LevelInstance>(name);
        level.gateAnimator = Add<Animator>("Gate", level.gameObject);
        // The four sounds are named after the level, so any build of the same level shares clips
        // through Sound's cache.
        level.moveSfx = Sound(name + " move");
        level.failSfx = Sound(name + " fail");
        level.hitWallSfx = Sound(name + " wall hit");
        level.music = Sound(name + " music");
        return level.gameObject;
    }

    static CharactersSettings Roster()
    {
        CharactersSettings roster = Add<CharactersSettings>("CharactersSettings");
        // ID and animationID are both index plus one, so index 0 gets 1. Indices 0 to 5 are
        // COMMON, 6 to 9 MEDIUM, and 10 and 11 RARE.
        roster.characters = CharacterNames.Select((name, i) => new CharacterStruct
        {
            ID = i + 1,
            animationID = i + 1,
            characterName = name,
            heroRarity = i < 6 ? HeroRarity.COMMON : i < 10 ? HeroRarity.MEDIUM : HeroRarity.RARE
        }).ToArray();
        return roster;
    }

    static SoundLibrary Sounds()
    {
        SoundLibrary library = Add<SoundLibrary>("SoundLibrary");
        library.gameOver = Sound("game over");
        library.score = Sound("score");
        library.scoreCrowd = Sound("crowd cheer");
        library.booCrowd = Sound("crowd boo");
        library.hitFx = Sound("hit");
        library.mainMenu = Sound("menu music");
        library.toyBox = Sound("toy box music");
        return library;
    }

    static CharacterAppearence Appearance(string name, GameObject parent)
    {
        CharacterAppearence appearance = Add<CharacterAppearence>(name, parent);
        appearance.charAnimator = appearance.gameObject.AddComponent<Animator>();
        // There is one hidden child per roster name, in roster order, so SetupCharacter can switch
        // one on by ID.
        appearance.characterModels = CharacterNames.Select(model => Make(model, appearance.gameObject, false)).ToArray();
        return appearance;
    }

    static LoadingScreen Loading(string name, GameObject canvas, string sceneName, bool active)
    {
        LoadingScreen loading = Add<LoadingScreen>(name, canvas, active);
        loading.sceneName = sceneName;
        Text("LoadingText", loading.gameObject, LocalizationManager.GetTermTranslation(ScriptTerms.loading));
        GameObject bar = new GameObject("ProgressBar");
        loading.progressBar = bar.AddComponent<RectTransform>();
        bar.transform.SetParent(loading.transform, false);
        return loading;
    }

    static GameObject Canvas()
    {
        GameObject canvas = Make("Canvas");
        // Program.Look finds the canvas by this tag.
        canvas.tag = "MainCanvas";
        return canvas;
    }

    static Transform Point(string name, Vector3 position, float yaw = 0)
    {
        // The point has no parent, so its local position and rotation are also its world ones.
        Transform point = Make(name).transform;
        point.localPosition = position;
        point.localRotation = Quaternion.Euler(new Vector3(0, yaw, 0));
        return point;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the child's local position, rotation and scale rather than its
            // world ones.
            go.transform.SetParent(parent.transform, false);
        }
        // Active is set after parenting, and an active child under a hidden parent still stays
        // hidden in the hierarchy.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static Button Button(string name, GameObject parent, Action onClick)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    static Text Text(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Toggle Toggle(string name, GameObject parent, Action<Toggle> onChanged)
    {
        Toggle toggle = Add<Toggle>(name, parent);
        // isOn is set before the listener is added, so building the toggle does not run onChanged.
        toggle.isOn = true;
        toggle.onValueChanged.AddListener(on => onChanged(toggle));
        return toggle;
    }

    /// <summary>Blank clips, one asset per name as in the project, so scenes share them.</summary>
    static SoundEffect Sound(string name)
    {
        AudioClip clip;
        // The static cache outlives each scene build, so rebuilding a scene reuses its clips. Each
        // call still wraps the clip in a new SoundEffect.
        if (!clips.TryGetValue(name, out clip))
        {
            clip = clips[name] = new AudioClip(name);
        }
        return new SoundEffect { clips = new[] { clip } };
    }

    /// <summary>A private [SerializeField], as the Inspector sets it.</summary>
    static void SetField(object target, string field, object value)
    {
        // If GetField does not find the name, it gives null, and SetValue on that throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
