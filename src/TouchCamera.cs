/*
 * Turns touches inside TouchBox into SmoothFollow changes: a one-finger horizontal drag orbits, a
 * vertical drag changes height, and a two-finger pinch changes distance. oldTouchPositions holds
 * the baseline, and a null second slot marks one-finger mode. When the touch count changes, the
 * first frame of the new gesture only records a baseline. TouchActive and TouchDeactive turn all
 * of this on or off.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;
public class TouchCamera:MonoBehaviour {
/// <summary>
/// Only slot 0 set is the one-finger baseline, and both slots set is the pinch baseline.
/// </summary>
private Vector2?[] oldTouchPositions=
{null, null};
private Vector2 oldTouchVector;private float oldTouchDistance;
public RectTransform TouchBox;private Vector2 insidePoints;//relative
private float defaultDampingValue=7f;private bool isRotating=false;
private bool isActive=true;
public void TouchActive(){
isActive=true;
}
public void TouchDeactive(){
isActive=false;
}
void Update (){
if(!isActive)
return;
if(Input.touchCount==0)
{
oldTouchPositions[0]=null;
oldTouchPositions[1]=null;
// With no touches, rotation damping returns to 7.
GetComponent<UnityStandardAssets.Utility.SmoothFollow>().rotationDamping=defaultDampingValue;
}
else if (Input.touchCount==1)
{
// A new single touch, or a pinch reduced to one finger, only records a baseline.
if(oldTouchPositions[0]==null||oldTouchPositions[1]!=null)
{
oldTouchPositions[0]=Input.GetTouch(0).position;
oldTouchPositions[1]=null;
}
else
{
var touch=Input.GetTouch(0).position;
if(RectTransformUtility.ScreenPointToLocalPointInRectangle(TouchBox,touch,null,out insidePoints)){
if(TouchBox.rect.Contains(insidePoints)){
GetComponent<UnityStandardAssets.Utility.SmoothFollow>().rotationDamping=10;
// The baseline is not advanced in this branch, so the offset from where the finger landed is added
// every frame: 100 px to the right adds 2 to RotationY per frame.
GetComponent<UnityStandardAssets.Utility.SmoothFollow>().RotationY+=(touch.x-oldTouchPositions[0].Value.x)/50f;
}
}
if(RectTransformUtility.ScreenPointToLocalPointInRectangle(TouchBox,touch,null,out insidePoints)){
if(TouchBox.rect.Contains(insidePoints)){
// Dragging down raises the height by (old y minus new y)/50, applied only while the height is
// within 1 to 12, then clamped to that range.
if(GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height>=1f && GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height<=12f){
GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height+=(oldTouchPositions[0].Value.y-touch.y)/50f;
}
if(GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height<=1f){
GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height=1f;
}else if(GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height>=12f){
GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height=12f;
}
}
}
}
} else
{
if(oldTouchPositions[1]==null)
{
oldTouchPositions[0]=Input.GetTouch(0).position;
oldTouchPositions[1]=Input.GetTouch(1).position;
// Stores the pinch baseline so the next frame can compare finger spread.
oldTouchVector=(Vector2)(oldTouchPositions[0]-oldTouchPositions[1]);
oldTouchDistance=oldTouchVector.magnitude;
}else{
Vector2 screen=new Vector2(GetComponent<Camera>().pixelWidth,GetComponent<Camera>().pixelHeight);
Vector2[] newTouchPositions={
Input.GetTouch(0).position,
Input.GetTouch(1).position
};
Vector2 newTouchVector=newTouchPositions[0]-newTouchPositions[1];
float newTouchDistance=newTouchVector.magnitude;
// Only the first finger is tested against TouchBox.
if(RectTransformUtility.ScreenPointToLocalPointInRectangle(TouchBox,newTouchPositions[0],null,out insidePoints)){
if(TouchBox.rect.Contains(insidePoints)){
if(GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance>=1.5f && GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance<=15f){
// Spreading the fingers 70 px further apart lowers the distance by 1, which zooms in.
GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance-=(newTouchDistance-oldTouchDistance)/70f;
}
if(GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance>15f)
GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance=15f;// because somehow zoom doesn't see max
if(GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance<1.5f)
GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance=1.5f;
// The baseline advances only while the first finger is inside TouchBox, so outside moves are
// measured from older positions.
oldTouchPositions[0]=newTouchPositions[0];
oldTouchPositions[1]=newTouchPositions[1];
oldTouchVector=newTouchVector;
oldTouchDistance=newTouchDistance;
}
}
}
}
}
}
