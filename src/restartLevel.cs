/*
 * Reloads the level named mainLevel while Restart is held.
 */
using UnityEngine;

public class restartLevel : MonoBehaviour {
public void Update () {
if (Input.GetButton("Restart"))Application.LoadLevel("mainLevel");
	}
}
