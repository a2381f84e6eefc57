using UnityEngine;
using UnityEngine.AI;

public class AICharacterControl : MonoBehaviour
{
    // Runs to a navmesh point away from where the character stands.
    public void RunOnFire()
    {
        GetComponent<Animator>().SetBool("isRun", true);
        NavMeshHit hit;
        if (NavMesh.SamplePosition(transform.position + Random.insideUnitSphere.normalized * 20f, out hit, 20f, 1))
        {
            GetComponent<NavMeshAgent>().SetDestination(hit.position);
        }
    }
}
