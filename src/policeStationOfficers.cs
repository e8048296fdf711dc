/*
 * An officer that, once StartFighting sets it running, turns toward the object tagged Player each
 * frame and drives its NavMeshAgent after it. Within the agent's stopping distance it plays a fire
 * animation and casts a ray from the pistol's first child. A ray hitting the Player, at most once
 * per FireRate seconds, spawns hit particles for three seconds and lowers the shared health bar
 * fill.
 */
using UnityEngine;
using UnityEngine.AI;



public class policeStationOfficers : MonoBehaviour
{
    private bool run;
    private NavMeshAgent agent; private float FireRate = 1f;
    /// <summary>
    /// Earliest Time.time at which the next shot may count; it starts at zero, so the first
    /// in-range hit lands at once.
    /// </summary>
    private float NextFire;
    public GameObject Pistol;
    Transform player;
   
    public GameObject HitParticles;
   void Start()
    {
        agent = GetComponent<NavMeshAgent>();
       
    }

    void Update()
    {
    
       
        float dist = Vector3.Distance(GameObject.FindGameObjectWithTag("Player").transform.position, transform.position);
       
        if(run==true)
        {if(GameObject.FindGameObjectWithTag("Player") !=null)
            {
                transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
                agent.SetDestination(GameObject.FindGameObjectWithTag("Player").transform.position);
            }
            Pistol.transform.GetChild(0).transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
          
           


            // The fire animation restarts every frame in range even when the ray misses or the
            // cooldown is pending; only the damage is rate-limited.
            if (dist <= agent.stoppingDistance)
            { GetComponent<Animator>().Play("Fire");
                RaycastHit hit;
                if (Physics.Raycast(Pistol.transform.GetChild(0).transform.position, Pistol.transform.GetChild(0).transform.forward, out hit,4000))
                {
                   
                    if (Time.time > NextFire)
                    {
                        // With FireRate 1, a shot at Time.time 5.2 blocks further hits until after
                        // 6.2.
                        NextFire = Time.time + FireRate;

                        Debug.DrawRay(Pistol.transform.GetChild(0).transform.position, Pistol.transform.GetChild(0).transform.forward, Color.green, 2000);
                        if (hit.collider.CompareTag("Player"))
                        {

                            // Particles appear one unit above the hit object's origin, not at the
                            // ray's contact point.
                            GameObject hitParticles = Instantiate(HitParticles, new Vector3(hit.transform.position.x, hit.transform.position.y + 1, hit.transform.position.z), Quaternion.identity);
                            Destroy(hitParticles, 3);
                            // A shot drains 0.02 x the frame's time, so at 60 fps about 0.00033 of
                            // the bar.
                            GameObject.FindGameObjectWithTag("HealthHandler").GetComponent<HealthStaminaHandler>().HealthBar.fillAmount -= (0.02f * Time.deltaTime);
                            print("PlayerHitted");

                        }

                    }
                   
                }
            }
        }
        
    }
    /// <summary>
    /// Until this is called, Update only measures the distance and does nothing else.
    /// </summary>
    public void StartFighting()
    {
        GetComponent<Animator>().Play("Run");
        print("RunCalled   ");
        run = true;
    }
    

}
