using UnityEngine;

public class Generator : MonoBehaviour
{
    public GameObject[] obstacles;
    private float timeBtwSpawn;
    public float startTimeBtwSpawn;
    private int i;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Integer Random.Range excludes the maximum, so i is 0 to 4, and obstacles needs at least
        // five entries.
        i = Random.Range(0, 5);
        // The timer starts at 0, so the first obstacle spawns at once. Spawning stops after game
        // over.
        if (timeBtwSpawn <= 0&&!GameManager.instance.isGameOver)
        {
            Instantiate(obstacles[i],transform.position,Quaternion.identity);
            timeBtwSpawn = startTimeBtwSpawn;
        }
        else
        {
            timeBtwSpawn -= Time.deltaTime;
        }
    }
}
