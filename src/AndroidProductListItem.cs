/*
 * Menu button version of a product entry. Pressing it opens the gate canvas, and a true result
 * asks AndroidBridge to buy the product. Once that product or all products are owned, the button
 * is disabled and its image dimmed.
 */
using DorteTroUtils;
using UnityEngine;
using UnityEngine.UI;

public class AndroidProductListItem : MonoBehaviour
{
	public string m_productId;

	// PUBLIC:
	public void Purchase()
	{
		OpenParentControl();
	}

	// PRIVATE:
	private void Start()
	{
		AndroidBridge.Instance.OnPurchasesChanged += OnPurchasesChanged;

		if (AndroidBridge.Instance.IsProductPurchased(m_productId) || AndroidBridge.Instance.IsAllProductsPurchased())
		{
			DisableProduct();
		}
	}

	#region Callbacks

	private void OnPurchasesChanged()
	{
		if (AndroidBridge.Instance.IsProductPurchased(m_productId) || AndroidBridge.Instance.IsAllProductsPurchased())
		{
			DisableProduct();
		}
	}

	#endregion

	private void OpenParentControl()
	{
		GameObject gateCanvas = GameObject.Instantiate(Resources.Load("GateCanvas", typeof(GameObject))) as GameObject;
		gateCanvas.transform.SetAsLastSibling();
		FSGate gate = gateCanvas.GetComponent<FSGate>();
		if (gate != null)
		{
			gate.ResultCallback = OnParentControlResult;
		}
	}

	private void OnParentControlResult(bool _result)
	{
		if (_result)
		{
			AndroidBridge.Instance.PurchaseProduct(m_productId);
		}
	}

	/// <summary>
	/// Disabling only the components stops clicks while keeping the entry on screen; e.g. a white
	/// image becomes white at alpha 0.5.
	/// </summary>
	private void DisableProduct()
	{
		Button button = GetComponent<Button>();
		if (button != null)
		{
			button.enabled = false;
		}
		Image image = GetComponent<Image>();
		if (image != null)
		{
			Color c = image.color;
			c.a = 0.5f;
			image.color = c;
		}
	}
}
