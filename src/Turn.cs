/*
 * Flips isRight each time an object tagged Player enters this trigger.
 */
using UnityEngine;

public class Turn : MonoBehaviour
{
    public bool isRight;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            TurnRight();
        }
    }

    void TurnRight()
    {
        isRight = !isRight;
    }
}
