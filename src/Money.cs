/*
 * Coin that falls, bounces sideways off walls with a coin sound, and is destroyed after 12.4
 * seconds unless collected first. Collecting it through getMoney spawns a particle effect,
 * enlarges the coin icon, plays sounds, adds money through PPMng and destroys the coin at once.
 * GameMng and PPMng are both read from the object tagged Manager, so that object must exist before
 * Awake runs.
 */
using UnityEngine;

public class Money : MonoBehaviour {
	#region 変数宣言
	GameObject goManager;
	GameMng gcGame;
	PPMng gcPP;
	Vector3 dir;
	#endregion Variable definitions 
	#region Method group
	// Use this for initialization
	void Awake () {
		goManager = GameObject.FindGameObjectWithTag("Manager");
		gcGame = goManager.GetComponent<GameMng>();
		gcPP = goManager.GetComponent<PPMng>();
		gameObject.GetComponent<AudioSource>().clip = Resources.Load("Sounds/coin_fall") as AudioClip;
	}
	
	// Use this for initialization
	void Start () {
		Destroy(gameObject, 12.4f);
		Resources.UnloadUnusedAssets();
	}
	
	void OnCollisionEnter(Collision collision) {
		// 壁接触時の処理
		if (collision.gameObject.tag == "Wall") {
			gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip);
			// Integer Random.Range excludes its maximum, so it returns 1 or 2: a 2 pushes the coin
			// right and a 1 pushes it left.
			if (Random.Range(1, 3) % 2 == 0) {
				dir = Vector3.right;
			} else {
				dir = Vector3.left;
			}
			// 力を加える (方向 * 力)
			gameObject.GetComponent<Rigidbody>().AddForce(dir.normalized * Random.Range(0.3f, 0.5f), ForceMode.Impulse);	
		}
	}
	
	// Called from BtnMng
	public void getMoney () {
		generateParticle();
		gcGame.changeIconScale("Coin");
		gameObject.GetComponent<AudioSource>().clip = Resources.Load("Sounds/coin") as AudioClip;
		gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip);
		// Turning off the collider keeps the coin from being hit again for the rest of this frame,
		// because Destroy only removes it at the end of the frame.
		GetComponent<BoxCollider>().enabled = false;
		gcPP.setPPAddMoney();
		gcGame.getCoinSound();
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
	
	void generateParticle () {
		GameObject goEffect = (GameObject)Instantiate(gcGame.goCoinParticle);
		MyLibrary.MyMethod.setParrent(ref goEffect, ref gcGame.goPanel2, Vector3.one, gameObject.transform.localPosition, "Under");
		goEffect.SetActive(true);
		ParticleSystem ps = goEffect.GetComponent<ParticleSystem>();
		if (ps != null && ps.loop) {
			ps.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
			ps.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		}
	}
	#endregion Method group
}
