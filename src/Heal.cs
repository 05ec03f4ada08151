using UnityEngine;

public class Heal : MonoBehaviour
{
    public int healPoint;

    /// <summary>
    /// Reacts only to colliders tagged Potion.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Potion"))
        {
            // Health on the same object keeps health at most the hearts.
            GetComponent<Health>().health += healPoint;
        }

    }

}
