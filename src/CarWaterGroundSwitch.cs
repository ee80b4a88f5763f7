using UnityEngine;

/// <summary>
/// Starts splash particles when the car enters water and stops them on ground. inWater keeps each
/// side from retriggering on every OnTriggerStay frame.
/// </summary>
public class CarWaterGroundSwitch : MonoBehaviour
{
    BoxCollider waterPlane;
    int counter;
    bool inWater;
    public ParticleSystem p1;
    public ParticleSystem p2;
    // Use this for initialization
    void Start()
    {
        // Needs exactly one object tagged "water" with a BoxCollider, or Start throws.
        waterPlane = GameObject.FindWithTag("water").GetComponent<BoxCollider>();
    }

    void OnTriggerStay(Collider collide)
    {
        if (this.enabled)
        {
            if (collide.CompareTag("water") && !inWater)
            {
                p1.Play();
                p2.Play();
                inWater = true;
                counter = 0;
                // Shifts the shared water trigger down 0.6 while the car is in water, and restores
                // it on ground.
                waterPlane.center = new Vector3(0, -0.6f, 0);
            }
            else if (collide.CompareTag("ground") && inWater)
            {
                p1.Stop();
                p2.Stop();
                inWater = false;
                counter = 0;
                waterPlane.center = new Vector3(0, 0, 0);
            }
        }
    }
}
