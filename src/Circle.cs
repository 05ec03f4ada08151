using UnityEngine;

public class Circle : MonoBehaviour
{


    // Update is called once per frame
    void Update()
    {
        if(GameManager.instance.isGameOver==true)
        {
            // A disabled object stops updating, so this stays hidden for good.
            gameObject.SetActive(false);
        }
    }
}
