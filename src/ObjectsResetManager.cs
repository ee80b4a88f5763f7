/*
 * Empty singleton component; it declares no members beyond what SingletonForScripts gives it.
 */
using UnityEngine;

public class ObjectsResetManager : SingletonForScripts<ObjectsResetManager>
{
}
