using UnityEngine;

public class MoveBetweenPoints : MonoBehaviour
{
    Vector2 step = Vector2.right * 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves 0.1 units per frame, so speed depends on frame rate.
        transform.Translate(step);
        if (transform.position.x >= 4f)
        {
            step = -Vector2.right * 0.1f;
        }
        if (transform.position.x <= -4f)
        {
            step = Vector2.right * 0.1f;
        }
    }
}
