using UnityEngine;

public class Scroller : MonoBehaviour
{
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left speed units per second and stops when timeScale is 0.
        transform.Translate(Vector2.left * speed * Time.deltaTime);
    }
}
