/*
 * Runs the menus and pausing: buttons play a click sound, then load a scene or quit, and Escape
 * toggles a pause that shows pauseMenuUI and sets Time.timeScale to 0. GameIsPaused is static, so
 * every instance shares it. The music volume is read from PlayerPrefs in Start, changed by
 * setVolume, and every frame copied to AudioSource and saved back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class starGame : MonoBehaviour
{
    public static bool GameIsPaused = false;

    public GameObject pauseMenuUI;

    public AudioSource MenuAudio;

    public AudioClip ClickSound;

    private float MusicVolume = 1f;

    public AudioMixer audioMixer;

    public AudioSource AudioSource;

    void Start()
    {
        // Uses 1 when no "volume" key has been saved yet.
        MusicVolume = PlayerPrefs.GetFloat("volume", MusicVolume);
        // A scene left paused or ended (time scale 0) must not start frozen.
        Resume();
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("paused");
            if (GameIsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }

        AudioSource.volume = MusicVolume;
        // Saving every frame keeps the latest setVolume value for the next Start.
        PlayerPrefs.SetFloat("volume", MusicVolume);
    }

    public void PlayGame()
    {
        MenuAudio.PlayOneShot(ClickSound, 1f);
        // From build index 0 this loads build index 1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void QuitGame()
    {
        MenuAudio.PlayOneShot(ClickSound, 1f);
        Application.Quit();
    }
    
    public void Restart()
    {
        MenuAudio.PlayOneShot(ClickSound, 1f);
        SceneManager.LoadScene("Andy");
    }

    public void mainMenu()
    {
        MenuAudio.PlayOneShot(ClickSound, 1f);
        SceneManager.LoadScene("start");
    }

    public void quit()
    {
        MenuAudio.PlayOneShot(ClickSound, 1f);
        Application.Quit();
    }
    public void level1Win()
    {
        
    }

    public void sound()
    {
        MenuAudio.PlayOneShot(ClickSound, 1f);
    }
    
   
    
    /// <summary>
    /// Does the same as Resume and also plays the click sound.
    /// </summary>
    public void ResumeButton() {
        MenuAudio.PlayOneShot(ClickSound, 1f);
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
   
    void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
    void Pause()
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
    }

    public void setVolume(float volume)
    {
        // The value passed in is used both for the mixer parameter and for AudioSource.volume.
        audioMixer.SetFloat("Volume", volume);
        MusicVolume = volume;
    }

    public void Level2()
    {
        MenuAudio.PlayOneShot(ClickSound, 1f);
        SceneManager.LoadScene("AndyLevel2");
    }

    public void TutorialLevel()
    {
        MenuAudio.PlayOneShot(ClickSound, 1f);
        SceneManager.LoadScene("Tut Level");
    }
}
