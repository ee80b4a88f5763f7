/*
 * While EventHandler has a carToDrive, each frame reads the attached CarController's current speed
 * and sorts it into three bands: up to 15, above 15 up to 30, and above 30. Start caches the
 * vehicle audio source and sets maxSpeed to 50.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class CarAudioController : MonoBehaviour
{
	private int maxSpeed;
	private UnityStandardAssets.Vehicles.Car.CarController carController;
	private AudioSource audioSource;
	private float speed;
	// Use this for initialization
	void Start()
	{
		this.carController = GetComponent<UnityStandardAssets.Vehicles.Car.CarController>();
		// Needs an object tagged SoundManager with a child named VehicleSoundSource; if the child
		// is missing, FindChild returns null and GetComponent throws.
		this.audioSource = GameObject.FindWithTag( "SoundManager" ).transform.FindChild( "VehicleSoundSource" ).GetComponent<AudioSource>();
		this.maxSpeed = 50;
	}

	// Update is called once per frame
	void Update()
	{        
		if (SingeltonBase<EventHandler>.Instance.carToDrive != null ) 
		{
			this.SoundSystem();
		}
	}

	private void SoundSystem()
	{
		this.speed = this.carController.CurrentSpeed;
		if( this.speed <= 15 )
		{
            
		}
		else if( this.speed > 15 && this.speed <= 30 )
		{
           
		}
		else if( this.speed > 30 )
		{

		}
	}
}
