using UnityEngine;

[System.Serializable]
public class EnemyActivation : MonoBehaviour {
	public Transform Player;
	public Transform model;
	public AnimationClip ActiveAnimation;
	public AnimationClip StopActiveAnimation;
	public void Start() => Player = GameObject.Find("Player").transform;
	public void Update() {
		if (PlayerFire.Fire) {
			model.rotation = Quaternion.Slerp(model.rotation,Quaternion.LookRotation(Player.position - model.position),Time.deltaTime*9);
			// Zero pitch and roll so the enemy only turns about the vertical axis.
			model.eulerAngles = new Vector3(0,model.eulerAngles.y,0);
			model.animation.Play(ActiveAnimation.name);
			model.animation.Stop(StopActiveAnimation.name);
			// Scheduled once while none is pending, so the call clears Fire five seconds after
			// firing began.
			if (!IsInvoking("EnemyDeactivate"))
				Invoke("EnemyDeactivate",5);
		}
	}
	public void EnemyDeactivate() => PlayerFire.Fire = false;
}
