using UnityEngine;

/// <summary>
/// The current language: logo code, localized voice paths and dialog texts. The chosen language and the
/// run count are kept in PlayerPrefs; the first LangMaster is kept across scene loads.
/// </summary>
public class LangMaster : Singleton<LangMaster> {

	public enum eLocales {
		en, de, sp, fr, it, nl, br, pt, tr, ch, tw, ru, jp, swe, swt
	}

	const string LOCALE_KEY		= "lang_locale";
	const string RUN_COUNT_KEY	= "lang_run_count";

	// Rate-me dialog texts (body, rate, cancel) per locale; en keeps xCodeBridge's defaults.
	static readonly string[][] s_DlgTexts = {
		null,
		new string[] { "Du magst unsere App? Bring uns mit 5 Sternen zum Lächeln!", "App bewerten", "Abbrechen" },
		new string[] { "¿Te gusta nuestra app? ¡Haznos sonreír con 5 estrellas!", "Valorar app", "Cancelar" },
		new string[] { "Vous aimez notre app ? Faites-nous sourire avec 5 étoiles !", "Noter l'app", "Annuler" },
		new string[] { "Ti piace la nostra app? Facci sorridere con 5 stelle!", "Valuta l'app", "Annulla" },
		new string[] { "Vind je onze app leuk? Maak ons blij met 5 sterren!", "App beoordelen", "Annuleren" },
		new string[] { "Você adora nosso app? Faça a gente sorrir com 5 estrelas!", "Avaliar app", "Cancelar" },
		new string[] { "Gosta da nossa app? Faça-nos sorrir com 5 estrelas!", "Avaliar app", "Cancelar" },
		new string[] { "Uygulamamızı sevdin mi? 5 yıldızla bizi gülümset!", "Uygulamayı değerlendir", "İptal" },
		new string[] { "喜欢我们的应用吗？给我们五颗星吧！", "评价应用", "取消" },
		new string[] { "喜歡我們的應用程式嗎？給我們五顆星吧！", "評分", "取消" },
		new string[] { "Вам нравится наше приложение? Порадуйте нас 5 звёздами!", "Оценить", "Отмена" },
		new string[] { "このアプリが好きですか？星5つで応援してください！", "評価する", "キャンセル" },
		new string[] { "Gillar du vår app? Gör oss glada med 5 stjärnor!", "Betygsätt appen", "Avbryt" },
		new string[] { "Gfallt dir üsi App? Mach eus mit 5 Stärn e Freud!", "App bewärte", "Abbräche" },
	};

	eLocales	m_Locale = eLocales.en;
	int			m_RunCount;

	/// <summary>
	/// How many runs came before this one; 0 on the first.
	/// </summary>
	public int runCount {
		get { return m_RunCount; }
	}

	void Awake () {
		// A LangMaster of a later scene load leaves the kept one in charge.
		if ( Instance != this ) {
			Destroy( gameObject );
			return;
		}
		DontDestroyOnLoad( gameObject );

		m_Locale = (eLocales)PlayerPrefs.GetInt( LOCALE_KEY, (int)eLocales.en );
		m_RunCount = PlayerPrefs.GetInt( RUN_COUNT_KEY, 0 );
		PlayerPrefs.SetInt( RUN_COUNT_KEY, m_RunCount + 1 );
	}

	public void SetLang( eLocales locale, bool save ) {
		m_Locale = locale;
		if ( save )
			PlayerPrefs.SetInt( LOCALE_KEY, (int)locale );
	}

	public string GetLocalLogoCode() {
		return m_Locale.ToString();
	}

	public string GetFullSoundAssetStr( string assetName ) {
		return "event:/VO/" + GetLocalLogoCode() + "/" + assetName;
	}

	public void GetDlgTexts( ref string body, ref string rate, ref string cancel ) {
		string[] texts = s_DlgTexts[ (int)m_Locale ];
		if ( texts == null ) return;

		body = texts[0];
		rate = texts[1];
		cancel = texts[2];
	}
}
