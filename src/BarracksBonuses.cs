/*
 * Holds description and number label references; its Start method does nothing.
 */
using UnityEngine;

public class BarracksBonuses : MonoBehaviour
{
    public UILabel Des;
    public UILabel Num;

	void Start () {
	
	}
}
