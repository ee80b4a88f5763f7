/*
 * Drives a pedestrian whose NavMeshAgent wanders between randomly chosen points, with the
 * animation mode setting both the agent speed and one animator bool. Idle marks the human busy,
 * which stops Update from picking new points; Walk and Run let it keep wandering. Other scripts
 * change currentAnimation and then call NPCSpeedAndAnimation, or call AssignNextPoint, and
 * ToggleRagdoll plays a hit sound before handing off to the parent HumanToggle.
 */
using UnityEngine;
using System;

public class HumanAI : MonoBehaviour
{
public enum HumanAIAnimationType 	{Idle,Walk,Run}
public 	HumanAIAnimationType        currentAnimation;
/// <summary>
/// These strings must match the animator's bool parameter names exactly, since SetBool looks them
/// up by name.
/// </summary>
private string                      Idle		=		"Idle";
private string                      Walk	    =		"Walk";
private string                      Run	    =		"Run";
public  Transform                   pathParent;
public SphereCollider               humanEye;
public int                          humanEyeSize;
private int 	                    index;
private Transform[]                 path;
private NavMeshAgent 	            agent;
private Rigidbody 	                rig;
private Animator                    animator;
private HumanToggle                 humanToggle;
private bool                        isBusy,isDead;

/// <summary>
/// Set in Start to 0, 1 and 5 for Idle, Walk and Run; NPCSpeedAndAnimation copies one into
/// agent.speed.
/// </summary>
private float                       idleSpeed,runSpeed,walkSpeed;

	void Awake () 						
    {
	    agent                       =   GetComponent<NavMeshAgent>();
        rig                         =   GetComponent<Rigidbody>();
        animator                    =   GetComponent<Animator>();
        humanToggle                 =   GetComponentInParent<HumanToggle>();
        // AssignNextPoint and CheckDistance index into this array, so GetPoints must return at
        // least one point.
        path                        =   SingletonForScripts<Refrences>.Instance.GetPoints(pathParent, path);
        isBusy = isDead             =   false;
    }

    void Start () 						
    {
        if(!agent)
            return;
        
        AssignNextPoint();
        idleSpeed                   =   0;
        runSpeed                    =   5;
        walkSpeed                   =   1;
        NPCSpeedAndAnimation();
        humanEye.radius             =   humanEyeSize;
    }

	void Update () 						
    {
        if(!agent)
            return;
        
        // A busy (Idle) or dead human never advances to a new point.
        if(!isBusy && !isDead)
		CheckDistance();
	}
    
    /// <summary>
    /// Sets the animator bool of currentAnimation and clears the other two.
    /// </summary>
    public void NPCSpeedAndAnimation()   
    {
        if(isDead)
            return;
        
        animator.SetBool(Idle,false);
        animator.SetBool(Walk,false);
        animator.SetBool(Run,false);
        if(currentAnimation.Equals(HumanAIAnimationType.Idle))
        {            
            agent.speed     =   idleSpeed;
            animator.SetBool(Idle,true);
            isBusy          =   true;
        }
        else if(currentAnimation.Equals(HumanAIAnimationType.Walk))
        {            
            agent.speed     =   walkSpeed;
            animator.SetBool(Walk,true);
            isBusy          =   false;
        }
        else if(currentAnimation.Equals(HumanAIAnimationType.Run))
        {
            agent.speed     =   runSpeed;
            animator.SetBool(Run,true);
            isBusy          =   false;
        }
    }
    private void CheckDistance()                        
    {
        // Coming within 2 units of the current target counts as arrival and draws a new random
        // target.
        if(Vector3.Distance(transform.position,path[index].position)<2)
                AssignNextPoint();
    }
    public void AssignNextPoint()                       
    {                                       
        // The integer Random.Range excludes its maximum, so with 4 points index is 0 to 3; the
        // same point can be drawn twice in a row.
        index                   =   UnityEngine.Random.Range(0,path.Length);
        agent.SetDestination(path[index].position);
    }

    public void ToggleRagdoll()
    {
        // The GameObject's name picks the sound: names containing FemaleSimple or SaraSimple get
        // the woman hit sound, all others the man hit sound.
        if(name.Contains("FemaleSimple") || name.Contains("SaraSimple"))
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WOMANHITSOUND);
        else
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MANHITSOUND);
        
        humanToggle.Toggle();
    }
}
