// Stands in for the standard assets' CarController: a plain speed model driven by Move, turning the transform.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		const float TopSpeed = 30f;     // units per second forward
		const float ReverseSpeed = 8f;
		const float Acceleration = 10f;
		const float Braking = 20f;
		const float Drag = 3f;
		const float TurnRate = 90f;     // degrees per second at full steer and speed 10 or more

		float speed;

		public float CurrentSpeed {
			get { return Mathf.Abs(speed); }
		}

		// steer -1..1; accel 0..1 speeds up; footbrake -1..0 brakes, then reverses; handbrake 0..1 stops.
		public void Move(float steer, float accel, float footbrake, float handbrake)
		{
			float dt = Time.deltaTime;
			accel = Mathf.Clamp(accel, 0f, 1f);
			float brake = -Mathf.Clamp(footbrake, -1f, 0f);
			if (accel > 0f) {
				speed += accel * Acceleration * dt;
			} else if (brake > 0f) {
				speed -= brake * (speed > 0f ? Braking : Acceleration) * dt;
			} else {
				speed = Mathf.MoveTowards(speed, 0f, Drag * dt);
			}
			speed = Mathf.MoveTowards(speed, 0f, handbrake * Braking * dt);
			speed = Mathf.Clamp(speed, -ReverseSpeed, TopSpeed);
			// the wheels push the body, so its drag (the game raises it to stop the car) holds the speed back
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null) speed *= 1f / (1f + body.drag * dt);
			transform.Rotate(0f, Mathf.Clamp(steer, -1f, 1f) * TurnRate * Mathf.Clamp(speed / 10f, -1f, 1f) * dt, 0f);
			transform.position += transform.forward * (speed * dt);
		}
	}
}
