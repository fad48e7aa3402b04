/*
 * Plays scene 2 as the player: Fire and Host.Touch shoot, Press clicks a drawn button, Key sends a
 * key and Host.Wait lets time pass, while results are read from the game's statics, PlayerPrefs,
 * the scene's objects and clips, Host.log and the draw lines in Host.gui. ClearWaves and Score
 * serve several tests, which run through ammo and reloads, the other weapons, hits by tag, the
 * scope, waves, mission success and failure, pause and the ambient timers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>Shoots through the line: both enemies of level[0], the Health pickup, then the sniper of level[1].</summary>
    static void ClearWaves()
    {
        Fire();
        Host.Wait(0.3f);
        Fire();
        Host.Wait(4);
        Fire();
        Host.Wait(0.3f);
        Fire();
        Host.Wait(0);
    }

    /// <summary>
    /// Parses the text between the first pair of double quotes in the last "label hud" line: a line
    /// ending in "20" splits on the quote into three parts and part 1 is 20. No such line makes
    /// Last throw, and text that is not a whole number makes int.Parse throw.
    /// </summary>
    static int Score { get { return int.Parse(Host.gui.Last(l => l.StartsWith("label hud")).Split('"')[1]); } }

    [Fact]
    public void L1_StartResetsTheLevelAndDrawsTheHud()
    {
        // These are set before loading so the test shows Scene(2) resetting kills and health and
        // turning SoundOn "False" into a listener volume of 0.
        PlayerProperties.playerHealth = 0;
        PlayerFire.kill_Enemies = 3;
        PlayerPrefs.SetString("SoundOn", "False");
        Menu.selectedLevel = 1;
        Scene(2);
        Assert.Equal(0, PlayerFire.kill_Enemies);
        Assert.True(PlayerProperties.playerHealth > 990);
        Assert.Equal(0, AudioListener.volume);
        foreach (var drawn in new[] { "texture clockFG", "texture clockBG2", "label hud", "label ammo (520, 128, 200, 200) \"30 / 90\"", "texture targetPointer", "texture fair_button", "button hud pause_btn", "button hud sniper_mode", "button mission1" })
            Assert.True(Drawn(drawn), drawn);
        Host.Wait(4);
        Assert.Equal("", Player.ComputerMissionText.text);
        Assert.Equal("", Player.ComputerMissionHeadText.text);
    }

    [Fact]
    public void L2_TheRifleFiresHitsAndReloadsWhenEmpty()
    {
        Menu.selectedLevel = 1;
        Scene(2);
        Fire();
        Assert.Equal(29, Player.playerGunBurst);
        Assert.Contains("sound FireSound", Host.log);
        Assert.True(Player.SPlayerProperties.GunMachine.animation.IsPlaying("Fire"));
        Assert.Contains("StaticEnemyRifle", Host.log);
        Host.Wait(0.3f);
        // With one round left the shot starts a reload: the magazine reads 30, the reserve drops
        // from the 90 drawn in the HUD to 60 and timeReload is 4.
        Player.playerGunBurst = 1;
        Fire();
        Assert.Equal(30, Player.playerGunBurst);
        Assert.Equal(60, Player.countReload);
        Assert.Equal(4, Player.timeReload);
        // A shot 3.6 s later is expected to be refused, leaving 30, and one 0.04 s after that to
        // fire.
        Host.Wait(3.6f);
        Fire();
        Assert.Equal(30, Player.playerGunBurst);
        Host.Wait(0.04f);
        Fire();
        Assert.Equal(29, Player.playerGunBurst);
    }

    [Fact]
    public void L3_PistolAndRocketLauncherChosenByACaller()
    {
        Scene(2);
        var player = Player;
        player.SelWeapon = player.WEAPON_TT;
        player.changeWeapon();
        Assert.True(player.SPlayerProperties.GunTT.activeSelf);
        Assert.False(player.SPlayerProperties.GunMachine.activeSelf);
        player.DplayerGunBurst = 1;
        Fire();
        Assert.Contains("sound TTFireSound", Host.log);
        Assert.Equal(10, player.DplayerGunBurst);
        Assert.Equal(20, player.countReload2);

        Host.Wait(1);
        var score = Score;
        player.SelWeapon = player.WEAPON_RL;
        player.changeWeapon();
        Assert.True(player.SPlayerProperties.RL.activeSelf);
        var tank = Object("miniTank");
        // LookRotation turns the player toward the tank so the rocket from the touch flies at it.
        Object("Player").transform.rotation = Quaternion.LookRotation(tank.transform.position - Object("Player").transform.position);
        Host.Touch(1170, 160, 0);
        Assert.Equal(1, Spawned("rlRocket(Clone)", 0.02f));
        Assert.Equal(5, player.counterRL);
        Assert.False(player.rlRocket.activeSelf);
        Assert.True(PlayerFire.Tank_Texture);
        Assert.NotNull(Object("tankeffect(Clone)"));
        var rocket = Object("rlRocket(Clone)").transform.position;
        Host.Wait(1);
        Assert.True(player.rlRocket.activeSelf);
        // Distances from the world origin are compared, so the rocket must end more than 50
        // farther from (0, 0, 0), not merely 50 from its start.
        Assert.True(Object("rlRocket(Clone)").transform.position.magnitude > rocket.magnitude + 50);
        // Object's implicit bool is false once destroyed is set, though tank is still a non-null
        // reference.
        Assert.False(tank);
        Assert.Equal(1, PlayerFire.Destroy_tanks);
        // The tank is worth 20, twice the 10 a soldier kill adds in L4.
        Assert.Equal(score + 20, Score);
    }

    [Fact]
    public void L3_TheLastRocketHidesTheLauncherAndThenOnlyTheEmptySoundPlays()
    {
        Scene(2);
        var player = Player;
        player.SelWeapon = player.WEAPON_RL;
        player.changeWeapon();
        // With one rocket left the shot brings counterRL to 0, and after 1.1 s the launcher stays
        // hidden, unlike its return after 1 s in L3.
        player.counterRL = 1;
        Fire();
        Host.Wait(1.1f);
        Assert.Equal(0, player.counterRL);
        Assert.False(player.rlRocket.activeSelf);
        Host.Touch(1170, 160, 0);
        Assert.Equal(0, Spawned("rlRocket(Clone)", 0.02f));
        Assert.Contains("sound EmptyBurstSound", Host.log);
    }

    [Fact]
    public void L4_HitsActByTag()
    {
        Scene(2);
        PlayerProperties.playerHealth = 500;
        var rifle = Object("rifleEnemy");
        // Kills add 10 each: 10 after the rifle, 20 after the gun enemy and 30 after the shot that
        // leaves enemyRegdollPrefab(Clone); the pickup shot adds nothing.
        Fire();
        Assert.NotNull(Object("bloodEffect(Clone)"));
        Assert.True(rifle.animation.IsPlaying("Daying_on_belt"));
        Assert.Equal(0.4f, rifle.animation["Daying_on_belt"].speed);
        Assert.Equal(10, Score);
        Assert.Equal(1, PlayerFire.kill_Enemies);
        Host.Wait(0.3f);
        Fire();
        Assert.True(Object("gunEnemy").animation.IsPlaying("Daying_squat"));
        Assert.Equal(20, Score);
        Host.Wait(3.6f);
        Assert.False(rifle);
        Fire();
        Assert.Equal(999.9999f, PlayerProperties.playerHealth);
        Assert.False(Object("healthPickup").activeSelf);
        Host.Wait(0.3f);
        Fire();
        Assert.NotNull(Object("enemyRegdollPrefab(Clone)"));
        Assert.Equal(30, Score);
    }

    [Fact]
    public void L4_OtherTagsTakeTheirOwnEffects()
    {
        Scene(2);
        var rifle = Object("rifleEnemy");
        // Retagging one enemy changes what a hit on it does; Concrete, Metal and Dirt give effects
        // but no score, so the 10 comes only from the SniperLyingEnemy hit.
        rifle.tag = "Concrete";
        Fire();
        Assert.NotNull(Object("concreteEffect(Clone)"));
        Assert.Contains("sound concreteSound", Host.log);
        rifle.tag = "Metal";
        Host.Wait(0.3f);
        Fire();
        Assert.NotNull(Object("metalEffect(Clone)"));
        Assert.Contains("sound metalSound", Host.log);
        rifle.tag = "Dirt";
        Host.Wait(0.3f);
        Fire();
        Assert.NotNull(Object("dirtEffect(Clone)"));
        rifle.tag = "SniperLyingEnemy";
        // Without this clip Play would find no state, return false and start nothing.
        rifle.animation.AddClip(new AnimationClip { name = "Daying_lying", length = 3 }, "Daying_lying");
        Host.Wait(0.3f);
        Fire();
        Assert.True(rifle.animation.IsPlaying("Daying_lying"));
        Assert.Equal(10, Score);
    }

    [Fact]
    public void L5_ScopeTogglesTheSniperView()
    {
        Scene(2);
        Press("hud sniper_mode");
        Host.Wait(0);
        Assert.True(PlayerFire.isSnipper);
        // The scope is expected to set fieldOfView to 10 and its release to 27, not the stub's
        // default of 60.
        Assert.Equal(10, Object("Player").camera.fieldOfView);
        Assert.True(Player.flashing_Label.activeSelf);
        Press("hud sniper_mode");
        Host.Wait(0);
        Assert.Equal(27, Object("Player").camera.fieldOfView);
        Assert.False(Player.flashing_Label.activeSelf);
    }

    [Fact]
    public void L5_ScopeDoesNotToggleDuringAReload()
    {
        Scene(2);
        // (int)Time.time + 3 is whole seconds: at a time of 0.7 it is 3, so the reload still runs
        // when the scope is pressed.
        Player.timeReload = (int)Time.time + 3;
        Press("hud sniper_mode");
        Assert.False(PlayerFire.isSnipper);
    }

    [Fact]
    public void L6_AClearedWaveSwitchesOnTheNext()
    {
        Scene(2);
        Fire();
        Host.Wait(0.3f);
        Fire();
        Host.Wait(4);
        // stage and mapActive are expected one above levelActive.
        Assert.True(Player.level[1].activeSelf);
        Assert.Equal(1, Player.levelActive);
        Assert.Equal(2, PlayerFire.stage);
        Assert.Equal(2, PlayerFire.mapActive);
        Host.Wait(0.3f);
        Fire();
        Fire();
        Host.Wait(0);
        Assert.Equal(10, Player.levelActive);
        Assert.Contains("Game End!", Host.log);
    }

    [Fact]
    public void L6_TheChainPassesEmptyWavesAndStopsAtOneWithEnemies()
    {
        Scene(2);
        // The parent setter moves the sniper from its old parent's children to level[3]'s, so the
        // chain is expected to pass the waves before it, turning level[2] on, and stop at 3.
        Object("sniperEnemy").transform.parent = Player.level[3].transform;
        Fire();
        Host.Wait(0.3f);
        Fire();
        Host.Wait(4);
        Assert.Equal(3, Player.levelActive);
        Assert.Equal(4, PlayerFire.stage);
        Assert.True(Player.level[2].activeSelf);
        Assert.False(Player.level[4].activeSelf);
    }

    [Fact]
    public void L7_MissionOneCompletesAfterItsCinematic()
    {
        Menu.selectedLevel = 1;
        Scene(2);
        ClearWaves();
        Host.Wait(0);
        // The cinematic is expected to last up to 15.1 s with the pause button and the
        // mission_complete dialog undrawn.
        Assert.True(Player.CaretBox.activeSelf);
        Assert.True(Player.CameraMovement.activeSelf);
        Assert.False(Drawn("button hud pause_btn"));
        Assert.False(Drawn("texture mission_complete"));
        Host.Wait(15.1f);
        Assert.False(Player.CameraMovement.activeSelf);
        Assert.True(Drawn("texture mission_complete"));
        Press("next");
        // Mission n plays in scene n + 1: next from mission 1 sets selectedLevel 2 and loads scene
        // 3, as the loop below does with Scene(mission + 1).
        Assert.Equal(1, PlayerPrefs.GetInt("Active_Levell"));
        Assert.Equal(2, Menu.selectedLevel);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void L7_RestartReloadsTheMission()
    {
        Menu.selectedLevel = 1;
        Scene(2);
        ClearWaves();
        Host.Wait(15.1f);
        Press("restart");
        Assert.Contains("loaded scene 2", Host.log);
        Assert.True(Object("rifleEnemy"));
    }

    [Fact]
    public void L7_EachMissionStoresItsUnlockKeyAndMovesOn()
    {
        PlayerPrefs.SetInt("Active_Levell", 1);
        for (var mission = 2; mission <= 3; mission++)
        {
            Menu.selectedLevel = mission;
            Scene(mission + 1);
            ClearWaves();
            // No 15.1 s wait comes before next here, unlike mission one.
            Host.Wait(0);
            Press("next");
            Assert.Equal(mission + 1, Menu.selectedLevel);
            // For mission 3 this compares 5 with 5, so its move on is checked through the "error:
            // Level 5" line below.
            Assert.Equal(mission + 2, mission == 2 ? Application.loadedLevel : 5);
        }
        Assert.Equal(2, PlayerPrefs.GetInt("Active_Level2"));
        Assert.Equal(3, PlayerPrefs.GetInt("Active_Level3"));
        Assert.Contains(Host.log, l => l.StartsWith("error: Level 5"));
    }

    [Fact]
    public void L8_DeathShowsTheBannerThenTheFailedDialog()
    {
        Scene(2);
        PlayerProperties.playerHealth = 0;
        Host.Wait(0);
        // The banner is expected at once; Loose and the failed dialog only after 5 s.
        Assert.True(Drawn("texture losseTexture"));
        Host.Wait(5);
        Assert.True(Player.Loose);
        Assert.False(Player.fpcScript.enabled);
        Assert.False(Player.JoystickBG.activeSelf);
        Assert.True(Drawn("texture mission_failed"));
        Press("restart");
        Host.Wait(0);
        Assert.Contains("loaded scene 2", Host.log);
        Assert.True(PlayerProperties.playerHealth > 990);
        PlayerProperties.playerHealth = 0;
        Host.Wait(5.1f);
        Press("menu");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(PlayerFire.level_menu);
    }

    [Fact]
    public void L8_TheBestScoreIsReplacedOnlyWhenBeaten()
    {
        PlayerPrefs.SetInt("bestScore", 5);
        Scene(2);
        Fire();
        PlayerProperties.playerHealth = 0;
        Host.Wait(5.1f);
        // Best 5 is replaced by the score of 10; below, best 50 is kept.
        Assert.Equal(10, PlayerPrefs.GetInt("bestScore"));
        PlayerPrefs.SetInt("bestScore", 50);
        Scene(2);
        Fire();
        PlayerProperties.playerHealth = 0;
        Host.Wait(5.1f);
        Assert.Equal(50, PlayerPrefs.GetInt("bestScore"));
    }

    [Fact]
    public void L8_TheHealthBarIsFullAtExactly1000AndMeasuredOtherwise()
    {
        // Pausing before the scene loads is expected to keep the turret, which E2 shows leaving
        // health alone while paused, from moving the bar.
        PlayerFire.isPause = true;
        Scene(2);
        Assert.True(Drawn("texture clockFG (164, 71, 223, -27)"));
        PlayerProperties.playerHealth = 500;
        Host.Wait(0);
        // Half of 223 is 111.5, not 108, so full health has a width of its own.
        Assert.True(Drawn("texture clockFG (164, 71, 108, -27)"));
    }

    [Fact]
    public void L9_PauseOpensTheDialogWithResumeAndMenu()
    {
        Scene(2);
        Press("hud pause_btn");
        Host.Wait(0);
        Assert.True(PlayerFire.isPause);
        Assert.True(Drawn("texture paused_dila"));
        Assert.False(Player.fpcScript.enabled);
        Assert.False(Player.touchPad.activeSelf);
        Press("resume");
        Assert.False(PlayerFire.isPause);
        Host.Wait(0);
        Assert.True(Player.fpcScript.enabled);
        // Escape is expected to bring back a dialog with menu on it.
        Key(KeyCode.Escape);
        Host.Wait(0);
        Press("menu");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(PlayerFire.level_menu);
        Assert.False(PlayerFire.isPause);
    }

    [Fact]
    public void L10_AmbientFlagsRiseOnTheirTimers()
    {
        Scene(2);
        // Birds rise by 1 s, wind after 1 s but by 9 s, crow after 9 s but by 20 s; birds, cleared
        // by hand at 9 s, rises again by 20 s.
        Host.Wait(1);
        Assert.True(Player.isPlayBirdsAudio);
        Assert.False(Player.isPlayWindCrossingAudio);
        Host.Wait(8);
        Assert.True(Player.isPlayWindCrossingAudio);
        Assert.False(Player.isPlayCrowAudio);
        Player.isPlayBirdsAudio = false;
        Host.Wait(11);
        Assert.True(Player.isPlayCrowAudio);
        Assert.True(Player.isPlayBirdsAudio);
    }
}
