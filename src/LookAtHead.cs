using UnityEngine;

public class LookAtHead : MonoBehaviour
{
    public Transform target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns every frame so the facing follows a moving target.
        transform.LookAt(target);
    }
}
