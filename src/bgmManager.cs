using UnityEngine;

/// <summary>
/// Background music on "BGM". One instance survives scene loads; a later copy destroys itself.
/// </summary>
public class bgmManager : MonoBehaviour {

	private static bgmManager instance;
	private AudioSource music;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		music = GetComponent<AudioSource>();
		DontDestroyOnLoad(gameObject);
	}

	public void bgmPlay() {
		music.Play();
	}

	public void bgmStop() {
		music.Stop();
	}
}
