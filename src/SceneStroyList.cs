/*
 * Drives the story list screen. Init prepares the girl carousel and both description pages, then
 * starts looping background music. Run advances the carousel animation each call, and OpenDesc
 * shows the description page that matches a game ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneStroyList : MonoBehaviour
{
    public SceneStroyListGirlList girlList;
    public SceneStroyListDescPage yjDescPage;
    public SceneStroyListDescPage ykqDescPage;

    public AudioClip bgMusic;
    private AudioSource audioSource;

    public void Init()
    {
        girlList.Init();
        yjDescPage.Init();
        ykqDescPage.Init();

        // A new AudioSource is added on every Init call, and its volume is read once here from the
        // music setting.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
        audioSource.loop = true;
        if (bgMusic != null)
        {
            audioSource.clip = bgMusic;
            audioSource.Play();
        }
        
    }

    public void Destroy()
    {

    }

    public void Run(float _time)
    {
        if (girlList != null)
        {
            girlList.Run(_time);
        }
    }

    public void UpdateUi()
    {
        girlList.UpdateUi();
    }

    public void OpenDesc(int _gameID)
    {
        // Both pages close first so that at most one is open; an ID of neither kind leaves both
        // closed.
        yjDescPage.Close();
        ykqDescPage.Close();
        if (MyGirl.dataMgr.stroy.IsYJ(_gameID))
        {
            yjDescPage.Open();
        }
        else if (MyGirl.dataMgr.stroy.IsYKQ(_gameID))
        {
            ykqDescPage.Open();
        }
    }
}
