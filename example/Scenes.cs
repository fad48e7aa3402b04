// The part of the host that Unity's editor and player do: a builder for each scene the scripts
// load, making the objects and the Inspector values the scripts expect. Missing art and sound
// are blank placeholders made here by name.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Host.scenes[0] = Title;
        Host.scenes[1] = MainMenu;
        // Build indices 2, 3 and 4 all get the same mission layout.
        Host.scenes[2] = Host.scenes[3] = Host.scenes[4] = Mission;
    }

    static void Title()
    {
        var title = new GameObject("Title");
        title.AddComponent<AudioSource>();
        var play = title.AddComponent<PlayButton>();
        // Each name becomes the GUIStyle at that position in customStyles, so the argument order
        // sets each index, and "-" entries still take up a slot.
        play.mySkin = Skin("mission", "-", "-", "settings", "-", "dialog", "help");
        // Runs after the explicit assignments, so only the fields still null get placeholders.
        Fill(play);
    }

    static void MainMenu()
    {
        // Built inactive, so its GUIText only counts once something activates it.
        var text1 = Make("text1", Vector3.zero, null, false);
        text1.AddComponent<GUIText>().text = "Mission 1 briefing";
        var go = new GameObject("Menu");
        var music = go.AddComponent<AudioSource>();
        music.clip = new AudioClip { name = "menuMusic" };
        music.Play();
        var menu = go.AddComponent<Menu>();
        menu.Camera1 = Make("Camera1", Vector3.zero);
        menu.Camera2 = Make("Camera2", Vector3.zero);
        menu.Camera1.AddComponent<Camera>();
        menu.Camera2.AddComponent<Camera>();
        menu.text1 = text1;
        // Positional like the title skin: the fifteen names fill customStyles 0 to 14 in this
        // order.
        menu.mySkin = Skin("-", "play", "-", "moreApps", "-", "quit", "cancel", "soundOn", "soundOff", "level1", "locked", "level2", "level3", "start", "close");
        Fill(menu);
    }

    static void Mission()
    {
        var player = Make("Player", new Vector3(0, 1, 0));
        player.tag = "MainCamera";
        var fire = player.AddComponent<PlayerFire>();
        fire.character = player.AddComponent<CharacterController>();
        // MiniTankAI casts its ray from 3 units above the turret, so the player is that tall.
        fire.character.radius = 4;
        player.AddComponent<Camera>();
        player.AddComponent<AudioSource>();
        // The same PlayerProperties instance is both a component of the player and PlayerFire's
        // reference to it.
        var properties = fire.SPlayerProperties = player.AddComponent<PlayerProperties>();
        var rotation = player.AddComponent<PlayerRotation>();
        fire.fpcScript = player.AddComponent<FirstPersonControl>();
        fire.radarScript = player.AddComponent<RadarSystem>();
        properties.GunMachine = Make("GunMachine", new Vector3(0.3f, 0.7f, 0.5f), player);
        Animate(properties.GunMachine, Clip("Fire", 0.2f), Clip("fire1", 1), Clip("Reload", 2), Clip("reload1", 2));
        // GunTT and RL start inactive, and only GunMachine is active. RL's children, such as the
        // rocket, are therefore not active in the hierarchy either.
        properties.GunTT = Make("GunTT", new Vector3(0.3f, 0.7f, 0.5f), player, false);
        Animate(properties.GunTT, Clip("fire1", 1), Clip("reload1", 1));
        properties.RL = Make("RL", new Vector3(0.3f, 0.7f, 0.5f), player, false);
        // rlRocket and rocket are one object, a child of RL with a kinematic Rigidbody.
        fire.rlRocket = fire.rocket = Make("rlRocket", new Vector3(0.3f, 0.8f, 1), properties.RL);
        fire.rlRocket.AddComponent<Rigidbody>().isKinematic = true;
        fire.prefebRLPartical = Make("rlPartical", new Vector3(0.3f, 0.8f, 0.3f), properties.RL, false);
        fire.guiSkin = Skin("resume", "restart", "menu", "next", "ammo", "hud", "mission2", "mission1");
        fire.JoystickBG = Make("JoystickBG", Vector3.zero);
        fire.JoystickGameObj = Make("Joystick", Vector3.zero);
        fire.touchPad = Make("touchPad", Vector3.zero);
        fire.flashing_Label = Make("flashing_Label", Vector3.zero, null, false);
        fire.CameraMovement = Make("CameraMovement", new Vector3(0, 20, -20), null, false);
        fire.CaretBox = Make("CaretBox", new Vector3(3, 0, 8), null, false);
        fire.ComputerMissionText = Make("ComputerMissionText", Vector3.zero).AddComponent<GUIText>();
        fire.ComputerMissionText.text = "Clear the sandbag posts";
        fire.ComputerMissionHeadText = Make("ComputerMissionHeadText", Vector3.zero).AddComponent<GUIText>();
        fire.ComputerMissionHeadText.text = "Mission";
        // Makes eleven objects, level0 to level10, and only level0 is active. Enemies parented
        // under level[1], like the sniper, stay inactive in the hierarchy until it is switched on.
        fire.level = Enumerable.Range(0, 11).Select(i => Make("level" + i, Vector3.zero, null, i == 0)).ToArray();
        Fill(fire);


        // The enemies, a Health pickup and a Metal crate stand in a line straight ahead.
        var rifle = Enemy("rifleEnemy", "StaticEnemyRifle", 15, fire.level[0], 180);
        // The same clip instances go to the Animation and to the AI's fields, so both refer to
        // clips the Animation actually holds.
        AnimationClip idle = Clip("idle", 1), attack = Clip("attack", 1), run = Clip("run", 0.5f);
        Animate(rifle, idle, attack, run, Clip("Daying_on_belt", 3), Clip("Daying_on_back", 3));
        var ai = rifle.AddComponent<newsandbagenemy>();
        ai.idleAnim = idle;
        ai.attackAnim = attack;
        ai.runAnim = run;
        ai.model = ai.enemyForDist = rifle.transform;
        ai.playerForDist = player.transform;
        // The player is at (0, 1, 0) and the rifle at (0, 1, 15), 15 units apart, inside both the
        // 30 attack and the 50 activation distances.
        ai.attackDist = 30;
        ai.enemyActivationDistance = 50;
        ai.damageGO = Make("rifleDamage", Vector3.zero, null, false);
        ai.bullet = Bullet("bullet");
        // At z 12.5 the muzzle lies 2.5 units in front of the rifle, on the line towards the
        // player.
        ai.bulletPosition = ai.flamePos = Make("rifleMuzzle", new Vector3(0, 1, 12.5f), rifle).transform;
        ai.flame = Host.Prefab("flame");
        ai.zombieAttack1 = new AudioClip { name = "enemyAttack1" };
        ai.zombieAttack2 = new AudioClip { name = "enemyAttack2" };

        // Yaw 90 rotates forward (0, 0, 1) to (1, 0, 0), so this enemy faces sideways, not towards
        // the player.
        var gun = Enemy("gunEnemy", "StaticEnemyGun", 25, fire.level[0], 90);
        AnimationClip active = Clip("active", 1), stopActive = Clip("stopActive", 1);
        Animate(gun, active, stopActive, Clip("Daying_squat", 3));
        var activation = gun.AddComponent<EnemyActivation>();
        activation.model = gun.transform;
        activation.ActiveAnimation = active;
        activation.StopActiveAnimation = stopActive;
        gun.AddComponent<sandBagEnemies>().damageGO = Make("sandbagDamage", Vector3.zero, null, false);

        // At z 35, between the gun enemy at 25 and the sniper at 45.
        var health = Make("healthPickup", new Vector3(0, 1, 35));
        health.tag = "Health";
        health.AddComponent<BoxCollider>().radius = 1;
        Enemy("sniperEnemy", "SniperEnemy", 45, fire.level[1], 180);
        var crate = Make("metalCrate", new Vector3(0, 1, 60));
        crate.tag = "Metal";
        crate.AddComponent<BoxCollider>().radius = 2;

        // Off the line: a turret in range, two helicopters, and a target behind the player
        // where the rifle enemy's bullets pass.
        var tank = Make("miniTank", new Vector3(-30, 1, 10));
        tank.tag = "TankBody";
        tank.AddComponent<BoxCollider>().radius = 2;
        tank.AddComponent<AudioSource>().clip = new AudioClip { name = "tankFire" };
        var turret = tank.AddComponent<MiniTankAI>();
        turret.bullet = Bullet("shell");
        // The offset from the tank, (3, 0, -1), is a tenth of the tank-to-player vector (30, 0,
        // -10). The muzzle therefore sits on that line, about 3.2 units out.
        turret.bulletPosition = Make("tankMuzzle", new Vector3(-27, 1, 9), tank).transform;
        turret.playerForDist = player.transform;
        turret.SPlayerRotation = rotation;
        turret.damageGO = Make("tankDamage", Vector3.zero, null, false);
        Make("heli", new Vector3(20, 15, 30)).AddComponent<Heli>();
        var heli = Make("heliRotate", new Vector3(-20, 15, 40));
        heli.AddComponent<AudioSource>().clip = new AudioClip { name = "heliSound" };
        heli.audio.Play();
        // Ten units along -z from where the helicopter starts at (-20, 15, 40).
        heli.AddComponent<HeliRotate>().position = new Vector3(-20, 15, 30);
        var target = Make("missionTarget", new Vector3(0, 1, -15));
        target.AddComponent<BoxCollider>().radius = 3;
        target.AddComponent<MissionDestroy>();
    }

    /// <summary>
    /// Places the enemy at (0, 1, distance) under its wave object, so it is active only while the
    /// wave is. facing is a yaw in degrees.
    /// </summary>
    static GameObject Enemy(string name, string tag, float distance, GameObject wave, float facing)
    {
        var enemy = Make(name, new Vector3(0, 1, distance), wave);
        enemy.tag = tag;
        enemy.transform.eulerAngles = new Vector3(0, facing, 0);
        Body<CapsuleCollider>(enemy, 2);
        enemy.AddComponent<AudioSource>();
        return enemy;
    }

    /// <summary>A bullet template, on Ignore Raycast so that it never stops the player's aim.</summary>
    static Transform Bullet(string name)
    {
        var bullet = Host.Prefab(name);
        bullet.tag = "EnemyBullet";
        bullet.layer = LayerMask.NameToLayer("Ignore Raycast");
        // A small 0.2 box with a Rigidbody, like the enemies' bodies.
        Body<BoxCollider>(bullet, 0.2f);
        return bullet.transform;
    }

    /// <summary>
    /// With a null parent the object stays at the root. Position is set before the parent, and the
    /// active flag is applied last.
    /// </summary>
    static GameObject Make(string name, Vector3 position, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        go.transform.parent = parent?.transform;
        // An inactive object also makes all its children inactive in the hierarchy, whatever their
        // own flags say.
        go.SetActive(active);
        return go;
    }

    static void Body<T>(GameObject go, float radius) where T : Collider
    {
        go.AddComponent<T>().radius = radius;
        go.AddComponent<Rigidbody>();
    }

    static AnimationClip Clip(string name, float length) { return new AnimationClip { name = name, length = length }; }

    /// <summary>
    /// Each clip is added under its own name, so it can be looked up by that name later.
    /// </summary>
    static void Animate(GameObject go, params AnimationClip[] clips)
    {
        var animation = go.AddComponent<Animation>();
        foreach (var clip in clips)
            animation.AddClip(clip, clip.name);
    }

    /// <summary>
    /// A blank 64×64 texture carrying only a name.
    /// </summary>
    static Texture Tex(string name) { return new Texture2D(64, 64) { name = name }; }

    static GUISkin Skin(params string[] styles)
    {
        return new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
    }

    /// <summary>Every sound, texture and GameObject field the builder left empty gets a blank placeholder by its name.</summary>
    static void Fill(MonoBehaviour script)
    {
        // Only public instance fields that read null are taken. Value-type fields box to a
        // non-null value, so they are never touched.
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(script) == null))
        {
            // The type must match exactly: a field declared as Texture2D or Transform is not
            // typeof(Texture) or typeof(GameObject), so it stays null.
            if (f.FieldType == typeof(AudioClip))
                f.SetValue(script, new AudioClip { name = f.Name });
            if (f.FieldType == typeof(Texture))
                f.SetValue(script, Tex(f.Name));
            // A GameObject field gets a template from Host.Prefab named after the field, not an
            // object in the scene.
            if (f.FieldType == typeof(GameObject))
                f.SetValue(script, Host.Prefab(f.Name));
        }
    }
}
