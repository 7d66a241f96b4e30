/*
 * Each test calls Host.Start first, which resets the engine, seeds PlayerPrefs from a "key=value"
 * string and opens a scene by index (0 Loading, 1 the menu, 2 Game, as the asserts show). Host.Do
 * then runs typed commands such as "click X" or "wait 2", in order. The asserts read the active
 * scene's name, whether a named object exists, lines counted in the captured console output, and
 * the game's singletons. The settings test carries state into its second Start through a save
 * file; the other tests start from what each Start seeds.
 */
using System.Linq;
using System.Text.RegularExpressions;
using I2.Loc;
using UnityEngine;
using Xunit;
using static Host;

/// <summary>
/// One test a job, through the example's scenes, then the rules the jobs rest on.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Start splits this on spaces and then on '=', so it stores Terms as "1" and TutorialStep as
    /// "4". The pause test starts without TutorialStep and meets the Tutorial1 panel; the tests
    /// using this string do not wait on one.
    /// </summary>
    const string Played = "Terms=1 TutorialStep=4";

    /// <summary>
    /// This is looked up on every use, because Start and "click Restart" build new scenes with a
    /// new hero.
    /// </summary>
    static HeroController Hero
    {
        get { return Find<HeroController>(); }
    }

    /// <summary>The leg and arm IDs of the wall that came through the gate last.</summary>
    static int[] PoseOf(MoveWall wall)
    {
        // For the name "BaseWall wall_leg13_arm1(Clone)", this gives {13, 1}, in the same order as
        // the animator's Legs and Arms values.
        Match pose = Regex.Match(wall.name, @"leg(\d+)_arm(\d+)");
        return new[] { int.Parse(pose.Groups[1].Value), int.Parse(pose.Groups[2].Value) };
    }

    static MoveWall ActiveWall()
    {
        // Picks the MoveWall with the largest z: with walls at z 12 and 25, it returns the one at
        // 25. Last throws if no MoveWall exists.
        return Object.FindObjectsOfType<MoveWall>().OrderBy(w => w.transform.position.z).Last();
    }

    /// <summary>
    /// Without Terms, the loading scene keeps its screen hidden until Accept. Six unlocked
    /// characters reach the five-character achievement but not the ten-character one.
    /// </summary>
    [Fact]
    public void FirstStartWaitsForTheTermsThenSetsUpServicesAndOpensTheMenu()
    {
        Start(0, "UnlockedCharacters=1,2,3,4,5,6");
        Do("wait 3");
        Assert.Equal("Loading", Scene);
        Assert.False(Shown("LoadingScreen"));

        Do("click Accept", "wait 3");

        Assert.Equal("Interfaces", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Terms"));
        Assert.Equal(1, Count("[play games] signed in"));
        Assert.True(AdsManager.Instance.interstitial.IsLoaded());
        Assert.Equal(1, Count("achievement ACHIEVEMENT_ID_5_CHARACTERS"));
        // Count matches any line containing the text, so zero means no output line names this
        // achievement at all.
        Assert.Equal(0, Count("ACHIEVEMENT_ID_10_CHARACTERS"));
    }

    [Fact]
    public void ARunRevivedByAnAdThenLostShowsOneInterstitialInTheMenu()
    {
        Start(0, Played);
        // The 1.3 seconds after Play cover the switch into the Game scene.
        Do("wait 2", "click Play", "wait 1.3");
        Assert.Equal("Game", Scene);

        Do("click Left", "wait 2");
        // A disabled animator is how these tests detect a dead hero.
        Assert.False(Hero.animator.enabled);
        Do("wait 4.1", "click WatchAd");
        Assert.True(Hero.animator.enabled);
        Assert.False(Shown("ReviveScreen"));
        Assert.Equal(2, Count("ON AD LOADED"));

        // Still moving left, or knocked down by the walls: the second death skips the offer.
        Do("wait 13");
        Assert.True(Shown("GameOverScreen"));
        Do("click Menu", "wait 0.1");

        Assert.Equal("Interfaces", Scene);
        // Only the menu shows the interstitial, and showing it clears showAd and loads the next
        // one.
        Assert.Equal(1, Count("[ads] showing INTERSTITIAL_AD_UNIT_ID"));
        Assert.False(GameManager.Instance.showAd);
        Assert.True(AdsManager.Instance.interstitial.IsLoaded());
        Do("click Leaderboards", "click Achievements");
        Assert.Equal(1, Count("[play games] leaderboards screen"));
        Assert.Equal(1, Count("[play games] achievements screen"));
    }

    [Fact]
    public void ReviveScreenCountsDownToGameOverAndSellsARevive()
    {
        Start(2, Played);
        // The revive offer appears between 5.2 and 5.6 seconds after the hero walks off to the
        // left.
        Do("click Left", "wait 5.2");
        Assert.False(Shown("ReviveScreen"));
        Do("wait 0.4");
        Assert.True(Shown("ReviveScreen"));
        // No gold is seeded, so BuyRevive does not revive, and the countdown runs on to the game
        // over screen.
        Do("click BuyRevive", "wait 11");
        Assert.True(Shown("GameOverScreen"));
        Assert.True(GameManager.Instance.showAd);

        // No rewarded video has loaded in a game started without the loading screen, and tapping
        // for one still stops the countdown.
        GameData.PlayerData.AddGold(60);
        Do("click Restart", "wait 0.1", "click Left", "wait 6.1", "click WatchAd", "wait 11");
        Assert.True(Shown("ReviveScreen"));
        Do("click BuyRevive");

        // The gold goes from 60 to 10, so the revive cost 50.
        Assert.Equal(10, GameData.PlayerData.gold);
        Assert.False(Shown("ReviveScreen"));
        Assert.True(Hero.animator.enabled);
        Assert.Equal(3, Hero.currentHP);
        // The hero goes back to the hit point that matches its restored HP of 3.
        Assert.Equal(Find<LevelManager>().playerHitPoints[3].position.z, Hero.transform.position.z);
        Assert.True(Shown("WallSpawner"));
    }

    [Fact]
    public void SettingsMuteChoicesAreKeptAfterARestart()
    {
        // The temporary file carries PlayerPrefs across the two Starts. The second Start seeds
        // nothing, so whatever it reads comes from this file.
        string save = System.IO.Path.GetTempFileName();
        Start(1, "Terms=1", save);
        Do("click Settings", "toggle SFX", "toggle Music");
        Assert.True(AudioManager.IsMuteSFX());
        Assert.True(AudioManager.IsMuteBGS());

        Start(1, "", save);
        Do("click Settings");

        // A toggle that is off means muted, so both mute choices were restored from the file.
        Assert.False(Find<SettingsScreen>().sfxToggle.isOn);
        Assert.False(Find<SettingsScreen>().bgsToggle.isOn);
        Assert.True(AudioManager.IsMuteSFX());
        Do("toggle Music");
        Assert.False(AudioManager.IsMuteBGS());
    }

    [Fact]
    public void ToyMachineSellsALockedCharacterAndWarnsWithoutCoins()
    {
        Start(1, "Terms=1 Gold=150");
        Do("click ToyMachine", "click Buy");

        int[] owned = GameData.PlayerData.unlockedCharacters;
        // One draw costs 100, which leaves 150 − 100 = 50. Hero 1 plus the drawn character makes
        // two.
        Assert.Equal(50, GameData.PlayerData.gold);
        Assert.Equal(2, owned.Length);
        Assert.Equal(string.Join(",", owned), PlayerPrefs.GetString("UnlockedCharacters"));
        Do("wait 7.1");
        // Character IDs start at 1, so ID n is stored at characters[n − 1]. The 7.1-second wait
        // lets the draw finish before its name is read.
        Assert.Equal(Find<CharactersSettings>().characters[owned[1] - 1].characterName, Text("CharacterName"));

        Do("click Close", "click ToyMachine", "click Buy");
        // With 50 gold left, the second Buy takes nothing and shows the noCoins warning.
        Assert.Equal(50, GameData.PlayerData.gold);
        Assert.Equal(LocalizationManager.GetTermTranslation("noCoins"), Text("Body"));
        Do("click OK");
        Assert.False(Shown("WarningPopup(Clone)"));
    }

    [Fact]
    public void ToyMachineDrawsOnlyLockedCharactersOfRaritiesThatHaveSomeLeft()
    {
        // Left: 10 (medium), 11 and 12 (rare); once 10 is drawn, no medium is left.
        Start(1, "Terms=1 Gold=300 UnlockedCharacters=1,2,3,4,5,6,7,8,9");
        for (int i = 0; i < 3; i++)
        {
            // The 300 gold pays for exactly three draws at 100 each.
            Do("click ToyMachine", "click Buy", "wait 7.1", "click Close");
        }

        Assert.Equal(Enumerable.Range(1, 12), GameData.PlayerData.unlockedCharacters.OrderBy(id => id));
        Do("click ToyMachine");
        Assert.True(Shown("EmptyMessage"));
        Assert.False(Shown("Buy"));

        // With every rarity left, a quarter of the draws are medium.
        ToyMachine toy = Find<ToyMachine>();
        int medium = 0;
        for (int i = 0; i < 2000; i++)
        {
            // Each round resets the data to hero 1 and one draw's worth of gold, so every Sort
            // draws from the full pool and appends the new ID at index 1.
            GameData.PlayerData.unlockedCharacters = new[] { 1 };
            GameData.PlayerData.gold = 100;
            toy.Sort();
            CharacterStruct drawn = toy.characterStruct.characters[GameData.PlayerData.unlockedCharacters[1] - 1];
            medium += drawn.heroRarity == HeroRarity.MEDIUM ? 1 : 0;
        }
        // A quarter of 2000 is 500. The standard deviation is √(2000 × 0.25 × 0.75) ≈ 19.4, so the
        // ±100 range sits about five deviations wide on each side.
        Assert.InRange(medium, 400, 600);
    }

    [Fact]
    public void LevelIsPickedFromTheListAndHandsItsGateToTheWalls()
    {
        Start(2, Played);
        LevelManager level = Find<LevelManager>();

        // Instantiate adds "(Clone)" to the name, so it is removed before the name is compared
        // with the list.
        Assert.Contains(level.level.name.Replace("(Clone)", ""), level.levelList);
        Assert.True(level.level == level.dummyLevel || level.dummyLevel == null);
        Assert.Same(level.level.GetComponent<LevelInstance>().gateAnimator, Find<Wall>().gateAnimator);

        // The camera moves with an iTween over time. Lerp clamps its factor at 1, so once the wait
        // has passed, the position equals the target exactly.
        Do("click Camera", "wait 1.1");
        Assert.Equal(level.cameraPositions[1].position, level.mainCamera.transform.position);
        Do("click Camera", "wait 1.1", "click Camera", "wait 1.1");
        // Three clicks in all bring the camera back to its first position.
        Assert.Equal(level.cameraPositions[0].position, level.mainCamera.transform.position);
    }

    [Fact]
    public void ScoreEffectsComeFromThePoolAtEachScorePosition()
    {
        Start(2, Played);
        LevelManager level = Find<LevelManager>();
        GameManager.Instance.AddScore();
        GameObject[] effects = Object.FindObjectsOfType<PoolDespawner>().Select(fx => fx.gameObject).ToArray();
        // The effects must appear in the same order as scorePosition.
        Assert.Equal(level.scorePosition.Select(p => p.position), effects.Select(fx => fx.transform.position));

        Do("wait 1.1");
        Assert.Empty(Object.FindObjectsOfType<PoolDespawner>());
        GameManager.Instance.AddScore();
        // After a despawn, the next score reuses the same GameObjects from the pool instead of
        // creating new ones.
        Assert.Equal(effects, Object.FindObjectsOfType<PoolDespawner>().Select(fx => fx.gameObject));
    }

    [Fact]
    public void HeroStepsThroughFourPosesBothWaysAndMoves()
    {
        Start(2, Played);
        // From pose 1, Next steps 13, 14, 15 and wraps back to 1. Prev walks the same cycle
        // backwards.
        foreach (int arms in new[] { 13, 14, 15, 1 })
        {
            Do("click ArmsNext");
            Assert.Equal(arms, Hero.animator.GetInteger("Arms"));
        }
        Do("click ArmsPrev");
        Assert.Equal(15, Hero.animator.GetInteger("Arms"));
        foreach (int legs in new[] { 15, 14, 13, 1, 15 })
        {
            Do("click LegsPrev");
            Assert.Equal(legs, Hero.animator.GetInteger("Legs"));
        }
        Do("click LegsNext");
        Assert.Equal(1, Hero.animator.GetInteger("Legs"));

        Do("click Right", "wait 0.5", "click Stop");
        float x = Hero.transform.position.x;
        // Half a second of walking right puts the hero at about x = 1.6, so the speed is roughly
        // 3.2 units a second.
        Assert.InRange(x, 1.5f, 1.7f);
        Do("wait 0.5");
        // After Stop, x must stay exactly the same, with no drift.
        Assert.Equal(x, Hero.transform.position.x);
    }

    [Fact]
    public void SpawnerBuildsTheHerosSixteenWallsAndSpeedsThemUp()
    {
        Start(2, Played);
        Engine.physics = null;
        Wall spawner = Find<Wall>();
        // With every count set to 1, each wall raises the speed until the caps stop it.
        spawner.countToIncreaseSpeed = 1;
        spawner.maxWallSpeed = 1.2f;
        spawner.countToIncreaseSpawn = 1;
        spawner.maxSpawnSpeedIncrease = 0.75f;
        Do("wait 0.2");

        string[] poses = { "1", "13", "14", "15" };
        // Four leg poses times four arm poses gives the sixteen wall names. They are sorted so
        // that spawn order does not matter.
        Assert.Equal(poses.SelectMany(legs => poses.Select(arms => "BaseWall wall_leg" + legs + "_arm" + arms + "(Clone)")).OrderBy(n => n), spawner.walls.Select(w => w.name).OrderBy(n => n));
        Assert.Equal("Open", spawner.gateAnimator.state);
        MoveWall wall = Assert.Single(Object.FindObjectsOfType<MoveWall>());
        Assert.Equal(3, spawner.gateAnimator.speed);
        Assert.True(wall.transform.position.z < 30);

        // Each wall takes 0.1 off the pace, 1 to 0.9, 0.8 and 0.7, and there it stops.
        Do("wait 7");
        // The third argument is xUnit's precision, so both values are compared after rounding to 3
        // decimals.
        Assert.Equal(1.2f, GameManager.Instance.wallSpeed, 3);
        Assert.Equal(1.5f * 1.7f, spawner.gateAnimator.speed, 3);
        // Moving the wall far behind makes it leave play. One frame later it is inactive and reset
        // to a local position of zero.
        wall.transform.localPosition = new Vector3(0, 0, -60);
        Do("wait 0.02");
        Assert.False(wall.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, wall.transform.localPosition);
    }

    [Fact]
    public void FittingWallScoresAndAWrongPoseCostsOnePoint()
    {
        Start(2, Played);
        Do("wait 0.2");
        int[] pose = PoseOf(ActiveWall());
        // These loops end because Next cycles through all four poses.
        while (Hero.animator.GetInteger("Legs") != pose[0])
        {
            Do("click LegsNext");
        }
        while (Hero.animator.GetInteger("Arms") != pose[1])
        {
            Do("click ArmsNext");
        }
        Do("wait 2.5");
        Assert.Equal(1, GameManager.Instance.totalScore);
        Assert.Equal(3, Hero.currentHP);

        // The arms only need to differ from the next wall's pose for the hero to fail it.
        if (PoseOf(ActiveWall())[1] == Hero.animator.GetInteger("Arms"))
        {
            Do("click ArmsNext");
        }
        Do("wait 2.5");
        Assert.Equal(1, GameManager.Instance.totalScore);
        Assert.Equal(2, Hero.currentHP);
        // After the hit, the hero stands at the hit point indexed by its remaining HP, here 2.
        Assert.Equal(Find<LevelManager>().playerHitPoints[2].position, Hero.transform.position);
    }

    [Fact]
    public void BrokenStreakOfThreeIsBooedOnceAndTheLastPointKills()
    {
        Start(2, Played);
        for (int i = 0; i < 3; i++)
        {
            GameManager.Instance.AddScore();
        }
        Hero.HitWall();
        Hero.HitWall();
        // Two hits after a streak of three produce only one boo.
        Assert.Equal(1, Count("crowd boo"));
        GameManager.Instance.AddScore();
        // A point scored after the broken streak starts the combo again at 1.
        Assert.Equal(1, GameManager.Instance.combo);

        Hero.HitWall();
        Assert.True(Hero.animator.enabled);
        Hero.HitWall();
        Assert.False(Hero.animator.enabled);
        Assert.Equal(RigidbodyConstraints.None, Hero.chestRigidbody.constraints);
    }

    [Fact]
    public void PauseStopsTimeAndATutorialPanelWaitsForContinue()
    {
        // This start gives no TutorialStep, so the tutorial panel appears later in the test.
        Start(2, "Terms=1");
        Do("wait 0.2", "click Pause", "click Right", "wait 1");
        Assert.Equal(0, Time.timeScale);
        // With timeScale at 0, the Right click moves nothing.
        Assert.Equal(0, Hero.transform.position.x);
        Do("click Resume", "click Stop");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PausePanel"));

        Do("wait 5");
        Assert.True(Shown("Tutorial1"));
        // The tutorial panel also stops time until Continue is clicked.
        Assert.Equal(0, Time.timeScale);
        Do("click Continue", "wait 3.1");
        Assert.False(Shown("Tutorial1"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialStep"));

        Do("click Pause", "click Menu");
        Assert.Equal("Interfaces", Scene);
        // Leaving through the pause menu sets timeScale back to 1. Otherwise the frozen time would
        // carry over into the menu scene.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PopupsShowTheirTextsAndRunTheirCallbacks()
    {
        Start(1, "Terms=1");
        // Each callback appends to this string, so the final value checks both which callbacks ran
        // and their order.
        string done = "";
        Modals.ShowWarningPopup("Careful", () => done += "ok ");
        Assert.Equal("Careful", Text("Body"));
        Do("click OK");
        Assert.False(Shown("WarningPopup(Clone)"));

        Modals.ShowQuestionPopup("Leave?", "Yes", "No", () => done += "yes ", () => done += "no ");
        Assert.Equal(new[] { "Leave?", "Yes", "No" }, new[] { Text("Body"), Text("ConfirmText"), Text("DeclineText") });
        Do("click Confirm");
        Modals.ShowQuestionPopup("Leave?", "Yes", "No", () => done += "yes ", () => done += "no ");
        // "back" runs the decline callback, in the same way as No.
        Do("back");

        Assert.Equal("ok yes no ", done);
    }

    [Fact]
    public void EveryScriptTermHasItsTableText()
    {
        Assert.Equal("You don't have enough coins.", ScriptLocalization.noCoins);
        foreach (System.Reflection.FieldInfo term in typeof(ScriptTerms).GetFields())
        {
            // GetValue(null) reads each static field's term key, and every key must have a
            // translation.
            Assert.NotNull(LocalizationManager.GetTermTranslation((string)term.GetValue(null)));
        }
    }

    [Fact]
    public void PlayerDataStartsWithHeroOneAndSurvivesAReload()
    {
        Start(0);
        PlayerData player = GameData.PlayerData;
        // With nothing seeded, the data starts at 0 gold with hero 1 chosen.
        Assert.Equal(new[] { 0, 1 }, new[] { player.gold, player.chosenHero });
        Assert.Equal(new[] { 1 }, player.unlockedCharacters);

        player.AddGold(30);
        player.UnlockCharacter(7);
        // Unlocking the same ID twice stores it once.
        player.UnlockCharacter(7);
        GameData.Save();
        // Clearing DataLoaded makes the next read of PlayerData load the saved values again.
        GameData.DataLoaded = false;

        Assert.Equal(30, GameData.PlayerData.gold);
        Assert.Equal(new[] { 1, 7 }, GameData.PlayerData.unlockedCharacters);
    }
}
