using UnityEngine;

public class MoveBetweenPoints : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves 0.1 units per frame, so speed depends on frame rate.
        transform.Translate(Vector2.right * 0.1f);
        if (transform.position.x <= 4f)
        {
            transform.Translate(-Vector2.right * 0.1f);
        }
        // Exact float comparison only holds when x lands exactly on -4.
        if (transform.position.x == -4f)
        {
            transform.Translate(Vector2.right * 0.1f);
        }
    }
}
