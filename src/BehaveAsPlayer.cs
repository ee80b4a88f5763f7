/*
 * Reacts to this object's collisions with tagged scene objects while Update pins it to the local
 * pose held in the public position and rotation fields. OnCollisionEnter branches on the hit
 * object's tag. A typical branch plays the hit sound through a GameManager state change, knocks
 * the object loose, shows a text through Refrences, grants XP through EventHandler, reports a
 * quest step and calls LevelCompleteCheckUp. Many branches retag the object "Untagged" so a later
 * hit matches nothing. Many also start a Refrences coroutine that receives the pose captured on
 * entry plus a prefab reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
public class BehaveAsPlayer : MonoBehaviour
{
    /// <summary>
    /// Used only by the Fuel_Machine branch to hold that object's body while kinematic mode is
    /// turned off and a push is applied.
    /// </summary>
    Rigidbody tempRigidbody;
    int randomNumber;
    /// <summary>
    /// Copied into transform.localPosition every frame by Update, so any other code that moves this
    /// transform is overwritten on the next frame; set this field to move the object instead.
    /// </summary>
    public Vector3 position;
    /// <summary>
    /// Applied as transform.localRotation every frame in the same way as position.
    /// </summary>
    public Quaternion rotation;
    /// <summary>
    /// Forces the local pose each frame, so the object stays where the fields say; physics contacts
    /// still raise OnCollisionEnter.
    /// </summary>
    void Update()
    {
        transform.localPosition = position;
        transform.localRotation = rotation;
    }
    /// <summary>
    /// Dispatches on the other object's tag through one else-if chain, then a separate
    /// MovingCar/Car check. An object carries a single tag, and branches that retag it set
    /// "Untagged", which neither check matches, so at most one branch runs per contact.
    /// </summary>
    public void OnCollisionEnter(Collision collide)
    {
        // Pose is read before any branch adds forces or changes the object, so the respawn
        // coroutines get where the object stood when it was hit.
        Vector3 tempPosition = collide.transform.position;
        Quaternion tempRotation = collide.transform.rotation;
        if (collide.gameObject.CompareTag("Fence"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            // Adds a Rigidbody and an impulse of 20 along this object's forward, so the fence is
            // knocked away.
            AddRigidbody(collide);
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("边界妥协");
            // Retagging removes the fence from every tag check, so further contacts with it earn
            // no more XP, quest or level progress.
            collide.gameObject.tag = "Untagged";
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.fence);
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("Fence");
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.fence);
        }

        else if (collide.gameObject.CompareTag("Container"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.container);
            // The container's existing Rigidbody gets a light impulse of 2 along this object's
            // forward, far weaker than the AddRigidbody push of 20.
            collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 2, ForceMode.Impulse);
            collide.gameObject.tag = "Untagged";
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.container);
        }
        else if (collide.gameObject.CompareTag("HumanAI"))
        {
            // The human branch leaves the tag unchanged, so each new contact with the same human
            // runs this branch again, including the reward and quest calls.
            collide.gameObject.GetComponent<HumanAI>().ToggleRagdoll();
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.humans);
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("Human");
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("推倒人类");
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.humans);
            SingeltonBase<EventHandler>.Instance.TargetLeftTextVariations();
        }
        else if (collide.gameObject.CompareTag("Pole"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            collide.gameObject.tag = "Untagged";
            AddRigidbody(collide);
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.simplePole);
            // The name decides the pole type. Both kinds call LevelCompleteCheckUp with the
            // simplePole reward, but a "Signal" pole grants trafficPole XP and reports
            // TrafficPoles, while any other pole grants simplePole XP.
            if (collide.gameObject.name.Contains("Signal"))
            {
                SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("交通干扰");
                SingletonForScripts<QuestSystem>.Instance.CheckQuest("TrafficPoles");
                SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.trafficPole);
                // The coroutine is started on this component, so under Unity's rules it stops if
                // this object is disabled or destroyed before it finishes.
                StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.TrafficPole, Variables.GameObjectType.nonMoveableObjects));
            }
            else
            {
                SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("为什么路灯杆?");
                SingletonForScripts<QuestSystem>.Instance.CheckQuest("SimplePole");
                SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.simplePole);
                StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.SimplePole, Variables.GameObjectType.nonMoveableObjects));
            }
        }

        else if (collide.gameObject.CompareTag("BowlingPin"))
        {
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.bolwingPin);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            collide.gameObject.tag = "Untagged";
            // The pin is switched from kinematic to simulated but gets no impulse, so physics
            // alone moves it from here on. No XP is granted in this branch.
            collide.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("BowlingPin");
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("Yeah! Bowling Pins");
        }

        else if (collide.gameObject.CompareTag("VLC"))
        {
            // This branch and the next several calls (FireHydrant, Dumpster, Bench, Trashcan,
            // BrilaroBoard) share one pattern: smallProps reward, AddRigidbody push, untag, then
            // respawn with that prop's prefab.
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            AddRigidbody(collide);
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("遵循交通规则");
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.smallProps);
            collide.gameObject.tag = "Untagged";
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.VLC, Variables.GameObjectType.nonMoveableObjects));
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("TrafficCone");
        }
        else if (collide.gameObject.CompareTag("FireHydrant"))
        {
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            AddRigidbody(collide);
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("水浪费?为什么");
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.smallProps);
            collide.gameObject.tag = "Untagged";
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.FireHydrant, Variables.GameObjectType.nonMoveableObjects));
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("Hydrant");
        }
        else if (collide.gameObject.CompareTag("Dumpster"))
        {
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            AddRigidbody(collide);
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.smallProps);
            collide.gameObject.tag = "Untagged";
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.Dumpster, Variables.GameObjectType.nonMoveableObjects));
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("Dumpster");
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("需要新的垃圾站");
        }
        else if (collide.gameObject.CompareTag("Bench"))
        {
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            AddRigidbody(collide);
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("Bench");
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("No Sitting Place");
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.smallProps);
            collide.gameObject.tag = "Untagged";
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.Bench, Variables.GameObjectType.nonMoveableObjects));
        }
        else if (collide.gameObject.CompareTag("Trashcan"))
        {
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            AddRigidbody(collide);
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.smallProps);
            collide.gameObject.tag = "Untagged";
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.Trashcan, Variables.GameObjectType.nonMoveableObjects));
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("Trashcan");
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("There Goes Trashcan");
        }
        else if (collide.gameObject.CompareTag("Ball"))
        {
            // The ball gets level progress, a hit sound and a light push of 2, but no XP, quest or
            // text, and no respawn.
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 2, ForceMode.Impulse);
            collide.gameObject.tag = "Untagged";
        }
        else if (collide.gameObject.CompareTag("BrilaroBoard"))
        {
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            AddRigidbody(collide);
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("Bill Board Destroyed");
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("BillBoard");
            collide.gameObject.tag = "Untagged";
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.smallProps);
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.BrilaroBoard, Variables.GameObjectType.nonMoveableObjects));
        }
        else if (collide.gameObject.CompareTag("Goal"))
        {
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.goals);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            collide.gameObject.tag = "Untagged";
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.goals);
            // A name containing "Football" selects the football pole prefab and quest. Any other
            // Goal object is treated as a basketball pole.
            if (collide.gameObject.name.Contains("Football"))
            {
                StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.FootballPole, Variables.GameObjectType.nonMoveableObjects));
                SingletonForScripts<QuestSystem>.Instance.CheckQuest("Football");
                SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("FootballPole Shattered");
            }
            else
            {
                StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.BasketballPole, Variables.GameObjectType.nonMoveableObjects));
                SingletonForScripts<QuestSystem>.Instance.CheckQuest("Basketball");
                SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("Basketball Pole Vanished");
            }
        }
        else if (collide.gameObject.CompareTag("Fuel_Machine"))
        {
            // The fuel machine gets no hit sound in this branch. It is blackened, an explosion
            // prefab is spawned at its position, and it is removed after 60 seconds.
            AddRigidbody(collide);
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("GasStation");
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("燃油泵毁了");
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.fuel_machine);
            // Reading .material gives this renderer its own material instance, so only this
            // machine turns black and not others sharing the asset.
            collide.gameObject.GetComponent<MeshRenderer>().material.color = Color.black;
            Instantiate(SingletonForScripts<Refrences>.Instance.simple_Explosion, collide.gameObject.transform.position, Quaternion.identity);
            collide.gameObject.tag = "Untagged";
            // Fetches the body from the object so that isKinematic can be cleared and a tiny extra
            // impulse (0.01) applied on top of the AddRigidbody push.
            tempRigidbody = collide.gameObject.GetComponent<Rigidbody>();
            tempRigidbody.isKinematic = false;
            tempRigidbody.AddForce(transform.forward * 0.01f, ForceMode.Impulse);
            // The wrecked machine stays in the scene, untagged, for 60 seconds before Destroy
            // removes it, while the respawn coroutine runs on its own schedule.
            Destroy(collide.gameObject, 60);
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.FuelMachines, Variables.GameObjectType.nonMoveableObjects));
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.fuel_machine);
            SingeltonBase<EventHandler>.Instance.TargetLeftTextVariations();
        }
        else if (collide.gameObject.CompareTag("Props"))
        {
            // Level progress with the jhoola reward and the retag happen for every Props object,
            // including Wooden_Fence and names matching none of the checks below.
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.jhoola);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            collide.gameObject.tag = "Untagged";
            // Names are tested in order, so a name containing both "RotaingJhoola" and "Hanging"
            // takes only the first branch.
            if (collide.gameObject.name.Contains("RotaingJhoola"))
            {
                SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("Why? Childern Play Area");
                SingletonForScripts<QuestSystem>.Instance.CheckQuest("RotatingSwing");
                SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.jhoola);
                Destroy(collide.gameObject, 60);
                StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.RotatingSwing, Variables.GameObjectType.nonMoveableObjects));
            }
            else if (collide.gameObject.name.Contains("Hanging"))
            {
                // The hanging swing grants XP and respawns but reports no quest step, unlike the
                // rotating swing.
                SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("Oh No its For Kids");
                SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.jhoola);
                Destroy(collide.gameObject, 60);
                StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.KidsSwing, Variables.GameObjectType.nonMoveableObjects));
            }
            else if (collide.gameObject.name.Contains("Wooden_Fence"))
            {
                // A wooden fence prop is only pushed loose: no XP, text or respawn.
                AddRigidbody(collide);
            }
        }
        else if (collide.gameObject.CompareTag("WaterTank"))
        {
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.waterTanker);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            AddRigidbody(collide);
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("WaterTank");
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("Do not Waste Water");
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.waterTanker);
            collide.gameObject.tag = "Untagged";
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(tempPosition, tempRotation, SingletonForScripts<Refrences>.Instance.WaterTanker, Variables.GameObjectType.nonMoveableObjects));
        }
        // This is a separate if rather than part of the chain, so it is evaluated on every
        // collision. Chain branches that retag set "Untagged" first, which cannot match here.
        if (collide.gameObject.CompareTag("MovingCar"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.EXPLOSION);
            Instantiate(SingletonForScripts<Refrences>.Instance.simple_Explosion, collide.gameObject.transform.position, Quaternion.identity);
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("燃烧的汽车");
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("Car");
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.movingVehicle);
            collide.gameObject.GetComponent<MeshRenderer>().material.color = Color.black;
            // Marks the car dead and disables its controller so the controller stops driving it
            // while the launch force takes over.
            collide.gameObject.GetComponent<CarControllerCartoon>().isDead = true;
            collide.gameObject.GetComponent<CarControllerCartoon>().enabled = false;
            // Random.Range with ints excludes the maximum, so the launch is 60–99 along forward
            // plus 160–219 upward. For example, 80 and 200 give forward*80 + up*200.
            // CancalConstantForce is started below to end it.
            collide.gameObject.GetComponent<ConstantForce>().force = transform.forward * Random.Range(60, 100) + transform.up * Random.Range(160, 220);
            collide.gameObject.GetComponent<RotateObject>().enabled = true;
            collide.gameObject.tag = "Untagged";
            StartCoroutine(SingletonForScripts<Refrences>.Instance.CancalConstantForce(collide));
            // Moving cars are returned through RepositioningMovingCars with the collision itself,
            // not through the pose captured at entry.
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningMovingCars(collide));
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.movingVehicle);
            SingeltonBase<EventHandler>.Instance.TargetLeftTextVariations();
        }
        else if (collide.gameObject.CompareTag("Car"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.EXPLOSION);
            // The parked car gets a Rigidbody of mass 10 and a ConstantForce here, before either
            // is configured a few lines below.
            collide.gameObject.AddComponent<Rigidbody>();
            collide.gameObject.GetComponent<Rigidbody>().mass = 10;
            collide.gameObject.AddComponent<ConstantForce>();
            Instantiate(SingletonForScripts<Refrences>.Instance.simple_Explosion, collide.gameObject.transform.position, Quaternion.identity);
            SingletonForScripts<Refrences>.Instance.DestroyObjectTextAndAnimation("车毁了");
            // Swaps visuals: the renderer on child 0 is shown and the root's renderer is hidden.
            collide.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
            collide.gameObject.GetComponent<MeshRenderer>().enabled = false;
            collide.gameObject.GetComponent<ConstantForce>().force = transform.forward * Random.Range(60, 100) + transform.up * Random.Range(160, 220);
            collide.gameObject.GetComponent<RotateObject>().enabled = true;
            collide.gameObject.tag = "Untagged";
            SingletonForScripts<QuestSystem>.Instance.CheckQuest("Car");
            SingeltonBase<EventHandler>.Instance.XpBarReward(Constants.Rewards.staticVehicle);
            // The launched car is removed 60 seconds later.
            Destroy(collide.gameObject, 60);
            StartCoroutine(SingletonForScripts<Refrences>.Instance.CancalConstantForce(collide));
            // The pose is read again in the same physics callback, so it still equals the entry
            // pose. The prefab index comes from Random.Range(0, Length), which gives 0 to
            // Length-1; an empty Cars array would make index 0 out of range.
            StartCoroutine(SingletonForScripts<Refrences>.Instance.RepositioningOfObjects(collide.transform.position, collide.transform.rotation, SingletonForScripts<Refrences>.Instance.Cars[Random.Range(0, SingletonForScripts<Refrences>.Instance.Cars.Length)], Variables.GameObjectType.nonMoveableObjects));
            SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.staticVehicle);
            SingeltonBase<EventHandler>.Instance.TargetLeftTextVariations();
        }
    }

    /// <summary>
    /// Assumes the object has no Rigidbody yet. The new body is fetched back with GetComponent to
    /// receive the push.
    /// </summary>
    void AddRigidbody(Collision collide)
    {
        collide.gameObject.AddComponent<Rigidbody>();
        // A new Rigidbody defaults to mass 1, so an impulse of 20 along this object's forward
        // changes its velocity by 20 units per second.
        collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 20, ForceMode.Impulse);
    }
    /// <summary>
    /// Restores a train 60 seconds after a hit. It takes a Collider rather than a Collision.
    /// </summary>
    IEnumerator RepositionTrain(Collider collide)
    {
        yield return new WaitForSeconds(60);
        // The "Train" tag is given back to the object, undoing any retag.
        collide.gameObject.tag = "Train";
        collide.transform.rotation = Quaternion.identity;
        TrainController trainController = collide.gameObject.GetComponent<TrainController>();
        // The controller's index is set to 0 and its position to startPosition before the
        // controller is re-enabled, so it resumes with a reset index from its starting point.
        trainController.index = 0;
        trainController.transform.position = trainController.startPosition;
        trainController.enabled = true;
    }
}
