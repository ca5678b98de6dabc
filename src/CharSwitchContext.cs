/*
 * Groups one character's animator, head, mouth, active spot and toothpaste component for the
 * switchers.
 */
using UnityEngine;

public class CharSwitchContext : MonoBehaviour
{
	public Animator m_Animator;
	public Transform m_Head;
	public Transform m_Mouth;

	public Transform m_PrimaryActiveSpot;

	public ToothPasteComplete m_ToothComplete;

	// Use this for initialization
	void Start () {
	
	}
}
