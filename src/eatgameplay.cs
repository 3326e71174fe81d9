/*
 * Drives the character's eating each frame: it looks up the ragdol- and Player-tagged objects,
 * shows the eat and pick buttons by distance, and reacts to static flags set elsewhere. Holding
 * EatButton turns it toward the ragdoll and plays Eating until EatButton sets end, then adds
 * health and destroys the ragdoll after a second. water.drinkWater refills mana, Pick.PickAnimal
 * destroys the ragdoll and sets deadEnemy, and eatenemy shows enemyInClaws[Claws] for three
 * seconds while movement is disabled.
 */
using UnityEngine;
using System.Collections;

public class eatgameplay : MonoBehaviour {
	GameObject ragdol;
	GameObject player;
	public static bool eatenemy;
	public Animation anim;
	float dist;
	public static bool end=false;
	public GameObject eatbtn;
	public GameObject[] enemyInClaws;
	public GameObject pickbtn;
	public static bool deadEnemy;
	public static int Claws;
	public EatButton eatscript;
	public static bool popshow;
	bl_IconItem   item;
	int level;
	int i=0;
	int j=0;
	int k=0;
	void Start () {
		Time.timeScale = 1;
		deadEnemy=false;
		anim = GetComponent<Animation> ();
		eatscript=FindObjectOfType (typeof(EatButton)) as EatButton;
	}
	
	void Update () {
		// These lookups repeat every frame, so a ragdoll spawned or destroyed since the last frame
		// is picked up here.
		level =PlayerPrefs.GetInt("Level");
		ragdol = GameObject.FindGameObjectWithTag ("ragdol");

		player = GameObject.FindGameObjectWithTag ("Player");
		item = FindObjectOfType (typeof(bl_IconItem)) as bl_IconItem;
		if (player != null && ragdol != null) {
			dist = Vector3.Distance (player.transform.position, ragdol.transform.position);

			// Eat and pick buttons appear only within 5 units of the ragdoll.
			if (dist <= 5) {
				eatbtn.SetActive (true);
				pickbtn.SetActive (true);
			} else {
				eatbtn.SetActive(false);
				pickbtn.SetActive(false);
			}
		} else {
			eatbtn.SetActive(false);
			pickbtn.SetActive(false);
		}
		Screen.lockCursor=false;

		if (EatButton.press == true) {
			if( ragdol != null && end==false){
				transform.LookAt(ragdol.transform);
			}
			
				anim.Play ("Eating");

				if(end==true)
				{
				// j makes popshow, the prey's removal and the health gain happen once per meal;
				// ragdolDestroy resets it.
				if(j==0)
				{
					popshow=true;
					j=1;
					StartCoroutine(ragdolDestroy());
					// The check comes before the gain, so health 125 becomes 145; at 130 or more
					// nothing is added.
					if(player.GetComponent<StatusC>().health<130)
					{
						player.GetComponent<StatusC>().health+=20;
					}
				}
				eatscript.ProgressFill.fillAmount=0;
				ragdol.GetComponent<Rigidbody>().useGravity=true;
			}
		} else {
			transform.localRotation=Quaternion.Euler(0f,0f,0f);
		}
		if (water.drinkWater) {
				anim.Play ("Eating");
				// Adds 0.06 per frame while mana is at most 100, so it can end up to 0.06 above
				// 100.
				if(player.GetComponent<StatusC> ().mana <= 100){
					player.GetComponent<StatusC> ().mana += 0.06f;
				}
			}

		if(Pick.PickAnimal&&i == 0)
		{
			anim.Play ("Eating");
			print ("jhfgy");
			
			StartCoroutine(ragdolDestroy1());
			i=1;
		}
	
		if (eatenemy == true) {
			anim.Play ("EatingAfterAttack");
			player.GetComponent<CharacterMotorC>().enabled=false;
			enemyInClaws[Claws].SetActive(true);
			// k starts one enemyfalse per hold; enemyfalse resets it.
			if(k==0)
			{
				k=1;
				StartCoroutine(enemyfalse());
			}
		}

	}
	IEnumerator ragdolDestroy()
	{
		yield return new WaitForSeconds (1);
		Destroy(ragdol);
		end=false;
		EatButton.press=false;
		j=0;
		
	}
	IEnumerator ragdolDestroy1()
	{
		yield return new WaitForSeconds (1);
		Destroy(ragdol);
		deadEnemy = true;
		
	}
	IEnumerator enemyfalse()
	{
		yield return new WaitForSeconds (3);
		player.GetComponent<CharacterMotorC>().enabled=true;
		enemyInClaws[Claws].SetActive(false);
		eatenemy=false;
		k=0;
	}
}
