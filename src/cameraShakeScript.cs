/*
 * Shakes the camera briefly on each Fire2 press and returns it to a stored position when the shake
 * ends.
 */
using UnityEngine;

public class cameraShakeScript : MonoBehaviour
{
    public Camera mainCamera;
    public float shake = 0f;
    public float shakeAmount = 1f;
    public float decreaseFactor = 1;
    Vector3 originalCamPos;

    void Start()
    {
        originalCamPos = gameObject.transform.position;
    }

    void Update()
    {
      if (Input.GetButtonDown("Fire2"))
        {
            // Each press adds 0.1 seconds of shake when decreaseFactor is 1.
            shake = shake + 0.1f;
        }
        if (shake > 0)
      {
          // Random.value falls in [0, 1], so each offset stays within [0, shakeAmount]; z stays
          // fixed at -10.
          mainCamera.transform.localPosition = new Vector3(Random.value*shakeAmount, Random.value*shakeAmount, -10);
          shake -= Time.deltaTime * decreaseFactor;
      }
      else
      {
          shake = 0f;
          mainCamera.transform.localPosition = originalCamPos;
      }
    }
}
