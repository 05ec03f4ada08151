/*
 * Destroys any object tagged Box that enters this object's 2D trigger.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Box"))
        {
            Destroy(other.gameObject);
        }
    }
}
