/*
 * Each physics step passes the joystick to CarController.Move, with steering at half of x, y as
 * both accel and footbrake, and handbrake 0.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;using UnityStandardAssets.Vehicles.Car;
public class UserCarController:MonoBehaviour {
public CarController m_Car;
public EasyMobileJoystick joystick;
float x;float y;
void FixedUpdate (){
x=joystick.position.x*.5f;
y=joystick.position.y;
m_Car.Move(x,y,y,0);
}
}
