/*
 * Drives the recording buttons: each instance has a mode that OnClick uses to pick an action, and
 * the visibility of onButton decides the recording flag stored on Game. Recording reads
 * onButton.activeSelf, so every caller here sets button visibility first. Start clears both
 * support flags, so it hides the show, on, off and replay buttons and, when onButton is assigned,
 * switches recording off through Recording.
 */
using UnityEngine;

public class EveryplayManager : MonoSingleton<EveryplayManager>
{
    public enum MODE
    {
        ON,
        OFF,
        REPLAY,
        SHOW
    }

    public GameObject onButton;
    public GameObject offButton;
    public GameObject replayButton;
    public GameObject showButton;

    public MODE mode;

    /// <summary>
    /// Set by OnReplay or OnShow and cleared in LateUpdate, so a second press in the same frame
    /// returns early.
    /// </summary>
    private bool mIsPressedInFrame;
    private bool mIsSupportedEveryplay;
    private bool mIsRecordingSupportedEveryplay;

    private void Start()
    {
        mIsSupportedEveryplay = false;
        mIsRecordingSupportedEveryplay = false;
        if ( mIsSupportedEveryplay && mIsRecordingSupportedEveryplay )
        {
            Debug.Log("### Everyplay is supported.");
            if ( showButton != null ) showButton.SetActive(true);
            Game game = Game.GetInstance();
            if ( game.IsRecording() )
            {
                if ( onButton != null ) onButton.SetActive(true);
                if ( offButton != null ) offButton.SetActive(false);
                if ( replayButton != null ) replayButton.SetActive(true);
                Recording();
            }
            else
            {
                if ( onButton != null ) onButton.SetActive(false);
                if ( offButton != null ) offButton.SetActive(true);
                if ( replayButton != null ) replayButton.SetActive(false);
                Recording();
            }

            
        }
        else
        {
            if ( showButton != null ) showButton.SetActive(false);
            Debug.Log("### Sorry. Everyplay is not supported.");
            if ( onButton != null ) onButton.SetActive(false);
            if ( offButton != null ) offButton.SetActive(false);
            if ( replayButton != null ) replayButton.SetActive(false);
            Recording();
        }
    }

    private void Update()
    {
    }

    private void LateUpdate()
    {
        mIsPressedInFrame = false;
    }

    /// <summary>
    /// True only when both support flags are set.
    /// </summary>
    public bool IsSupported()
    {
        return mIsSupportedEveryplay && mIsRecordingSupportedEveryplay;
    }

    /// <summary>
    /// Called by name as a click message; mode picks which handler runs.
    /// </summary>
    private void OnClick()
    {
        switch ( mode )
        {
        case MODE.ON:
            OnClickOn();
            break;

        case MODE.OFF:
            OnClickOff();
            break;

        case MODE.REPLAY:
            OnReplay();
            break;

        case MODE.SHOW:
            OnShow();
            break;
        }
    }

    /// <summary>
    /// Hides onButton, so Recording then turns recording off; OnClickOff does the reverse and turns
    /// it on.
    /// </summary>
    private void OnClickOn()
    {
        Debug.Log("### EveryplayManager OnClickOn called.");
        if ( onButton != null ) onButton.SetActive(false);
        if ( offButton != null ) offButton.SetActive(true);
        if ( replayButton != null ) replayButton.SetActive(false);
        Recording();
    }

    private void OnClickOff()
    {
        Debug.Log("### EveryplayManager OnClickOff called.");
        if ( onButton != null ) onButton.SetActive(true);
        if ( offButton != null ) offButton.SetActive(false);
        if ( replayButton != null ) replayButton.SetActive(true);
        Recording();
    }

    private void Recording()
    {
        if ( onButton != null )
        {
            Game game = Game.GetInstance();
            // Recording is on exactly while onButton is active; with no onButton nothing changes.
            game.SetRecording(onButton.activeSelf);
            Debug.Log("### EveryplayManager IsRecording=" + game.IsRecording());
        }
    }

    private void OnReplay()
    {
        Debug.Log("### EveryplayManager OnReplay called.");
        if ( mIsPressedInFrame )
        {
            return;
        }
        mIsPressedInFrame = true;
    }

    private void OnShow()
    {
        if ( mIsPressedInFrame )
        {
            return;
        }
        mIsPressedInFrame = true;
    }
}
