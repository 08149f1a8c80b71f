/*
 * Lets the player edit a name through the on-screen keyboard. A button labelled with the saved
 * "Name" preference opens the keyboard, and each GUI pass copies the keyboard's text into t1 and
 * shows it in the Changename label.
 */
using UnityEngine;


public class EnterNameScript : MonoBehaviour
{

    public string EnterInput;
    public GUIText Changename;


    public TouchScreenKeyboard keyboard;
    public string t1 = string.Empty;

    void Start()
  {
    
  }
  
	
	void Update () 
    {
  }
  
  
    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 100), PlayerPrefs.GetString("Name")))
        {
            // The keyboard opens pre-filled with EnterInput. Its handle is stored so that the
            // following passes can poll it.
            keyboard = TouchScreenKeyboard.Open(EnterInput, TouchScreenKeyboardType.Default, false, false, false, false, "Default Keyboard");
        }
        // Stays null until the button is first pressed, so the label is only set to t1's initial
        // value until then.
        if (keyboard != null)
        {
            if (keyboard.done)
            {
                t1 = keyboard.text;
                // Once editing is done, t1 keeps the final text and EnterInput is cleared, so the
                // next keyboard opens empty.
                EnterInput = string.Empty;
            }
            else
            {
                t1 = keyboard.text;
            }
        }
        Changename.text = t1;
    }
}
