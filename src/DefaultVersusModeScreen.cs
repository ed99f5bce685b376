/*
 * When shown, the versus screen highlights its first selectable option and queues music and a load
 * sound after a short delay, optionally stopping earlier sound effects; each fixed update runs the
 * default navigation with GoToMainMenu as its callback.
 */
using UnityEngine;

public class DefaultVersusModeScreen : VersusModeScreen 
{
    public AudioClip onLoadSound;
    public AudioClip music;
    public float delayBeforePlayingMusic = 0.1f;
    public AudioClip selectSound;
    public AudioClip cancelSound;
    public AudioClip moveCursorSound;
    public bool stopPreviousSoundEffectsOnLoad;

    public override void DoFixedUpdate() 
    {
        base.DoFixedUpdate();
        var parentScreen = (UFEScreen) this;
        parentScreen.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
    }

    public override void OnShow()
    {
        base.OnShow();
        // Highlighting the first selectable gives cursor navigation a starting option.
        var topSelectable = this.FindFirstSelectable();
		this.HighlightOption(topSelectable);
        if (music != null)
        {
            UFE.DelayLocalAction(() => { UFE.PlayMusic(music); },delayBeforePlayingMusic);
        }
        if (stopPreviousSoundEffectsOnLoad)
        {
            UFE.StopSounds();
        }
        if (onLoadSound != null)
        {
            UFE.DelayLocalAction(() => { UFE.PlaySound(onLoadSound); }, delayBeforePlayingMusic);
        }
    }
}
