/*
 * Button that asks AndroidBridge to restore purchases and labels itself in the current language.
 * Labels are added to a dictionary keyed by lower-case locale code in the constructor. Awake and
 * OnEnable set the title from the locale that LangMaster reports, falling back to the "en" entry
 * when the code has no label. A gate-guarded path is also present, where a true result from the
 * gate canvas triggers the same restore.
 */
using System;
using System.Collections.Generic;
using DorteTroUtils;
using UnityEngine;
using UnityEngine.UI;

public class RestorePurchasesButton : MonoBehaviour
{
	public Text m_buttonTitle;

	/// <summary>
	/// Keys must be lower case because lookups lower-case the locale; Add throws on a duplicate
	/// key, so each code may appear once.
	/// </summary>
	private Dictionary<string, string> m_buttonTexts = new Dictionary<string, string>();

	// PUBLIC:
	public void RestorePurchases()
	{
		AndroidBridge.Instance.RestorePurchases();
	}

	/// <summary>
	/// Filled in the constructor, so the table exists before Awake reads it.
	/// </summary>
	public RestorePurchasesButton()
	{
		m_buttonTexts.Add("en",     "Reload purchases");
		m_buttonTexts.Add("de",     "Käufe zurücksetzen");
		m_buttonTexts.Add("sp",     "Restablecer compras");
		m_buttonTexts.Add("fr",     "Importer achats");
		m_buttonTexts.Add("it",     "Ripristinare gli acquisti");
		m_buttonTexts.Add("nl",     "Aankopen herstellen");
		m_buttonTexts.Add("br",     "Atualizar compras");
		m_buttonTexts.Add("pt",     "Atualizar compras");
		m_buttonTexts.Add("tr",     "Alımları güncelle");
		m_buttonTexts.Add("ch",     "恢复已购买");
		m_buttonTexts.Add("tw",     "恢复已购买");
		m_buttonTexts.Add("ru",     "Восстановить покупки");
		m_buttonTexts.Add("jp",     "購入品の 復元");
		m_buttonTexts.Add("swe",    "Ladda inköp");
		m_buttonTexts.Add("swt",    "Käufe zurücksetzen");
	}

	// PRIVATE:
	private void Awake()
	{
		Debug.Log("[RestorePurchasesButton::Awake] locale: " + LangMaster.Instance.GetLocalLogoCode().ToLower());

		m_buttonTitle.text = GetButtonText();
	}

	private void OnEnable()
	{
		Debug.Log("[RestorePurchasesButton::OnEnable] locale: " + LangMaster.Instance.GetLocalLogoCode().ToLower());

		// Refreshed on each enable so a language change shows when the button reappears.
		m_buttonTitle.text = GetButtonText();
	}

	private void OnParentControlResult(bool _result)
	{
		if (_result)
		{
			AndroidBridge.Instance.RestorePurchases();
		}
	}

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

	private string GetButtonText()
	{
		// e.g. "FR" becomes "fr" and finds its entry, while a code with no entry gets the "en"
		// text.
		string locale = LangMaster.Instance.GetLocalLogoCode().ToLower();
		if(m_buttonTexts.ContainsKey(locale))
		{
			return m_buttonTexts[locale];
		}

		return m_buttonTexts["en"];
	}
}
