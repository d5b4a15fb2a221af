/*
 * Keeps a single sound-effect controller alive across scene loads and plays effects through the
 * AudioSource on the object named SFX, looking that object up by name again in most methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class sfxmanager : MonoBehaviour
{
    public AudioSource _audio;
    public float volume;
    public float fadeDelay = 2.0f;
    private static sfxmanager instance;

    // Use this for initialization
    void Awake()
    {
        // A newer copy replaces the earlier one: the old instance's object is destroyed and this
        // one is kept.
        if (instance)
        {
            Destroy(instance.gameObject);
        }

        instance = this;
        _audio = GameObject.Find("SFX").GetComponent<AudioSource>();

        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        _audio = GameObject.Find("SFX").GetComponent<AudioSource>();

        _audio.volume = volume;
    }
    public void setVolume()
    {
        _audio = GameObject.Find("SFX").GetComponent<AudioSource>();
        Slider sf = GameObject.Find("sfxSlider").GetComponent<Slider>();
        // The slider sets AudioListener.volume, which scales all audio, while the SFX source
        // itself gets the volume field.
        AudioListener.volume = sf.value;
        _audio.volume = volume;
    }
    public void sfxPlay()
    {
        _audio = GameObject.Find("SFX").GetComponent<AudioSource>();
        _audio.Play();
    }
    // Update is called once per frame
    void Update()
    {
        if (_audio == null)
        {
            _audio = GameObject.Find("SFX").GetComponent<AudioSource>();
        }
    }
}
