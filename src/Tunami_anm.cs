/*
 * A MonoBehaviour whose Update does nothing when attached.
 */
using UnityEngine;

public class Tunami_anm : MonoBehaviour 
{
	public void Update()
	{
		
	}
}
