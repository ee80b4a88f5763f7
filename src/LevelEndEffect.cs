/*
 * Declares a private ReturnBack method whose body is empty.
 */
using UnityEngine;

public class LevelEndEffect : MonoBehaviour {

	void ReturnBack()
	{
	}
}
