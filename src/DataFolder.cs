/*
 * Holds one folder string set on a GameObject; it has no behaviour of its own.
 */
using UnityEngine;

public class DataFolder : MonoBehaviour {

	public string folder;
}
