using UnityEngine;

/// <summary>
/// Both methods are empty, so this component adds no behaviour.
/// </summary>
public class StartIdle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void Update () {
	}
}
