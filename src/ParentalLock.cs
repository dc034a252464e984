/*
 * Shows a simple arithmetic question as a parental gate and checks digits entered one at a time
 * against its answer. While the panel is shown, the main menu camera swipe and menu buttons are
 * disabled, and outcomes are reported through onAnswerCorrect and onAnswerIncorrect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alverix;

public class ParentalLock : MonoBehaviour
{
    [SerializeField] private GameObject parentalUI;
    [SerializeField] private Text inputField;
    [SerializeField] private Text questionText;
    [SerializeField] private MainMenuCameraSwipe cameraSwipe;
    [SerializeField] private LvlButtonChecker buttonChecker;
    private enum OPERATOR
    {
        Divide = 0,
        Multiply = 1,
        Add = 2,
        Subtract = 3
    }

    private float value1;
    private float value2;
    private float answer;
    private string question;

    public delegate void OnVerifyAnswer();
    public event OnVerifyAnswer onAnswerCorrect;
    public event OnVerifyAnswer onAnswerIncorrect;
  
    public void DisplayParentalLock()
    {
        inputField.text = string.Empty;
        // Toggles visibility; each enabled flag set below follows the new state, so hiding the
        // panel restores the swipe and the buttons.
        parentalUI.SetActive(!parentalUI.activeSelf);
        cameraSwipe.enabled = parentalUI.activeSelf ? false : true;
        foreach (MainMenuButton button in buttonChecker.mainMenuButton) {
            button.enabled = parentalUI.activeSelf ? false : true;
        } 
        if (parentalUI.activeSelf)
        {
            CreateQuestion();
        }
        else
        {
            // Clears every onAnswerCorrect subscriber on close, so callers must subscribe again
            // each time the lock is opened.
            onAnswerCorrect = null;
        }
        
    }

    private void CreateQuestion()
    {
        // The operator is fixed to Add, and Range(1, 10) with integer bounds gives operands from 1
        // to 9, so answers run from 2 to 18.
        OPERATOR currentOperator = OPERATOR.Add;
        value1 = UnityEngine.Random.Range(1, 10);
        value2 = UnityEngine.Random.Range(1, 10);

        switch (currentOperator)
        {
            case OPERATOR.Divide:
                answer = value1 / value2;
                question = "Divide : " + value1 + " : " + value2;
                break;
            case OPERATOR.Multiply:
                answer = value1 * value2;
                question = "Multiply : " + value1 + " X " + value2;
                break;
            case OPERATOR.Add:
                answer = value1 + value2;
                question = value1 + " + " + value2;
                break;
            case OPERATOR.Subtract:
                answer = value1 - value2;
                question = "Subtract : " + value1 + " - " + value2;  
                break;

        }

        // Draws again recursively when the answer text contains a decimal point, so only
        // whole-number answers are shown.
        if (answer.ToString().Contains("."))
        {
            CreateQuestion();
        }
        else
        {
            questionText.text = question;
        }
    }

    public void CheckAnswer(float userAnswer)
    {
        // Input builds up digit by digit and is compared as text: for answer 12, entering 1 shows
        // "1" and raises onAnswerIncorrect, then entering 2 makes "12", raises onAnswerCorrect and
        // clears the field.
        inputField.text += userAnswer;

        if (answer.ToString() == inputField.text && onAnswerCorrect != null)
        {
            inputField.text = string.Empty;
            UnityEngine.Debug.Log("[ParentalLock] Answer = CORRECT");
            onAnswerCorrect();
        }
        else if(onAnswerIncorrect != null)
        {
            UnityEngine.Debug.Log("[ParentalLock] Answer = INCORRECT");
            onAnswerIncorrect();
        }
        else
        {
            UnityEngine.Debug.Log("[ParentalLock] Answer events not filled on: " + gameObject.name);
        }
    }

    public void DeleteLast()
    {
        if (inputField.text.Length > 0) inputField.text = inputField.text.Remove(inputField.text.Length - 1);
    }
}
