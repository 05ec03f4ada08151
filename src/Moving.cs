using UnityEngine;

public class Moving : MonoBehaviour
{
    public float speed = 10f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime, so movement halts while timeScale is 0.
        transform.Translate(Vector3.left * speed * Time.deltaTime);
    }
}
