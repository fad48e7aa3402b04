/*
 * Runs an enemy that turns toward the player, shoots in bursts and plays attack sounds once the
 * player is near. Update freezes the rigidbody and stops animation whenever
 * SniperEnemyAI.enemiesStop or PlayerFire.isPause is set. It idles the enemy when player health is
 * zero or less, and otherwise chooses between attacking and turning by two distances. Attack is
 * called every frame while in range; it relies on BulletFire for shot timing and schedules Spark
 * and ZombieHitPlayer through Invoke. Start must run first, since it finds the player and sets _me
 * and tempspeed.
 */
using System;
using UnityEngine;

[Serializable]
public class newsandbagenemy : MonoBehaviour
{
    /// <summary>
    /// Defaults allow at most one shot per 0.2 s, with walk speed 5, attack range 5 and activation
    /// range 50. Public fields among these can be replaced by values saved on the object.
    /// </summary>
    public newsandbagenemy()
    {
        this.fireRate = 0.2f;
        this.bulletSpeed = 10f;
        this.localSpeed = 5f;
        this.attackDist = 5;
        this.enemyActivationDistance = 50;
    }

    /// <summary>
    /// Start finds the object named "Player" and falls back to this transform for _me. It saves
    /// localSpeed in tempspeed so speed can be restored after attack range sets it to 0.
    /// </summary>
    public virtual void Start()
    {
        this.rigidbody.useGravity = true;
        this.player = GameObject.Find("Player").transform;
        this.tempspeed = this.localSpeed;
        if (!this._me)
        {
            this._me = this.transform;
        }
        // Both clips are looked up in the model's Animation by name, so they must exist on it. The
        // attack clip loops and idle plays once.
        this.model.animation[this.attackAnim.name].wrapMode = WrapMode.Loop;
        this.model.animation[this.idleAnim.name].wrapMode = WrapMode.Once;
        this.bloodTexture = (Texture) Resources.Load("damage", typeof(Texture));
    }

