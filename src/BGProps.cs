using UnityEngine;

/// <summary>
/// Background props: each child is one prop group; only the chosen one is shown.
/// </summary>
public class BGProps : MonoBehaviour {

	public void spawnProps(int index) {
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(i == index);
		}
	}
}
