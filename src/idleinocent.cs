/*
 * Toggles an enemy between idle and active from its distance to the object tagged Player, checked
 * every frame. Beyond 20 units it plays Idle, disables whichever of four AI components the enemy
 * carries, and clears this object's audio. Otherwise it enables those components, plays Run once
 * and, under 18 units, starts the attack sound once. The fields i, j and k act as one-shot latches
 * that are reset only when the player is back beyond 20 units.
 */
using UnityEngine;


public class idleinocent : MonoBehaviour
{


    public Animation anim;
    GameObject player;
    public GameObject enemy;
    public GameObject[] enemies;
    float dist;
    float dist1;

    public AudioClip attackSound;
    public static bool sound = false;
    public static  bool soundstop;

    void Start()
    {
        anim = GetComponent<Animation>();

    }
    int i=0;
    int j=0;
    int k=0;
    void Update()
    {
        // Both tags are searched every frame; when no Player object exists, nothing changes.
        player = GameObject.FindGameObjectWithTag("Player");
        enemies = GameObject.FindGameObjectsWithTag("attack");
        if (player != null)
        {

            dist = Vector3.Distance(this.transform.position, player.transform.position);

            // Distances from 18 up to 20 enable the AI but do not start the attack sound.
            if (dist > 20)
            {
                anim.Play("Idle");

                if (enemy.GetComponent<ownAI>())
                {
                    enemy.GetComponent<ownAI>().enabled = false;
                }

                if (enemy.GetComponent<ownPatrollingAi>())
                {
                    enemy.GetComponent<ownPatrollingAi>().enabled = false;
                }

                if (enemy.GetComponent<AIsetC>())
                {

                    enemy.GetComponent<AIsetC>().enabled = false;
                }

                if (enemy.GetComponent<PatrollingAiC>())
                {
                    enemy.GetComponent<PatrollingAiC>().enabled = false;
                }
                // The clip is cleared, not just stopped, because the check below treats an
                // attack-tagged source with a null clip as silent.
                GetComponent<AudioSource>().clip = null;
                GetComponent<AudioSource>().Stop();
                 i=0;
                 j=0;
                 k=0;
            }

            else
            {
                if(dist<18)
                {
                     // The loop counter hides the field j, so the latch is written as this.j. When
                     // there are no attack-tagged objects, or none with a null clip, nothing
                     // plays.
                     for (int j = 0; j < enemies.Length ; j++)
                     {
                        if(enemies[j].GetComponent<AudioSource>().clip == null && this.j == 0)
                        {
                            GetComponent<AudioSource>().clip = attackSound;
                            GetComponent<AudioSource>().Play();
                            this.j=1;

                        }
                         
                     }
                }
                if (enemy.GetComponent<ownAI>())
                {
                    
                    enemy.GetComponent<ownAI>().enabled = true;
                    
                    // i limits Play("Run") to the first near frame after each reset.
                    if(i==0)
                    {
                    anim.Play("Run");
                     i=1;
                    }

                }

                if (enemy.GetComponent<ownPatrollingAi>())
                {
                    enemy.GetComponent<ownPatrollingAi>().enabled = true;
                }

                if (enemy.GetComponent<AIsetC>())
                {

                    if(k==0)
                    {
                        k=1;
                    }
                    enemy.GetComponent<AIsetC>().enabled = true;
                }

                if (enemy.GetComponent<PatrollingAiC>())
                {
                   
                    enemy.GetComponent<PatrollingAiC>().enabled = true;
                }
            }

        }
    }

  

}
