/*
 * Wraps its object forward by twice the BoxCollider2D width once its x reaches -width; with width
 * 20, x -20 becomes 20.
 */
using UnityEngine;

public class City : MonoBehaviour
{
    float width;

    private void Awake()
    {
        width = GetComponent<BoxCollider2D>().size.x;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x <= -width)
        {
            Reposition();
        }
    }

    private void Reposition()
    {
        Vector2 offset = new Vector2(width * 2f, 0);
        transform.position = (Vector2)transform.position + offset;
    }
}
