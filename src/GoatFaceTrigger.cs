/*
 * Handles the player's trigger collisions with tagged vehicles: moving cars, parked cars and
 * trains are launched, rewarded and scored, while drive-trigger zones toggle the car-drive button.
 * Start caches the player, its controller, Animator and Rigidbody, and the main camera's
 * ShakeCamera, so it must run before any trigger event. OnTriggerEnter picks one handler by tag.
 * Each handler plays a reaction, updates the quest, XP, level-complete and target-text singletons,
 * then starts coroutines that end the launch force and bring the vehicle or a replacement back.
 * Retagging a hit vehicle "Untagged" means no branch matches it again until its tag is restored.
 */
using UnityEngine;using System;using System.Collections;using System.Collections.Generic;
public class GoatFaceTrigger:MonoBehaviour{
private GameObject player;
PlayerController _playercontroller;
private Rigidbody playerRigidbody;
private Animator playerAnimator;
ShakeCamera shakeCamera;
void Start (){
// FindWithTag returns a single object tagged Player, and every lookup below depends on it.
player=GameObject.FindWithTag("Player");
_playercontroller=player.GetComponent<PlayerController>();
playerAnimator=player.GetComponent<Animator>();
playerRigidbody=player.GetComponent<Rigidbody>();
shakeCamera=Camera.main.GetComponent<ShakeCamera>();
}
void OnTriggerEnter(Collider collide){
if(collide.gameObject.CompareTag("MovingCar"))
MovingCarTriggerEnter(collide);
else if(collide.gameObject.CompareTag("Car"))
StaticCarTriggerEnter(collide);
else if(collide.gameObject.CompareTag("Train"))
TrainTriggerEnter(collide);
else if(collide.CompareTag("DriveTrigger")&&!SingeltonBase<EventHandler>.Instance.boosterActive){
SingeltonBase<EventHandler>.Instance.carDriveButtonAvaliability(true);
SingeltonBase<EventHandler>.Instance.carToDrive=collide.transform.parent.gameObject;
}
}
/// <summary>
/// Blackens the moving car, marks its driving script dead and disables it, launches and spins it,
/// then knocks the player back.
/// </summary>
public void MovingCarTriggerEnter(Collider collide){
SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.EXPLOSION);//===Sound
Instantiate(Refrences.Instance.simple_Explosion,collide.gameObject.transform.position,Quaternion.identity);
Refrences.Instance.DestroyObjectTextAndAnimation("燃烧的汽车");playerAnimator.SetTrigger("CarRollUp");
QuestSystem.Instance.CheckQuest("Car");
SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.movingVehicle);
collide.gameObject.GetComponent<MeshRenderer>().material.color=Color.black;
collide.gameObject.GetComponent<CarControllerCartoon>().isDead=true;
collide.gameObject.GetComponent<CarControllerCartoon>().enabled=false;
// Random.Range with ints excludes the maximum, so the force is 60 to 99 along this object's
// forward plus 160 to 219 along its up.
collide.gameObject.GetComponent<ConstantForce>().force=transform.forward*(UnityEngine.Random.Range(60,100))+transform.up*(UnityEngine.Random.Range(160,220));
collide.gameObject.GetComponent<RotateObject>().enabled=true;
// With the tag cleared, OnTriggerEnter no longer matches this car.
collide.gameObject.tag="Untagged";
StartCoroutine(Refrences.Instance.CancalConstantForce(collide));
StartCoroutine(Refrences.Instance.RepositioningMovingCars(collide));
// The impulse is the player's backward direction times 15 plus the car's up times 3, all scaled by
// _playercontroller.y, so a y of 0 gives no push.
playerRigidbody.AddForce(((-player.transform.forward*15)+(collide.transform.up*3))*_playercontroller.y,ForceMode.Impulse);
Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.movingVehicle);
SingeltonBase<EventHandler>.Instance.TargetLeftTextVariations();
}
public void StaticCarTriggerEnter(Collider collide){
SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.EXPLOSION);//===Sound
// Adds a Rigidbody of mass 10 and a ConstantForce so the parked car can be launched like a moving
// one.
collide.gameObject.AddComponent<Rigidbody>();collide.gameObject.GetComponent<Rigidbody>().mass=10;
collide.gameObject.AddComponent<ConstantForce>();
Instantiate(Refrences.Instance.simple_Explosion,collide.gameObject.transform.position,Quaternion.identity);
_playercontroller.PlayerCollisionAnimation();
Refrences.Instance.DestroyObjectTextAndAnimation("车毁了");
// Shows the first child's mesh and hides the car's own mesh.
collide.transform.GetChild(0).GetComponent<MeshRenderer>().enabled=true;
collide.GetComponent<MeshRenderer>().enabled=false;
collide.GetComponent<ConstantForce>().force=transform.forward*(UnityEngine.Random.Range(60,100))+transform.up*(UnityEngine.Random.Range(160,220));
collide.GetComponent<RotateObject>().enabled=true;
collide.tag="Untagged";
QuestSystem.Instance.CheckQuest("Car");
SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.staticVehicle);
// The wreck is destroyed after 60 seconds, and RepositioningOfObjects is given its position,
// rotation and a random prefab from Cars.
Destroy(collide.gameObject,60);
StartCoroutine(Refrences.Instance.CancalConstantForce(collide));
StartCoroutine(Refrences.Instance.RepositioningOfObjects(collide.transform.position,collide.transform.rotation,Refrences.Instance.Cars[UnityEngine.Random.Range(0,Refrences.Instance.Cars.Length)],Variables.GameObjectType.nonMoveableObjects));
Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.staticVehicle);
SingeltonBase<EventHandler>.Instance.TargetLeftTextVariations();
}
/// <summary>
/// Trains are not destroyed: the controller is disabled during the launch and RepositionTrain
/// restores the same train.
/// </summary>
public void TrainTriggerEnter(Collider collide){
QuestSystem.Instance.CheckQuest("Train");
SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.train);
collide.gameObject.GetComponent<TrainController>().enabled=false;
collide.gameObject.GetComponent<ConstantForce>().force=transform.forward*(UnityEngine.Random.Range(60,100))+transform.up*(UnityEngine.Random.Range(160,220));
collide.gameObject.GetComponent<RotateObject>().enabled=true;
collide.gameObject.tag="Untagged";
Refrences.Instance.DestroyObjectTextAndAnimation("Train Wreck");
_playercontroller.PlayerCollisionAnimation();
StartCoroutine(Refrences.Instance.CancalConstantForce(collide));
StartCoroutine(RepositionTrain(collide));
Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.train);
SingeltonBase<EventHandler>.Instance.TargetLeftTextVariations();
}
/// <summary>
/// Leaving any drive trigger hides the button whether or not a booster is active.
/// </summary>
void OnTriggerExit(Collider collide){
if(collide.CompareTag("DriveTrigger")){
Debug.Log(collide.gameObject.name);
SingeltonBase<EventHandler>.Instance.carDriveButtonAvaliability(false);
}
}
/// <summary>
/// After 60 seconds the tag is restored so the train can be hit again, and the path restarts at
/// index 0 from startPosition before the controller is re-enabled.
/// </summary>
IEnumerator RepositionTrain(Collider collide){
yield return new WaitForSeconds(60);
collide.gameObject.tag="Train";
collide.transform.rotation=Quaternion.identity;
TrainController _trainController=collide.gameObject.GetComponent<TrainController>();
_trainController.index=0;
_trainController.transform.position=_trainController.startPosition;
_trainController.enabled=true;
}
}
