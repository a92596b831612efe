/*
 * Plays background music and sound effects. Start registers the instance and picks the music by
 * scene name: the battle track in "Gameplay2", the menu track in the three menu scenes. Every
 * effect goes through PlayFreeSource, which uses a fixed pool of 20 sources, and each p_ method
 * plays one clip. GS.isSoundOn controls everything: off pauses both music sources and skips
 * effects.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	//===================================================
	//Singleton
	public static SoundManager instance;


	public AudioSource sourceBattle;
	public AudioSource sourceMainMenu;


    public AudioClip BGM_Battle;
    public AudioClip BGM_UI_mainmenu;
    public AudioClip SFX_aixi_bullet_attack;
    public AudioClip SFX_aixi_bullet_skill;
    public AudioClip SFX_aixi_skill_wound;
    public AudioClip SFX_anni_bullet_attack;
    public AudioClip SFX_anni_bullet_skill;
    public AudioClip SFX_Battle_Herobuild;
    public AudioClip SFX_Battle_Herocancel;
    public AudioClip SFX_Battle_Herolvup;
    public AudioClip SFX_Battle_Itemclear;
    public AudioClip SFX_Battle_Monsterdeath;
    public AudioClip SFX_Battle_Monsterout;
    public AudioClip SFX_Battle_Targert;
    public AudioClip SFX_Battle_Teemohurt;
    public AudioClip SFX_Battle_Touchoffp;
    public AudioClip SFX_Battle_Touchon;
    public AudioClip SFX_Button_Common;
    public AudioClip SFX_gailun_attack;
    public AudioClip SFX_gailun_skill_wound;
    public AudioClip SFX_jinx_skill;
    public AudioClip SFX_lakes_bullet_attack;
    public AudioClip SFX_lakes_skill;
    public AudioClip SFX_luckylady_bullet_attack;
    public AudioClip SFX_luckylady_bullet_skill;
    public AudioClip SFX_nunu_bullet_attack;
    public AudioClip SFX_nunu_bullet_skill;
    public AudioClip SFX_tower_01_bullet_attack;
    public AudioClip SFX_xiangjiaomei_bullet_attack;
    public AudioClip SFX_xiangjiaomei_skill;


    public AudioClip SFX_bravo2;

    void Start ()
	{
		// The instance is set only in Start, so calls made before then find the field unset.
		instance = this;

        if (Application.loadedLevelName == "Gameplay2")
        {
            play_BGM_Battle();
        }
        if (Application.loadedLevelName == "Start" || Application.loadedLevelName == "SelectWorld" || Application.loadedLevelName == "SelectIndex")
        {
            play_BGM_UI_mainmenu();
        }
	}
	
	
	void Update ()
	{

    }

    /// <summary>
    /// The pool must be filled with 20 sources, because PlayFreeSource reads indices 0 to 19
    /// without checks.
    /// </summary>
    public AudioSource[] sourceList = new AudioSource[20];

    /// <summary>
    /// Only the music source that belongs to the current scene is resumed; effects play again from
    /// the next call on.
    /// </summary>
    public void setSoundOn()
    {
        GS.isSoundOn = true;
        if (Application.loadedLevelName == "Gameplay2")
        {
            sourceBattle.Play();
        } else
        {
            sourceMainMenu.Play();
        }
    }

    public void setSoundOff()
    {
        GS.isSoundOn = false;
        sourceMainMenu.Pause();
        sourceBattle.Pause();
    }

    public void play_BGM_Battle()
    {
        sourceBattle.clip = BGM_Battle;
        sourceBattle.loop = true;
        // With sound off, the clip is still set and looping, so turning sound on later can just
        // call Play.
        if (GS.isSoundOn)
            sourceBattle.Play();
        else
            pause_BGM_Battle();
    }

    public void pause_BGM_Battle()
    {
        sourceBattle.Pause();
    }

    public void play_BGM_UI_mainmenu()
    {
        sourceMainMenu.clip = BGM_UI_mainmenu;
        sourceMainMenu.loop = true;
        if (GS.isSoundOn)
            sourceMainMenu.Play();
        else
            pause_BGM_UI_mainmenu();
    }

    public void pause_BGM_UI_mainmenu()
    {
        sourceMainMenu.Pause();
    }




    /// <summary>
    /// Next pool slot to use when every source is busy; it goes up by one after each effect and
    /// wraps at 20.
    /// </summary>
    int currentIndex =0;
    bool getSourceOK;


    void PlusIndex()
    {
        currentIndex++;
        if (currentIndex >= 20)
        {
            currentIndex = 0;
        }         
    }

    /// <summary>
    /// Looks for the first source that is not playing and plays the clip there. If all 20 are busy,
    /// the clip goes to the source at currentIndex, layered on top of what it plays, since
    /// PlayOneShot does not stop the current sound. E.g. all busy with currentIndex 5: source 5
    /// plays it and the index becomes 6.
    /// </summary>
    void PlayFreeSource(AudioClip clipx)
    {
        if (GS.isSoundOn)
        {
            getSourceOK = false;
            for (int i = 0; i < 20; i++)
            {
                if (sourceList[i].isPlaying == false)
                {
                    getSourceOK = true;
                    // @note: 20 je du nghe nen ko can chia index workload
                    PlusIndex();
                    sourceList[i].PlayOneShot(clipx);
                    break;
                }
            }
            // @if all sound still playing
            if (getSourceOK == false)
            {
                sourceList[currentIndex].PlayOneShot(clipx);
                PlusIndex();
            }
        }
    }


	/// <summary>
	/// Each of these methods plays its one clip through the pool, so all effects share the sound
	/// setting and the 20-source limit.
	/// </summary>
	public void p_aixi_bullet_attack() {
        PlayFreeSource(SFX_aixi_bullet_attack);
    }

    public void p_aixi_bullet_skill() {
        PlayFreeSource(SFX_aixi_bullet_skill);
    }

    public void p_aixi_skill_wound() {
        PlayFreeSource(SFX_aixi_skill_wound);
    }

    public void p_anni_bullet_attack() {
        PlayFreeSource(SFX_anni_bullet_attack);
    }

    public void p_anni_bullet_skill() {
        PlayFreeSource(SFX_anni_bullet_skill);
    }

    public void p_Battle_Herobuild() {
        PlayFreeSource(SFX_Battle_Herobuild);
    }

    public void p_Battle_Herocancel() {
        PlayFreeSource(SFX_Battle_Herocancel);
    }

    public void p_Battle_Herolvup() {
        PlayFreeSource(SFX_Battle_Herolvup);
    }

    public void p_Battle_Itemclear() {
        PlayFreeSource(SFX_Battle_Itemclear);
    }

    public void p_Battle_Monsterdeath() {
        PlayFreeSource(SFX_Battle_Monsterdeath);
    }

    public void p_Battle_Monsterout() {
        PlayFreeSource(SFX_Battle_Monsterout);
    }

    public void p_Battle_Targert() {
        PlayFreeSource(SFX_Battle_Targert);
    }

    public void p_Battle_Teemohurt() {
        PlayFreeSource(SFX_Battle_Teemohurt);
    }

    public void p_Battle_Touchoffp() {
        PlayFreeSource(SFX_Battle_Touchoffp);
    }

    public void p_Battle_Touchon() {
        PlayFreeSource(SFX_Battle_Touchon);
    }

    public void p_Button_Common() {
        PlayFreeSource(SFX_Button_Common);
    }

    public void p_gailun_attack() {
        PlayFreeSource(SFX_gailun_attack);
    }

    public void p_gailun_skill_wound() {
        PlayFreeSource(SFX_gailun_skill_wound);
    }

    public void p_jinx_skill() {
        PlayFreeSource(SFX_jinx_skill);
    }

    public void p_lakes_bullet_attack() {
        PlayFreeSource(SFX_lakes_bullet_attack);
    }

    public void p_lakes_skill() {
        PlayFreeSource(SFX_lakes_skill);
    }

    public void p_luckylady_bullet_attack() {
        PlayFreeSource(SFX_luckylady_bullet_attack);
    }

    public void p_luckylady_bullet_skill() {
        PlayFreeSource(SFX_luckylady_bullet_skill);
    }

    public void p_nunu_bullet_attack() {
        PlayFreeSource(SFX_nunu_bullet_attack);
    }

    public void p_nunu_bullet_skill() {
        PlayFreeSource(SFX_nunu_bullet_skill);
    }

    public void p_tower_01_bullet_attack() {
        PlayFreeSource(SFX_tower_01_bullet_attack);
    }

    public void p_xiangjiaomei_bullet_attack() {
        PlayFreeSource(SFX_xiangjiaomei_bullet_attack);
    }

    public void p_xiangjiaomei_skill()
    {
        PlayFreeSource(SFX_xiangjiaomei_skill);
    }


    public void p_bravo2()
    {
        PlayFreeSource(SFX_bravo2);
    }
}
