using UnityEngine;

public class Spawner : MonoBehaviour
{
    private float timeBtwSpawn;
    public float startTimeBtwSpawn = 0.3f;

    public GameObject drill;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The first drill spawns at once, then one every startTimeBtwSpawn seconds. Game over does
        // not stop it.
        if (timeBtwSpawn <= 0)
        {
            Instantiate(drill, transform.position, Quaternion.identity);
            timeBtwSpawn = startTimeBtwSpawn;
        }
        else
        {
            timeBtwSpawn -= Time.deltaTime;
        }
    }
}
