using UnityEngine;

public class BGmovement : MonoBehaviour
{
    public float startX;
    public float endX;
    public float speed;
    public Turn turn;
    Vector2 pos;

    // Start is called before the first frame update
    void Start()
    {
        // The reset point keeps the starting y, so wrapping only moves the background along x.
        pos = new Vector2(startX, transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance.isGameOver==false)
        {
            transform.Translate(Vector2.left * speed * Time.deltaTime);
        
            // Once past endX it snaps back to startX. Scrolling freezes on game over.
            if (transform.position.x <= endX)
            {
                transform.position = pos;
            }
        }
  
    }
}
