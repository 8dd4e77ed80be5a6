/*
 * Empty MonoBehaviour with no fields or methods; attaching it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class notes : MonoBehaviour {

}
