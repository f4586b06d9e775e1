/*
 * Shows a result panel for a finished game and fills in its text labels. Start finds the two
 * backgrounds, both buttons and four TextMesh labels by child name, so Show and the setters rely
 * on Start having run and on those children existing. Show picks the complete or failed background
 * from its flag, and Hide deactivates the whole panel.
 */
using UnityEngine;

public class GameOverDialog : MonoBehaviour {

    public DialogButton nextButton;
    public DialogButton restartButton;

    private GameObject bg_fail;
    private GameObject bg_complete;
    private TextMesh text_headshot_value;
    private TextMesh text_reward_value;
    private TextMesh text_target_objective;
    private TextMesh text_total_points_value;
    private int headshots;
    // Use this for initialization
    void Start()
    {

        bg_fail = transform.FindChild("gameover_failed_bg").gameObject;
        bg_complete = transform.FindChild("gameover_complete_bg").gameObject;

        // These lookups overwrite any buttons assigned to the public fields in the Inspector.
        nextButton = transform.FindChild("gameover_button_next").GetComponent<DialogButton>();
        restartButton = transform.FindChild("gameover_button_restart").GetComponent<DialogButton>();

        text_headshot_value = transform.FindChild("text_headshot_value").GetComponent<TextMesh>();
        text_reward_value = transform.FindChild("text_reward_value").GetComponent<TextMesh>();
        text_target_objective = transform.FindChild("text_target_objective").GetComponent<TextMesh>();
        text_total_points_value = transform.FindChild("text_total_points_value").GetComponent<TextMesh>();
    }


    public void Show(bool success)
    {
        gameObject.SetActive(true);

        // Both backgrounds are switched off first, so exactly one stays on whatever the previous
        // call showed.
        bg_fail.SetActive(false);
        bg_complete.SetActive(false);
        if (success)
        {
            bg_complete.SetActive(true);
        }
        else
        {
            bg_fail.SetActive(true);
        }

        // The restart button is shown for either outcome, and nextButton is left unchanged.
        restartButton.gameObject.SetActive(true);

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }


    public void SetHeadshotText(int value)
    {
        // Appending an empty string turns the number into text, so 12 becomes "12".
        text_headshot_value.text = value + string.Empty;
    }

    public int GetHeadshots()
    {
        return headshots;
    }

    public void SetRewardValue(string value)
    {
        text_reward_value.text = value ;
    }
    public void SetTargetObjectiveText(string value)
    {
        text_target_objective.text = value ;
    }
    public void SetTotalPoints(string value)
    {
        text_total_points_value.text = value ;
    }


}
