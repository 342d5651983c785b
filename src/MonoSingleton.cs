using UnityEngine;

/// <summary>
/// The scene's T; where the scene has none, a new object holding one.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T Instance
	{
		get
		{
			T instance = FindObjectOfType<T>();
			if(instance == null)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
