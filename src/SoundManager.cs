/*
 * Keeps one SoundManager alive across scenes. MainMenu finds it by name and mutes or unmutes its
 * AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    static SoundManager _Instance;

    void Awake()
    {
        if (!_Instance)
            _Instance = this;

        else
            Destroy(this.gameObject);

        DontDestroyOnLoad(this.gameObject);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
