/*
 * Drives an enemy turret that turns toward the player and fires while the game is unpaused, the
 * player is alive and within attackDist. Update calls BulletFire every frame, and BulletFire
 * limits shots with fireRate. Each shot raycasts toward the player to take 2 health and show
 * damageGO on a hit, then spawns a bullet. After 15 shots, firing pauses for about 3 seconds. A
 * call repeating every 5 seconds clears PlayerFire.Tank_Texture, which otherwise holds the attack
 * off.
 */
using System;
using UnityEngine;

[Serializable]
public class MiniTankAI : MonoBehaviour
{
	public	Transform bullet;
	public	Transform bulletPosition;
	public	AudioClip enemyAudio;
	private	float     nextFire;
	private float     fireRate        = 0.2f;
	private	float     bulletSpeed     = 70.0f;
	public	float     attackDist      = 75.0f;
	public	Transform playerForDist;
	private	int       stopMiniTankFireing;
	private	int       countBullets;
	private	bool      isMachineFire;

	public	Transform     player;
	public  PlayerRotation SPlayerRotation;
	public GameObject damageGO;
	public virtual void Start () {
		player = GameObject.Find("Player").transform;
		// Clearing the static flag here lets a suspended attack resume within at most 5 seconds.
		InvokeRepeating("TextutreFalse",0,5);   //立即开始，每5秒执行一次TextutreFalse
	}
	public	virtual void TextutreFalse ()
	{
		if(PlayerFire.Tank_Texture)
		PlayerFire.Tank_Texture = false;
	}
	
	// Update is called once per frame
	public	virtual void Update () {
		if(!SPlayerRotation.isPause && Vector3.Distance(playerForDist.position,transform.position) < attackDist
		&& PlayerProperties.playerHealth>0&& !(PlayerFire.Tank_Texture)){
		var pos      = GameObject.Find("Player").transform.position;
		var rot      = Quaternion.LookRotation(transform.position - pos); 
		var tempRot  = Quaternion.Slerp(transform.rotation,rot,2*Time.deltaTime).eulerAngles;
		// Only the yaw follows the eased rotation; pitch is pinned at 270 and roll at 0.
		tempRot.x    = 270;
		tempRot.z    = 0;
		transform.rotation = Quaternion.Euler(tempRot);
		if(Time.time > stopMiniTankFireing )
		Invoke("BulletFire",0);
		} else
		damageGO.SetActive(false);

	}
	public	virtual void BulletFire () {
		if (Time.time > nextFire && !PlayerFire.isPause ) {
		var fwd      = player.position - transform.position; //碰撞检测
		RaycastHit hit;
		if(Physics.Raycast (transform.position + new Vector3(0,3,0), fwd, out hit)){
			var reflectDir = hit.point - transform.position;
			var reflectRay = Vector3.Reflect(reflectDir, hit.normal);
			Debug.DrawLine( transform.position,hit.point,Color.red);
			Debug.DrawRay(hit.point, reflectRay,Color.green);
			if(hit.collider.tag=="Player" ||hit.collider.tag =="MainCamera"){  //检测所碰撞的物体的tag
			if(PlayerPrefs.GetString("SoundOn")	== "True")
			audio.Play();
			PlayerProperties.playerHealth -= 2;				//在相机视景里出现爆炸效果
			damageGO.SetActive(true);
			} else
			damageGO.SetActive(false);
		}	
				
		Transform ins = Instantiate(bullet,bulletPosition.position,bulletPosition.rotation) as Transform;
		// The bullet flies along the tank's local Y axis at bulletSpeed+100, which is 170 units
		// per second.
		ins.rigidbody.velocity       = transform.TransformDirection(new Vector3(0,bulletSpeed+100,0));		//修改调整小型坦克的发射子弹速度
		Destroy(ins.gameObject,2.5f);
		
		nextFire     = Time.time + fireRate;
		countBullets ++;
		if(countBullets > 14){
		countBullets = 0;
		// The int cast truncates: at Time.time 10.7 the pause ends at 13, so it lasts 2.3 seconds.
		stopMiniTankFireing  = (int)(3 + Time.time);     //调整多管机枪开火后的暂停时间
		isMachineFire        = false;
		}
		}
		}
}
