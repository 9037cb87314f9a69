/*
 * Runs a timed boxing tutorial that teaches the jab, cross, left uppercut and right uppercut in
 * that order. Each start method shows its buttons and instruction. The matching performed handler
 * hides them, praises the player and uses Invoke to schedule the next step three seconds later.
 * The last handler sets FINISHED and leads to two closing messages, after which the instruction
 * panel is hidden. The state field and each handler's guard decide which inputs are accepted.
 */
using UnityEngine;
using DG.Tweening;

public class TutorialMenuManager : MonoBehaviour {

    public GameObject crossButton;
    public GameObject leftJabButton;
    public GameObject upperCutRightWidget;
    public GameObject upperCutLeftWidget;
    public GameObject closeButton;
    public GameObject leftActionButton;
    public GameObject rightActionButton;

    public UILabel instructionLabel;
    /// <summary>
    /// Holds JAB, the enum's zero value, until startForJab sets it explicitly.
    /// </summary>
    private TutorialState state;
    /// <summary>
    /// Seconds between steps; Invoke takes a float, so 3 becomes 3.0, and the panel timeout of
    /// twice this value is 6 seconds.
    /// </summary>
    private int delayBetweenNextAction = 3;
    
    void Awake()
    {
        crossButton.SetActive(false);
        leftJabButton.SetActive(false);
        upperCutRightWidget.SetActive(false);
        upperCutLeftWidget.SetActive(false);
        closeButton.SetActive(false);
        leftActionButton.SetActive(false);
        rightActionButton.SetActive(false);

        // The first step appears 6 seconds after the menu wakes, and every widget stays hidden
        // until then.
        Invoke("startForJab", 6.0f);
        // The label's English text serves as the localization key, and reloading the current
        // language lets UILocalize replace it with the translation. Every text change below
        // repeats this pair of steps.
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
    }
    
    private void startForJab()
    {
        state = TutorialState.JAB;
        leftActionButton.SetActive(true);
        leftJabButton.SetActive(true);
        instructionLabel.text = "Tap, To Perform Jab!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        // Restarts the typewriter so the new line is typed out from its first character.
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }
    
    private void jabPerformed()
    {
        // Ignored once FINISHED or during the left-uppercut step; in any other state, including
        // before the first step appears, it counts as a jab and schedules the cross.
        if(state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_LEFT)
        {
            return;
        }

        leftJabButton.SetActive(false);
        leftActionButton.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);

        animateLabel();
        Invoke("startForCross", delayBetweenNextAction);
    }
    
    private void startForCross()
    {
        state = TutorialState.CROSS;
        rightActionButton.SetActive(true);
        crossButton.SetActive(true);
        instructionLabel.text = "Tap, To Perform Cross!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }
    
    private void crossPerformed()
    {
        // Ignored once FINISHED or during the right-uppercut step; otherwise it schedules the left
        // uppercut.
        if(state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT)
        {
            return;
        }

        rightActionButton.SetActive(false);
        crossButton.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();

        animateLabel();
        Invoke("startForUpperCutLeft", delayBetweenNextAction);
    }
    
    private void startForUpperCutLeft()
    {
        state = TutorialState.UPPER_CUT_LEFT;
        leftActionButton.SetActive(true);
        upperCutLeftWidget.SetActive(true);
        instructionLabel.text = "Swipe, To Perform Upper Cut Left!";
        
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }
    
    private void upperCutLeftPerformed()
    {
        // Ignored once FINISHED or during the jab step.
        if(state == TutorialState.FINISHED || state == TutorialState.JAB)
        {
            return;
        }
        
        leftActionButton.SetActive(false);
        upperCutLeftWidget.SetActive(false);
        instructionLabel.text = "Great!!!";
        
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);

        animateLabel();
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();

        Invoke("startForUpperCutRight", delayBetweenNextAction);
    }
    
    private void startForUpperCutRight()
    {
        state = TutorialState.UPPER_CUT_RIGHT;
        rightActionButton.SetActive(true);
        upperCutRightWidget.SetActive(true);
        instructionLabel.text = "Swipe, To Perform Upper Cut Right!";
        
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    private void upperCutRightPerformed()
    {
        // Ignored once FINISHED or during the cross step.
        if(state == TutorialState.FINISHED || state == TutorialState.CROSS)
        {
            return;
        }

        rightActionButton.SetActive(false);
        upperCutRightWidget.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);

        animateLabel();
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        // From here on, FINISHED makes every performed handler return early.
        state = TutorialState.FINISHED;
        Invoke("endOfTutorialMessage", delayBetweenNextAction);
    }
    
    private void endOfTutorialMessage()
    {
        instructionLabel.text = "Thats it for NOW !!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        // Both action buttons come back for practice after the guided steps.
        leftActionButton.SetActive(true);
        rightActionButton.SetActive(true);
        Invoke("displayPracticeMessage", delayBetweenNextAction);
    }
    
    private void displayPracticeMessage()
    {
        instructionLabel.text = "Do some practice and get your hands on";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        closeButton.SetActive(true);

        // After 6 seconds the label's parent object is hidden.
        Invoke("distroyInstructionPanel", delayBetweenNextAction * 2);
    }
    
    private void distroyInstructionPanel()
    {
        instructionLabel.gameObject.transform.parent.gameObject.SetActive(false);
    }
    
    private void animateLabel()
    {
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the unlock and the scene load still run from
    /// this object.
    /// </summary>
    public void closeButtonCliced()
    {
        Destroy(transform.root.gameObject);
        GameConstants.unlockItem("Tutorial");
        ControllerScript.LoadMainMenuScene();
    }
    
    public void settingButtonCliced()
    {
        Instantiate(InstantiateMenuManager.instance.settingMenu);
    }

    /// <summary>
    /// The numeric values do not follow the teaching order (right is 2, left is 3); the code here
    /// only compares them for equality.
    /// </summary>
    private enum TutorialState
    {
        JAB = 0,
        CROSS = 1,
        UPPER_CUT_RIGHT = 2,
        UPPER_CUT_LEFT = 3,
        FINISHED = 4
    }
}
