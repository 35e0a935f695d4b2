/*
 * Runs a touch-fired gun with a small magazine. Update spaces shots with a timer, fires a bullet
 * when a new touch lands on the GUIShoot4 texture, and hides one ammo icon per shot. Emptying the
 * magazine starts a reload coroutine, chosen by the reloadbool and bonus flags, which refills to 3
 * or 10 after a delay. The shoot flag gates firing: a reload clears it, and the bullet-count
 * checks in Update set it again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MobileShip4 : MonoBehaviour {


		/// <summary>
		/// Awake hides this text, and it is also hidden at 10 or more bullets. A reload coroutine
		/// shows it until the refill is done.
		/// </summary>
		public  UnityEngine.UI.Text nobullets;
			
		public float shottimer;
		public bool shoot;
		public bool shot;
		public bool bonus;
		public bool reloadbool;
		public bool shootbullet;
		/// <summary>
		/// Distance ahead along transform.forward at which bullets spawn; with the default 1, a
		/// bullet appears one unit in front of the ship.
		/// </summary>
		public float bulletSpawnPosition = 1f;
		public float bulletSpeed = 1000f;
		public float bulletsleft = 3;
		public GameObject reload1;
		public GameObject loadbullet1;
		public GameObject loadbullet2;
		public GameObject loadbullet3;
		public GameObject bullet;
		public GameObject iconp1;
		public GameObject sound4;
		public GUITexture shootplayer4;
		
		void Awake() 
		{
				nobullets.enabled = false;
				
				shootplayer4 = GameObject.Find ("GUIShoot4").GetComponent<GUITexture>();
				
		}
		
		
		
		// Use this for initialization
		void Start () 
		{


		}
		
		/// <summary>
		/// Shows the no-bullets text and waits 3 s, then restores the three ammo icons one second
		/// apart and refills to 3, about 5 s in all.
		/// </summary>
		IEnumerator Load3()
		{
				
				nobullets.enabled = true;
				yield return new WaitForSeconds(3);
				loadbullet1.SetActive (true);
				yield return new WaitForSeconds(1);
				loadbullet2.SetActive  (true);
				yield return new WaitForSeconds(1);
				loadbullet3.SetActive  (true);
				nobullets.enabled = false;
				bulletsleft = 3;
		}

		IEnumerator Load10()
		{
				
				nobullets.enabled = true;
				yield return new WaitForSeconds(3);
				loadbullet1.SetActive (true);
				yield return new WaitForSeconds(1);
				loadbullet2.SetActive  (true);
				yield return new WaitForSeconds(1);
				loadbullet3.SetActive  (true);
				nobullets.enabled = false;
				// Unlike Load3, this also switches sound4 on. It sets reloadbool and clears bonus,
				// so the next empty magazine takes the 3-bullet reload.
				sound4.SetActive(true);		

				bulletsleft = 10;
				reloadbool = true;
				bonus = false;
		}
		
		
		// Touches are read once a frame, so a touch that begins in a frame with no physics
		// step still fires.
		public void Update ()
		{
	
				
				
				
				
				// About 0.15 s of frames pass before shot is true again.
				shottimer = shottimer + Time.deltaTime;
				
				// Between 0.14 and 0.15 s neither branch runs, so shot keeps its last value.
				if (shottimer >= 0.15f)
				{
						shot = true;
				}
				
				if (shottimer <= 0.14f)
				{
						shot = false;
				}
				
				// Only this check and the one at 3 bullets set shoot back to true, so after a
				// reload refills the magazine, firing resumes on the following frame.
				if (bulletsleft >= 10)
				{
						iconp1.SetActive(true);
						loadbullet1.SetActive (true);
						loadbullet1.SetActive (true);
						loadbullet1.SetActive (true);
						nobullets.enabled = false;
						shoot = true;
				}
				
				if (bulletsleft == 3)
				{
					iconp1.SetActive(false);
						shoot = true;
				}
				
				// Ammo icons are hidden starting with the first as the count drops. The third is
				// hidden in the firing code when the count reaches 0.
				if (bulletsleft == 2)
				{
				loadbullet1.SetActive(false);
				}
				
				if (bulletsleft == 1)
				{
				loadbullet2.SetActive(false);
				}
				
				if (shoot){
						foreach (Touch touch in Input.touches) 
						{
								
								if (touch.phase == TouchPhase.Began)
								
								{
										// Only touches in their Began phase are tested, so holding
										// a finger on the button fires once.
										if (shootplayer4.HitTest(touch.position))
										{
												if(shot) {
														if (bulletsleft >= 1) 
														{		
															GameObject shotbullet = Instantiate (bullet, transform.position + (transform.forward * bulletSpawnPosition), Quaternion.identity) as GameObject;
															// The bullet is spawned with identity rotation and
															// pushed along the ship's forward axis by
															// bulletSpeed, 1000 by default.
															shotbullet.GetComponent<Rigidbody>().AddForce(transform.forward * bulletSpeed);
																bulletsleft = bulletsleft - 1;
																shottimer = 0;
																// A reload starts only when the flags differ:
																// reloadbool true with bonus false refills to 3, and
																// reloadbool false with bonus true refills to 10.
																// Otherwise bulletsleft stays at 0 and nothing
																// refills here.
																if(bulletsleft == 0 && reloadbool == true && bonus == false) {
																loadbullet3.SetActive (false);
																shoot = false;
																shootbullet = false;
																StartCoroutine(Load3());
																}
																
																if(bulletsleft == 0 && reloadbool == false && bonus == true) {
																loadbullet3.SetActive (false);
																	
																shoot = false;
																shootbullet = false;
																StartCoroutine(Load10());
																}
																
																
																}
																
														}
												}					
												
												
										}
										
								}
								
						}
						
				}
}
