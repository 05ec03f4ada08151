/*
 * Reads input for a runner: Z jumps once until the next collision, releasing Z early cuts the
 * rise, and holding X drives the player down. It replays its AudioSource every musictime seconds,
 * takes a life from Health on each Box hit with a one-second grace period, adds coins to the
 * GameManager score, and at zero health stops and calls GameManager.OnPlayerDead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    bool isDead;
    bool isGrounded;
    bool isSlide;

    public int i;

    Camera shakeCamera;

    public Health heart;

    private float lastTapTime;
    public float gameTime;
    public float jumpForce = 300;
    public float musictime = 189;
    public int jumpCount = 1;

    public GameObject cam;

    Rigidbody2D playerRigidbody;
    Animator animator;
    BoxCollider2D boxCollider;
    AudioSource GameAudio;

    GameManager gm;

    void Start()
    {
        playerRigidbody = GetComponent<Rigidbody2D>();
        GameAudio = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();
        shakeCamera = cam.GetComponent<Camera>();
        boxCollider = GetComponent<BoxCollider2D>();
        gm = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Update()
    {
        // Die sets isDead, so after it this early return stops input, music and further Die calls.
        if (isDead == true)
        {
            return;
        }

        if(Input.GetKeyDown(KeyCode.Z)&&jumpCount==1)
        {
            // Velocity is replaced, so any horizontal speed is dropped.
            playerRigidbody.velocity = new Vector2(0, jumpForce);
            jumpCount = 0;
        }

        else if(Input.GetKeyUp(KeyCode.Z))
        {
            if (playerRigidbody.velocity.y > 0 )
            {
                // Halving both components shortens the jump when Z is released while rising.
                playerRigidbody.velocity = playerRigidbody.velocity * 0.5f;
            }
        }

        // With i at 0 the music starts on the first frame; i then counts plays, so with musictime
        // 189 it restarts at 189 s, 378 s and so on.
        if (Time.time >= i*musictime)
        {
            BackgroundMusic();
            i++;
        }

        if (Input.GetKey(KeyCode.X))
        {
            isSlide = true;
            playerRigidbody.velocity = new Vector2(0, -jumpForce);

        }
        else
        {
            isSlide = false;
        }

        if(heart.health <= 0)
        {
            Die();
        }

        animator.SetBool("Slide", isSlide);
        animator.SetBool("Grounded", isGrounded);
    }

    void BackgroundMusic()
    {
        GameAudio.Play();
    }

    /// <summary>
    /// Any collision, not just the ground, restores the jump.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        jumpCount = 1;
        isGrounded = true;

    }

    void Die()
    {
        animator.SetTrigger("Die");
        GameAudio.Stop();
        playerRigidbody.velocity = Vector2.zero;
        isDead = true;
        GameManager.instance.OnPlayerDead();
    }

    void OnCollisionExit2D(Collision2D other)
    {
        isGrounded = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Box")
        {
            // gameTime holds the last hit time, so a Box touched within a second of the previous
            // hit does no damage.
            if (Time.time > gameTime +1)
            {
                shakeCamera.cameraShake();
                heart.health--;
                animator.SetTrigger("isHit");
                gameTime = Time.time;
            }
        }

        if (other.CompareTag("Coin"))
        {
            if (!GameManager.instance.isGameOver)
            {
                Destroy(other.gameObject);
                gm.score++;
            }
        }
    }
}