    public virtual void Update()
    {
        // The stop flag and pause take precedence over everything else: position and rotation stay
        // frozen and all clips stopped each frame while either is set.
        if (SniperEnemyAI.enemiesStop)
        {
            this.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
            this.model.animation.Stop();
        }
        else if (PlayerFire.isPause)
        {
            this.model.animation.Stop();
            this.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
        }
        else
        {
            if (this.model.animation.IsPlaying("hit1") || this.model.animation.IsPlaying("fallBack") || this.model.animation.IsPlaying("fallToFace"))
            {
                if (PlayerFire.isPause)
                {
                    this.model.animation.Stop();
                    this.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
                    return;
                }
            }
            if (PlayerProperties.playerHealth <= 0)
            {
                this.model.animation.Stop(this.attackAnim.name);
                this.model.animation.Play(this.idleAnim.name);
            }
            else
            {
                // Activation uses the separate playerForDist and enemyForDist transforms, while
                // attack range below uses _me and player. Outside activation range the enemy stays
                // fully frozen.
                if (Vector3.Distance(this.playerForDist.position, this.enemyForDist.position) <= this.enemyActivationDistance)
                {
                    this.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
                    // This test is true unless all listed clips play at once, so the X and Z
                    // rotation freeze normally replaces the Y-position freeze just set. The check
                    // after it freezes everything while a death clip plays.
                    if (!(this.model.animation.IsPlaying("Daying_on_belt")) || !(this.model.animation.IsPlaying("Daying_on_back")) || !(this.model.animation.IsPlaying("MG_Die_on_back")) || !(this.model.animation.IsPlaying("MG_Die_on_back")))
                    {
                        this.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
                    }
                    if (this.model.animation.IsPlaying("Daying_on_belt") || this.model.animation.IsPlaying("Daying_on_back") || this.model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("MG_Die_on_back"))
                    {
                        this.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
                        this.damageGO.SetActive(false);
                    }
                    // In attack range localSpeed is set to 0 before Attack, so Attack's
                    // MovePosition adds a zero offset. The full freeze after the call holds the
                    // enemy in place.
                    if (Vector3.Distance(this._me.position, this.player.position) <= this.attackDist)
                    {
                        this.localSpeed = 0f;
                        if (this.model.animation.IsPlaying("Daying_on_belt") || this.model.animation.IsPlaying("Daying_on_back") || this.model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("MG_Die_on_back"))
                        {
                            this.model.animation.Stop(this.attackAnim.name);
                        }
                        this.Attack();
                        this.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
                    }
                    else
                    {
                        if (Vector3.Distance(this._me.position, this.player.position) > this.attackDist)
                        {
                            this.rigidbody.useGravity = true;
                            // Outside attack range and not dying, speed is restored from tempspeed
                            // and the model turns toward the player. Slerp by Time.deltaTime × 9
                            // covers about 15% of the remaining angle per frame at 60 fps.
                            if (!(this.model.animation.IsPlaying("Daying_on_belt")) && !(this.model.animation.IsPlaying("Daying_on_back")) && !(this.model.animation.IsPlaying("MG_Die_on_back")) && !(this.model.animation.IsPlaying("MG_Die_on_back")))
                            {
                                this.model.animation.Stop(this.attackAnim.name);
                                this.localSpeed = this.tempspeed;
                                newsandbagenemy.isZombieHitPlayer = false;
                                this.model.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(this.player.position - this.model.position), Time.deltaTime * 9);
                                // Keeping only the Y angle stops the look rotation from tilting
                                // the model when the player is higher or lower.
                                this.model.eulerAngles = new Vector3(0, this.model.eulerAngles.y, 0);
                                // isZombieRun is set here and cleared in Attack, so further frames
                                // out of range do not queue more ZombieRun calls.
                                if (!this.isZombieRun)
                                {
                                    this.isZombieRun = true;
                                    this.Invoke("ZombieRun", 0.5f);
                                }
                            }
                            this.damageGO.SetActive(false);
                        }
                        else
                        {
                            this.damageGO.SetActive(false);
                            this.model.animation[this.attackAnim.name].layer = -1;
                            this.localSpeed = this.tempspeed;
                        }
                    }
                }
                else
                {
                    this.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
                }
            }
        }
    }

    public virtual void Attack()
    {
        // stopFiringUntil holds whole seconds and is set by BulletFire at the end of each
        // burst.
        if (Time.time > this.stopFiringUntil)
        {
            // BulletFire checks its own nextFire time, so although this runs every frame in range,
            // shots are still spaced by fireRate.
            this.Invoke("BulletFire", 0);
        }
        // Animation, turning, movement and the hit sound are skipped while a death clip or hit1
        // plays; the shooting above is not.
        if (!this.model.animation.IsPlaying("Daying_on_belt") && !this.model.animation.IsPlaying("Daying_on_back") && !this.model.animation.IsPlaying("MG_Die_on_back") && !this.model.animation.IsPlaying("hit1"))
        {
            this.model.animation.Play(this.attackAnim.name);
            // Spark schedules itself every 25 s, so it is started only while no call is pending.
            if (!this.IsInvoking("Spark"))
            {
                this.Invoke("Spark", 2);
            }
            this.rigidbody.useGravity = true;
            // Layer 1 puts the attack clip above the run clip started below, so playing the run
            // clip on its own layer does not stop the attack clip.
            this.model.animation[this.attackAnim.name].layer = 1;
            this.model.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(this.player.position - this.model.position), Time.deltaTime * 9);
            this.model.eulerAngles = new Vector3(0, this.model.eulerAngles.y, 0);
            // The step is the model's forward axis scaled by localSpeed, moved by localSpeed ×
            // deltaTime units per frame.
            var direction = this.model.TransformDirection(0, 0, this.localSpeed);
            this.rigidbody.MovePosition(this.rigidbody.position + direction * Time.deltaTime);
            this.model.animation.Play(this.runAnim.name);
            this.isZombieRun = false;
            // isZombieHit allows only one pending ZombieHitPlayer, and that method clears the flag.
            if (!this.isZombieHit)
            {
                this.isZombieHit = true;
                this.Invoke("ZombieHitPlayer", 1.2f);
            }
            this.damageGO.SetActive(true);
        }
    }

    public virtual void ZombieHitPlayer()
    {
        // Integer Random.Range excludes the upper bound, so rnd is 0 or 1 and each attack clip
        // plays about half the time.
        var rnd = UnityEngine.Random.Range(0, 2);
        if (rnd == 0)
        {
            this.audio.PlayOneShot(this.zombieAttack1, 2);
        }
        else
        {
            this.audio.PlayOneShot(this.zombieAttack2, 2);
        }
        this.isZombieHit = false;
    }

    public virtual void ZombieRun()
    {
    }

    public virtual void PlayerHit()
    {
        this.audio.PlayOneShot(this.playerHit1, 2);
    }

    public virtual void ForDrawingBloodTexture()
    {
        this.isDrawBloodTexture = false;
    }

    public virtual void Spark()
    {
        // The flame clone is destroyed after a delay far shorter than one frame, and the next
        // Spark is scheduled 25 seconds later.
        var clone = (GameObject) UnityEngine.Object.Instantiate(this.flame, this.flamePos.transform.position, this.flamePos.transform.rotation);
        UnityEngine.Object.Destroy(clone, 0.00000007f);
        this.Invoke("Spark", 25);
    }

    /// <summary>
    /// Plays the clip on a temporary object at position and also through this enemy's own source at
    /// volume 2. The temporary object is destroyed after the clip's length, so the returned source
    /// is gone once the clip ends.
    /// </summary>
    public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        var go = new GameObject("One shot audio");
        go.transform.position = position;
        var source = (AudioSource) go.AddComponent(typeof(AudioSource));
        source.clip = clip;
        source.volume = volume;
        source.minDistance = 20;
        source.Play();
        this.audio.PlayOneShot(clip, 2);
        UnityEngine.Object.Destroy(go, clip.length);
        return source;
    }

    /// <summary>
    /// Each shot sets nextFire to now plus fireRate and counts toward a burst. On the fifteenth
    /// shot the count resets and stopFiringUntil becomes the whole part of now plus 3. At Time.time
    /// 10.7 that is 13, a 2.3 s pause, so pauses last between 2 and 3 seconds.
    /// </summary>
    public virtual void BulletFire()
    {
        if (Time.time > this.nextFire)
        {
            this.isMachineFire = true;
            var Clone = (Transform) UnityEngine.Object.Instantiate(this.bullet, this.bulletPosition.position, this.bulletPosition.rotation);
            // Velocity is the local vector (-4, 0, bulletSpeed + 100), turned by this object's
            // transform rather than the model's. With the default bulletSpeed that is 110 forward
            // with a sideways drift of 4.
            Clone.rigidbody.velocity = this.transform.TransformDirection(new Vector3(-4, 0, this.bulletSpeed + 100));
            // Ignoring this enemy's own collider keeps the bullet from hitting its shooter; the
            // clone is destroyed after 2.5 s.
            UnityEngine.Physics.IgnoreCollision(Clone.collider, this.collider, true);
            UnityEngine.Object.Destroy(Clone.gameObject, 2.5f);
            this.nextFire = Time.time + this.fireRate;
            this.countBullets++;
            if (this.countBullets > 14)
            {
                this.countBullets = 0;
                this.stopFiringUntil = (int) (3 + Time.time);
                this.isMachineFire = false;
            }
        }
    }

    public AnimationClip walkAnim;
    public AnimationClip runAnim;
    public AnimationClip pointingGunAnim;
    public AnimationClip fireStandingAnim;
    public AnimationClip fireWalkingAnim;
    public AnimationClip fireRunningAnim;
    public AnimationClip fireSittingAnim;
    public AnimationClip fromStandToSquatAnim;
    public AnimationClip fromSquatToStandAnim;
    public AnimationClip dyingonBackAnim;
    public AnimationClip dyingOnBeltAnim;
    public AnimationClip idleAnim;
    public AnimationClip attackAnim;
    public GameObject damageGO;
    public Transform bullet;
    public Transform bulletPosition;
    public AudioClip enemyAudio;
    float nextFire;
    float fireRate;
    float bulletSpeed;
    int stopFiringUntil;
    int countBullets;
    bool isMachineFire;
    public PlayerRotation SPlayerRotation;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public AudioClip playerHit1;
    public AudioClip playerHit2;
    public AudioClip enemyDie1;
    public AudioClip enemyDie2;
    public Transform player;
    public Transform model;
    private Transform _me;
    public Transform enemyForDist;
    public Transform playerForDist;
    public Transform checkHitByEnemy;
    public Transform flamePos;
    float tempspeed;
    public float localSpeed;
    public float attackDist;
    float time;
    float alpha;
    bool isZombieHit;
    bool isZombieRun;
    [NonSerialized]
    public static bool isZombieHitPlayer;
    public bool isDrawBloodTexture;
    public Texture bloodTexture;
    public int enemyActivationDistance;
    public GameObject flame;
    public PlayerProperties PlayerPropertiesVar;
}
