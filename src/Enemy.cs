/*
 * Tracks an enemy's health, lowered by PlayerAttack through TakeDamage, and drives its Animator
 * with a death flag at zero health and an attack flag near the target.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float health;
    Animator anim;
    BoxCollider2D boxCollider;
    public GameObject target;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        boxCollider = gameObject.GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
            anim.SetBool("isDead", true);
            // A disabled collider keeps the dead enemy out of later overlap checks such as
            // PlayerAttack's.
            boxCollider.enabled = false;
        }

        // The difference is signed, so an enemy at or left of the target also attacks; scale 1.5
        // at x 3 with the target at 2 gives 1, an attack.
        if(transform.position.x - target.transform.position.x <= transform.localScale.x)
        {
            anim.SetBool("isAttack", true);
        }
        else
        {
            anim.SetBool("isAttack", false);
        }
    }

    public void TakeDamage(int damage)
    {
        health -= damage;
    }

}
