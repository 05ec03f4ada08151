/*
 * Shakes the object it sits on: cameraShake starts the Shake coroutine, which jitters the local
 * position for shakeTime seconds and then puts it back. PlayerController calls cameraShake when a
 * Box hits the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Camera : MonoBehaviour
{
    Transform thistransform;
    public float shakeTime = 1.0f;
    public float shakeAmount = 3.0f;
    public float shakeSpeed = 2.0f;

    // Start is called before the first frame update
    void Start()
    {
        thistransform = GetComponent<Transform>();
    }

    public IEnumerator Shake()
    {
        Vector3 OrigPosition = thistransform.localPosition;
        float ElapsedTime = 0f;

        while(ElapsedTime<shakeTime)
        {
            Vector3 RandomPoint = OrigPosition + Random.insideUnitSphere * shakeAmount;
            // Each frame moves only a Time.deltaTime fraction toward a random point within
            // shakeAmount of the start, so at 0.02 s per frame it goes 2% of the way.
            thistransform.localPosition = Vector3.Lerp(thistransform.localPosition, RandomPoint, Time.deltaTime);

            yield return null;
            ElapsedTime += Time.deltaTime;
        }
        thistransform.localPosition = OrigPosition;
    }

    public void cameraShake()
    {
        StartCoroutine(Shake());
    }
        
}
