/*
 * Holds only an inspector reference to an emoticon texture.
 */
using UnityEngine;

public class ExpressionUI : MonoBehaviour {

	public UITexture Emotion;

}
