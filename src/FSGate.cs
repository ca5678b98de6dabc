using UnityEngine;
using UnityEngine.UI;

namespace DorteTroUtils
{
	/// <summary>
	/// Parental gate: a multiplication to answer before a purchase. Calls back once, then closes.
	/// </summary>
	public class FSGate : MonoBehaviour
	{
		public Text m_Question;
		public System.Action<bool> ResultCallback;

		int m_Answer;

		void Start()
		{
			int a = Random.Range(2, 10);
			int b = Random.Range(2, 10);
			m_Answer = a * b;
			m_Question.text = a + " x " + b + " = ?";
		}

		/// <summary>
		/// A UI event: the typed answer.
		/// </summary>
		public void Answer(string answer)
		{
			Close(answer == m_Answer.ToString());
		}

		void Close(bool result)
		{
			if (ResultCallback != null)
				ResultCallback(result);
			Destroy(gameObject);
		}
	}
}
