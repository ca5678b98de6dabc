/*
 * Gives static access to one component of type T. The first access searches the scene, and if no T
 * exists it creates a named GameObject carrying T. While the cached instance stays alive, later
 * calls return it without searching. isExisting reports whether the cache is set, without creating
 * anything.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance = null;
	private static object _lock = new object();
	
	public static T Instance
	{
		get
		{
			lock (_lock)
			{
				if (_instance == null)
				{
					_instance = (T) FindObjectOfType(typeof (T));

					// When more than one T exists, an error is logged and the one found first is
					// still returned.
					if (FindObjectsOfType(typeof (T)).Length > 1)
					{
						Debug.LogError("[Singleton] error " + typeof (T).ToString() + " too manu: " + FindObjectsOfType(typeof(T)).Length);
						return _instance;
					}

					if (_instance == null)
					{
						GameObject singleton = new GameObject();
						_instance = singleton.AddComponent<T>();
						singleton.name = "(singleton) " + typeof (T).ToString();

						Debug.Log("[Singleton] An instance of " + typeof (T) +
							" is needed in the scene, so '" + singleton +
							"' was created");
					}
				}
				
				return _instance;
			}
		}
	}

	public static bool isExisting
	{
		get { return _instance !=null; }
	}
}
