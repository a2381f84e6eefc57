/*
 * Makes a NavMesh agent wander to random nearby points until a fighting organ touches it during an
 * attack. It then sends the agent to the player and switches its animation to attacking. Start and
 * Update pick wander targets with RandomNavmeshLocation, and once isAttack is set, wandering
 * stops.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavmeshController : MonoBehaviour
{
    NavMeshAgent agent;
    Animator animator;
    private Transform player;
    bool isAttack;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.FindWithTag("Player").transform;
        if (agent.desiredVelocity.magnitude < 0.1f)
        {
            agent.SetDestination(RandomNavmeshLocation(10.0f));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (agent.enabled == true)
        {
            // A new random target is set whenever no path is being computed, which can happen
            // every frame, and no code shown here resets isAttack.
            if (!agent.pathPending && !isAttack)
            {
                agent.SetDestination(RandomNavmeshLocation(20f));
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "fightingOrgan" && GlobalConstant.isAttack == true)
        {
            print("KickHit");
            agent.SetDestination(player.transform.position);
            isAttack = true;

            AttackAnimControl(isAttack);
        }
    }
    void AttackAnimControl(bool attack)
    {
        animator.SetBool("isAttack", attack);
        animator.SetBool("isRun", !attack);
    }
    public Vector3 RandomNavmeshLocation(float radius)
    {
        Vector3 randomDirection = Random.insideUnitSphere * radius;
        randomDirection += transform.position;
        NavMeshHit hit;
        Vector3 finalPosition = Vector3.zero;
        // If no NavMesh point lies within radius of the random point, the world origin is returned
        // and becomes the destination.
        if (NavMesh.SamplePosition(randomDirection, out hit, radius, 1))
        {
            finalPosition = hit.position;
        }
        return finalPosition;
    }
}
