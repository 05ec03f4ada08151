/*
 * On C, plays the attack animation and damages every enemy collider within attackRange of
 * attackPos, then waits startTimeBtwAttack seconds before another attack.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    private float timeBtwAttack;
    public float startTimeBtwAttack;

    public int damage;
    public Animator playerAnim;
    public Transform attackPos;
    public float attackRange;
    public LayerMask whatIsEnemies;

    // Start is called before the first frame update
    void Start()
    {
        playerAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The timer counts down only while above zero and stays there until the next press; with
        // startTimeBtwAttack 0.5 a second press works about half a second later.
        if(timeBtwAttack <= 0)
        {
            if(Input.GetKeyDown(KeyCode.C))
            {
                playerAnim.SetTrigger("isAttack");
                Collider2D[] enemiesToDamage = Physics2D.OverlapCircleAll(attackPos.position, attackRange, whatIsEnemies);
                for(int i=0;i<enemiesToDamage.Length;i++)
                {
                    // Every collider on the whatIsEnemies layers must carry an Enemy component.
                    enemiesToDamage[i].GetComponent<Enemy>().TakeDamage(damage);
                }    
                timeBtwAttack = startTimeBtwAttack;
            }
        }
        else
        {
            timeBtwAttack -= Time.deltaTime;
        }
        
    }

    /// <summary>
    /// Draws the attack circle in the editor while the object is selected.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(attackPos.position, attackRange);
    }
}
