using UnityEngine;

public class MainMenuCamera : MonoBehaviour
{
    public Transform target;
    Quaternion targetlook;
    public float distance = 0;
    Vector3 destination;
    Vector3 projection;
    public float speed = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Lerp by deltaTime times speed closes a fixed fraction of the gap each frame, so the
        // camera slows as it nears the target.
        transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * speed);
        transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, Time.deltaTime * speed);
    }
}
