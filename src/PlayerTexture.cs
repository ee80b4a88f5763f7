/*
 * Holds an inspector-assigned material array, and its Awake and Update do nothing.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;
public class PlayerTexture:MonoBehaviour {
public Material[] HorseMaterials;
void Awake (){}
void Update (){}
}
