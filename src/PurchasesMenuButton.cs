/*
 * Component whose Awake does nothing; it keeps no state.
 */
using UnityEngine;
using UnityEngine.UI;
using DorteTroUtils;

public class PurchasesMenuButton : MonoBehaviour
{
	private void Awake()
	{
	}
}
