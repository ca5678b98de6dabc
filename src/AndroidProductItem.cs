/*
 * Touchable product tile in the scene that stays locked until its product, or all products, are
 * reported purchased through AndroidBridge. Awake clips the board's sprites at the collider's top
 * edge and subscribes to purchase changes. If the product is already owned, it unlocks at once
 * without animation. A later purchase unlocks with particles and a board animation, and LateUpdate
 * hides the tile once both particle systems finish. Touching a locked tile in select mode opens
 * the gate canvas, and a true result from the gate asks the bridge to buy the product.
 */
using UnityEngine;
using DorteTroUtils;

public class AndroidProductItem : Touchable
{
	public const float ANIMATION_SPEED =                1.5f;

	public string m_productId;
	public GameObject[] m_characterObjects;
	public ParticleSystem m_leftParticles;
	public ParticleSystem m_rightParticles;
	public string m_animationTrigger;
	public GameObject m_board;

	/// <summary>
	/// Set once by Unlock and never cleared here; after that, a second unlock is a no-op and touch
	/// release no longer opens the gate.
	/// </summary>
	private bool m_unlocked;

	// PUBLIC:
	public override void ToucheOn(InputMaster.ATouch _touch, Vector3 _touchPos)
	{
	}

	public override void ToucheOff(InputMaster.ATouch _touch)
	{
		if (!Singleton<MenuMaster>.Instance.isSelectMode)
		{
			return;
		}

		if (!m_unlocked)
		{
			OpenParentControl();
		}
	}

	// PRIVATE:
	private void Awake()
	{
		if (m_leftParticles != null)
		{
			// emission is a struct handle, but setting enabled on this local copy still updates
			// the particle system.
			var emission = m_leftParticles.emission;
			emission.enabled = true;
		}
		if (m_rightParticles != null)
		{
			var emission = m_rightParticles.emission;
			emission.enabled = true;
		}

		BoxCollider box = gameObject.GetComponent<BoxCollider>();
		if (box != null && m_board != null)
		{
			Vector4 clipPoint = new Vector4();
			clipPoint.x = 0.0f;
			// World-space y of the collider's top edge, ignoring scale: position y 2, center y 0.5
			// and size y 3 give 2 + 0.5 + 1.5 = 4, passed as _clipPoint to each direct child
			// sprite's material.
			clipPoint.y = (transform.position.y + box.center.y) + (box.size.y * 0.5f);
			clipPoint.z = 0.0f;
			clipPoint.w = 0.0f;

			for (int i = 0; i < m_board.transform.childCount; i++)
			{
				Transform child = m_board.transform.GetChild(i);
				if (child != null)
				{
					SpriteRenderer renderer = child.GetComponent<SpriteRenderer>();
					if (renderer != null)
					{
						renderer.material.SetVector("_clipPoint", clipPoint);
					}
				}
			}
		}

		// Subscribes before the first ownership check, so a purchase reported later still unlocks
		// the tile with animation.
		AndroidBridge.Instance.OnPurchasesChanged += OnPurchasesChanged;

		if (AndroidBridge.Instance.IsProductPurchased(m_productId) || AndroidBridge.Instance.IsAllProductsPurchased())
		{
			Unlock(false);
		}
	}

	private void LateUpdate()
	{
		// Hiding waits for both particle systems to die; if either reference is unset, the tile
		// stays visible after an animated unlock.
		if (m_unlocked && m_leftParticles != null && !m_leftParticles.IsAlive(true) &&  m_rightParticles != null && !m_rightParticles.IsAlive(true))
		{
			gameObject.SetActive(false);
		}
	}

	#region Callbacks

	private void OnPurchasesChanged()
	{
		if (AndroidBridge.Instance.IsProductPurchased(m_productId) || AndroidBridge.Instance.IsAllProductsPurchased())
		{
			Unlock(true);
		}
	}

	#endregion

	private void Unlock(bool _animated)
	{
		// Repeated purchase events call this again, and the flag turns those later calls into
		// no-ops.
		if (m_unlocked)
		{
			return;
		}
		m_unlocked = true;
		ActivateCharacter();
		if (_animated)
		{
			DisableTouch();
			RunParticles();
			RunAnimation();
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	private void DisableTouch()
	{
		BoxCollider collider = gameObject.GetComponent<BoxCollider>();
		if (collider != null)
		{
			collider.enabled = false;
		}
	}

	private void RunParticles()
	{
		if (m_leftParticles != null)
		{
			m_leftParticles.Play();
		}
		if (m_rightParticles != null)
		{
			m_rightParticles.Play();
		}
	}

	private void RunAnimation()
	{
		// Without a board or trigger name only the animation is skipped; characters and particles
		// are still handled by Unlock.
		if (m_board == null || m_animationTrigger == null)
		{
			return;
		}

		Animator animator = m_board.GetComponent<Animator>();
		if (animator != null)
		{
			animator.speed = ANIMATION_SPEED;
			animator.SetTrigger(m_animationTrigger);
		}
	}

	private void ActivateCharacter()
	{
		if (m_characterObjects != null)
		{
			foreach (GameObject obj in m_characterObjects)
			{
				obj.SetActive(true);
			}
		}
	}

	private void OnParentControlResult(bool _result)
	{
		// A true result only starts the purchase; the unlock itself comes later through
		// OnPurchasesChanged.
		if (_result)
		{
			AndroidBridge.Instance.PurchaseProduct(m_productId);
		}
	}

	private void OpenParentControl()
	{
		// Each call instantiates a fresh gate canvas from Resources and moves it last among its
		// siblings so it draws on top.
		GameObject gateCanvas = GameObject.Instantiate(Resources.Load("GateCanvas", typeof(GameObject))) as GameObject;
		gateCanvas.transform.SetAsLastSibling();
		FSGate gate = gateCanvas.GetComponent<FSGate>();
		if (gate != null)
		{
			gate.ResultCallback = OnParentControlResult;
		}
	}
}
