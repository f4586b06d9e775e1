/*
 * Immediate-mode rate-us popup that is not a MonoBehaviour, so its owner must call OnGUI on every
 * GUI pass. The constructor loads the dialog textures and button skins from Resources and centres
 * the dialog rect on the screen size at that moment. While isShown is set, OnGUI dims the screen,
 * draws the dialog and two skinned buttons, and raises the matching event when one is clicked.
 */
using UnityEngine;

//rateus dialog
public class RateUsDialog
{

    public delegate void OnClickEvent();
    public event OnClickEvent RateUs_Button_Sure_OnClick;
    public event OnClickEvent RateUs_Button_Later_OnClick;

    private GUISkin button_sure;
    private GUISkin button_notNow;

    private Texture2D dialog;
    private Texture2D bg_transparent;

    public bool isShown = false;
    private Rect rect;

    public RateUsDialog()
    {
        this.dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Rateus", typeof(Texture2D));
        this.bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

        this.button_sure = (GUISkin)Resources.Load("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
        this.button_notNow = (GUISkin)Resources.Load("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));

        this.rect = new Rect((Screen.width / 2) - (Utils.getX(this.dialog.width) / 2), (Screen.height / 2) - (Utils.getY(this.dialog.height) / 2), Utils.getX(this.dialog.width), Utils.getY(this.dialog.height));
    }

    public void Show()
    {
        this.isShown = true;
    }

    public void Hide()
    {
        this.isShown = false;
    }

    public void OnGUI()
    {
        if (isShown)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.bg_transparent);
            GUI.DrawTexture(this.rect, this.dialog);

            GUI.skin = this.button_sure;
            // Each button takes its size from the pressed-state background texture of its skin.
            if (GUI.Button(new Rect(Utils.getX(210), Utils.getY(305), Utils.getX(this.button_sure.button.active.background.width), Utils.getY(this.button_sure.button.active.background.height)), string.Empty))
            {
                // Invoking an event with no subscribers throws NullReferenceException, so both
                // handlers must be attached before Show.
                RateUs_Button_Sure_OnClick.Invoke();
            }


            GUI.skin = this.button_notNow;
            if (GUI.Button(new Rect(Utils.getX(450), Utils.getY(305), Utils.getX(this.button_notNow.button.active.background.width), Utils.getY(this.button_notNow.button.active.background.height)), string.Empty))
            {
                RateUs_Button_Later_OnClick.Invoke();
            }

        }
    }
}
