/*
 * Drives the enemies of scene 2: each test loads it with Scene(2), changes static flags of the
 * game such as PlayerProperties.playerHealth, PlayerFire.isPause or SniperEnemyAI.enemiesStop,
 * lets time pass with Host.Wait or Spawned, and checks clip states, activeSelf, rigidbody
 * constraints, counts of clones carrying the "(Clone)" suffix that Object.Instantiate gives them,
 * and Host.log, where AudioSource writes "sound " and the name of each clip it plays.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    [Fact]
    public void E1_TheSandbagEnemyFiresBurstsInsideItsAttackRange()
    {
        Scene(2);
        var rifle = Object("rifleEnemy");
        // Animation.Play stops the other clips on its layer, so attack and run playing together
        // means they sit on different layers or were started some other way than Play.
        Assert.True(rifle.animation.IsPlaying("attack"));
        Assert.True(rifle.animation.IsPlaying("run"));
        Assert.True(Object("rifleDamage").activeSelf);
        // The Spawned calls are read in turn, so the expected 15, 0 and more than 0 describe a
        // burst in the first 3.5 s, a rest over the next 2 s and a new burst within the 1 s after.
        Assert.Equal(15, Spawned("bullet(Clone)", 3.5f));
        Assert.Contains(Host.log, l => l.StartsWith("sound enemyAttack"));
        Assert.Equal(0, Spawned("bullet(Clone)", 2));
        Assert.True(Spawned("bullet(Clone)", 1) > 0);
        Assert.Equal(1, Spawned("flame(Clone)", 25));
    }

    [Fact]
    public void E1_TheSandbagEnemyWakesAtItsActivationDistanceAndAttacksOnlyInsideItsAttackDistance()
    {
        Scene(2);
        var rifle = Object("rifleEnemy");
        // The rifle is moved, not the player: it is expected to stay asleep at z 60, wake and turn
        // without firing at z 40, and fire at z 20.
        rifle.transform.position = new Vector3(0, 1, 60);
        Assert.Equal(0, Spawned("bullet(Clone)", 0.5f));
        // 14 | 112 = 126 sets every RigidbodyConstraints flag, so Physics.Step zeroes the rifle's
        // whole velocity.
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, rifle.rigidbody.constraints);

        rifle.transform.position = new Vector3(0, 1, 40);
        rifle.transform.eulerAngles = new Vector3(0, 90, 0);
        Assert.Equal(0, Spawned("bullet(Clone)", 1));
        Assert.Equal(180, rifle.transform.eulerAngles.y, 0);
        Assert.False(rifle.animation.IsPlaying("attack"));
        Assert.False(Object("rifleDamage").activeSelf);

        rifle.transform.position = new Vector3(0, 1, 20);
        Assert.True(Spawned("bullet(Clone)", 0.5f) > 0);
        Assert.True(rifle.animation.IsPlaying("attack"));

        // AddClip puts the new state on layer 0 with length 3 and speed 1; after 0.1 s its time is
        // 0.1, under the length, so Step keeps it playing, and Play has stopped the other layer-0
        // clips.
        rifle.animation.AddClip(new AnimationClip { name = "MG_Die_on_back", length = 3 }, "MG_Die_on_back");
        rifle.animation.Play("MG_Die_on_back");
        Host.Wait(0.1f);
        Assert.True(rifle.animation.IsPlaying("MG_Die_on_back"));
        Assert.False(rifle.animation.IsPlaying("attack"));
        Assert.False(Object("rifleDamage").activeSelf);
    }

    [Fact]
    public void E1_TheSandbagEnemyIdlesWhenThePlayerIsDeadAndFreezesWhenStopped()
    {
        Scene(2);
        var rifle = Object("rifleEnemy");
        PlayerProperties.playerHealth = 0;
        Host.Wait(0.1f);
        Assert.True(rifle.animation.IsPlaying("idle"));
        Assert.False(rifle.animation.IsPlaying("attack"));

        PlayerProperties.playerHealth = 1000;
        Host.Wait(0.1f);
        SniperEnemyAI.enemiesStop = true;
        Host.Wait(0);
        // Animation.isPlaying is false only when no state is enabled, so every clip has stopped,
        // not just attack.
        Assert.False(rifle.animation.isPlaying);
        Assert.Equal(0, Spawned("bullet(Clone)", 4));
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, rifle.rigidbody.constraints);

        SniperEnemyAI.enemiesStop = false;
        PlayerFire.isPause = true;
        Host.Wait(0);
        Assert.False(rifle.animation.isPlaying);
        Assert.Equal(0, Spawned("bullet(Clone)", 4));
    }

    [Fact]
    public void E2_TheTurretTurnsToThePlayerAndEachLandedShotCostsTwoHealth()
    {
        Scene(2);
        var shots = Spawned("shell(Clone)", 3);
        // Each shell is expected to land and take 2 health off 1000: 12 shells in 3 s would leave
        // 988.
        Assert.Equal(1000 - 2 * shots, PlayerProperties.playerHealth);
        Assert.True(Object("tankDamage").activeSelf);
        Assert.Contains("sound tankFire", Host.log);
        var turret = Object("miniTank").transform.eulerAngles;
        // xUnit rounds both sides to the given number of decimals, so the yaw passes when it
        // rounds to 288, as 288.4 does at precision 0.
        Assert.Equal(270, turret.x, 1);
        Assert.Equal(0, turret.z, 1);
        Assert.Equal(288.4, turret.y, 0);
    }

    [Fact]
    public void E2_TheTurretFiresBurstsOfFifteenThenRests()
    {
        Scene(2);
        Assert.Equal(15, Spawned("shell(Clone)", 3.5f));
        Assert.Equal(0, Spawned("shell(Clone)", 2));
        Assert.True(Spawned("shell(Clone)", 1) > 0);
    }

    [Fact]
    public void E2_TankTextureSilencesTheTurretUntilItsTimerClearsIt()
    {
        Scene(2);
        Host.Wait(0.5f);
        PlayerFire.Tank_Texture = true;
        Host.Wait(0);
        Assert.False(Object("tankDamage").activeSelf);
        // No shells for 4 s and some in the next 1 s put the end of the flag's timer between 4 and
        // 5 s after it is set.
        Assert.Equal(0, Spawned("shell(Clone)", 4));
        Assert.True(Spawned("shell(Clone)", 1) > 0);
        Assert.False(PlayerFire.Tank_Texture);
    }

    [Fact]
    public void E2_TheTurretStopsWhilePaused()
    {
        Scene(2);
        PlayerFire.isPause = true;
        var health = PlayerProperties.playerHealth;
        Assert.Equal(0, Spawned("shell(Clone)", 1));
        Assert.Equal(health, PlayerProperties.playerHealth);
    }

    [Fact]
    public void E3_FiringWakesTheActivatedEnemyUntilFireClears()
    {
        Scene(2);
        var gun = Object("gunEnemy");
        Fire();
        // PlayerFire.Fire is expected to still hold 1 s after the shot and to be clear by 5.1 s.
        Assert.True(PlayerFire.Fire);
        Host.Wait(1);
        Assert.Equal(180, gun.transform.eulerAngles.y, 0);
        Assert.True(gun.animation.IsPlaying("active"));
        Host.Wait(4.1f);
        Assert.False(PlayerFire.Fire);
        Fire();
        Host.Wait(1);
        Assert.True(PlayerFire.Fire);
    }

    [Fact]
    public void E4_TheHelicoptersTurnAndTheSecondOnesSoundFollowsTheGame()
    {
        Scene(2);
        var heli = Object("heli").transform;
        var rotate = Object("heliRotate");
        var y = heli.eulerAngles.y;
        var start = rotate.transform.position;
        Host.Wait(1);
        // The expected yaw adds 50 * 20 = 1000 degrees, modulo 360: from a yaw of 0 it would read
        // 280.
        Assert.Equal((y + 50 * 20) % 360, heli.eulerAngles.y, 0);
        Assert.Equal(10, Vector3.Distance(rotate.transform.position, new Vector3(-20, 15, 30)), 1);
        // The chord 2 * 10 * sin(12.5°), about 4.33, matches a 25-degree arc on the circle of
        // radius 10 around (-20, 15, 30) covered in the 1 s wait.
        Assert.Equal(2 * 10 * System.Math.Sin(12.5 * System.Math.PI / 180), Vector3.Distance(rotate.transform.position, start), 1);
        Assert.True(rotate.audio.enabled);
        Assert.True(rotate.audio.isPlaying);
        PlayerFire.isPause = true;
        Host.Wait(0);
        Assert.False(rotate.audio.enabled);
        PlayerFire.isPause = false;
        PlayerProperties.playerHealth = 0;
        Host.Wait(0);
        Assert.False(rotate.audio.enabled);
        PlayerPrefs.SetString("SoundOn", "False");
        PlayerProperties.playerHealth = 1000;
        Host.Wait(0);
        Assert.True(rotate.audio.enabled);
        // In the stub isPlaying is cleared only by Stop, by Play while disabled or by a direct
        // write, so with SoundOn "False" one of these must have run.
        Assert.False(rotate.audio.isPlaying);
    }

    [Fact]
    public void E5_MissionDestroyLogsTheTagOfWhatHitsIt()
    {
        Scene(2);
        Host.Wait(0.5f);
        Assert.Contains("ok=EnemyBullet", Host.log);
    }

    [Fact]
    public void E6_TheSandbagOverlayMirrorsBloodTexture1()
    {
        Scene(2);
        Assert.False(Object("sandbagDamage").activeSelf);
        StaticEnemyAI.bloodTexture1 = true;
        Host.Wait(0);
        Assert.True(Object("sandbagDamage").activeSelf);
        Assert.Contains("Blood= True", Host.log);
    }
}
