using UnityEngine;

public class Drill : MonoBehaviour
{
    AudioSource drillClip;
    public GameObject target;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        drillClip = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // In range within twice its x scale of the target; the clip plays through.
        if(transform.position.x - target.transform.position.x <= transform.localScale.x * 2)
        {
            if (!drillClip.isPlaying)
            {
                drillClip.Play();
            }

            if (transform.position.y < -0.60f)
            {
                // There is no deltaTime, so it rises speed units per frame until y reaches -0.60.
                transform.Translate(Vector2.up * speed);
            }
        }
    }
}
