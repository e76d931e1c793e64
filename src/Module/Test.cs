/*
 * Marks its own object and every root object present at Start to survive scene loads. On each
 * scene load it starts a coroutine that waits for the end of the frame.
 */
using UnityEngine;
using System.Collections;

namespace Module
{
	public class Test : MonoBehaviour
	{
		private void Start()
		{
			DontDestroyOnLoad(gameObject);

			foreach (var go in FindObjectsOfType<GameObject>())
			{
				if (go.transform.parent == null)
					DontDestroyOnLoad(go);
			}

			Game.OnSceneLoad += () => StartCoroutine(Business());
		}

		private IEnumerator Business()
		{
			yield return new WaitForEndOfFrame();
		}

		private void OnGUI()
		{
		}
	}
}
