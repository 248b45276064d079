/*
 * Declares a MonoBehaviour component with no fields or behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClick : MonoBehaviour {

}
