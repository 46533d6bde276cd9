/*
 * Keeps one music player alive across scene loads and, every frame, switches its clip to match the
 * active scene's name: Home, Tutorial1, or either Classico or Infinity. Awake keeps a single
 * instance and takes the AudioSource from the same object if none was assigned. Start begins
 * playback, and PlayClip is the one place where the clip is swapped and restarted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioThemeManager : MonoBehaviour
{
     public AudioClip themeBS;
     public AudioClip tutorialBS;
     public AudioClip phaseBS;
     public AudioSource _audioSource;

    //propriedade apenas de get para poder acessar na music
    public AudioSource AudioSource
    {
        get { return _audioSource; }
    }


    public static AudioThemeManager instance { get; private set; }
    void Awake()
    {
        // A second copy that arrives with a reloaded scene destroys itself, so the first copy
        // keeps playing without a restart.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);

        if (!_audioSource)
        {
            _audioSource = GetComponent<AudioSource>();
        }
    }

    void Start()
    {
        // This plays whatever clip is assigned in the inspector; Update then replaces it on the
        // first frame if the scene needs a different one.
        _audioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {

        if (SceneManager.GetActiveScene().name == "Home")
        {
            // Comparing with the current clip means PlayClip runs only on the first frame in a new
            // scene, not on every frame. Scenes with any other name leave the playing clip
            // untouched.
            if (_audioSource.clip != themeBS)
            {
                PlayClip(themeBS);
            }

        }
        else if (SceneManager.GetActiveScene().name == "Tutorial1")
        {
            if (_audioSource.clip != tutorialBS)
            {
                PlayClip(tutorialBS);
            }
        }
        else
        {
            if (SceneManager.GetActiveScene().name == "Classico" || SceneManager.GetActiveScene().name == "Infinity")
            {
                if (_audioSource.clip != phaseBS)
                {
                    PlayClip(phaseBS);
                }
            }
        }
    }

    public void PlayClip(AudioClip clip)
    {
        _audioSource.clip = clip;
        _audioSource.Play();
    }
}
