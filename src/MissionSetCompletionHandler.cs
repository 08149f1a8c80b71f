/*
 * Shows the current mission's picture and labels. Start publishes the instance and displays once,
 * and MissionSetDisplay can be called again through that instance to refresh the display after the
 * stored mission index changes.
 */
using UnityEngine;

public class MissionSetCompletionHandler : MonoBehaviour
{

    public Texture2D[] CurrentMissionTexture;
    public GUITexture MissionSetTexture;
    public GUIText MultiplierText;
    public GUIText CoinMultiplierText;
    /// <summary>
    /// Set in Start, so it is null until some instance has started, and the instance that started
    /// most recently wins.
    /// </summary>
    public static MissionSetCompletionHandler instance;

    void Start()
    {
        instance = this;
        MissionSetDisplay();



    }

    void Update()
    {

    }
    public void MissionSetDisplay()
    {
        // The stored index is zero-based, so adding 1 gives the mission number; a missing key
        // reads 0 and shows mission 1. Example: a stored 4 selects case 5, which shows texture [4]
        // and multiplier "5".
        switch ((PlayerPrefs.GetInt("CurrentSelectedMission")+1))
        {
            case 1:
                {
                    // Cases 1 to 10 read texture entries 0 to 9, so the array needs at least ten
                    // entries. The two text labels are null-checked but the texture target is not.
                    MissionSetTexture.texture = CurrentMissionTexture[0];

                        if (MultiplierText != null)
                            MultiplierText.text = "1";
                        if (CoinMultiplierText != null)
                            CoinMultiplierText.text = "100";
                }
                break;

            case 2:
                {
                    MissionSetTexture.texture = CurrentMissionTexture[1];
                    if (MultiplierText != null)
                        MultiplierText.text = "2";
                    if (CoinMultiplierText != null)
                        CoinMultiplierText.text = "100";
                }
                break;

            case 3:
                {
                    MissionSetTexture.texture = CurrentMissionTexture[2];
                    if (MultiplierText != null)
                        MultiplierText.text = "3";
                    if (CoinMultiplierText != null)
                        CoinMultiplierText.text = "100";
                }
                break;

            case 4:
                {
                    MissionSetTexture.texture = CurrentMissionTexture[3];
                    if (MultiplierText != null)
                        MultiplierText.text = "4";
                    if (CoinMultiplierText != null)
                        CoinMultiplierText.text = "100";
                }
                break;
            case 5:
                {
                    MissionSetTexture.texture = CurrentMissionTexture[4];
                    if (MultiplierText != null)
                        MultiplierText.text = "5";
                    if (CoinMultiplierText != null)
                        CoinMultiplierText.text = "100";
                }
                break;
            case 6:
                {
                    MissionSetTexture.texture = CurrentMissionTexture[5];
                    if (MultiplierText != null)
                        MultiplierText.text = "6";
                    if (CoinMultiplierText != null)
                        CoinMultiplierText.text = "100";
                }
                break;
            case 7:
                {
                    MissionSetTexture.texture = CurrentMissionTexture[6];
                    if (MultiplierText != null)
                        MultiplierText.text = "7";
                    if (CoinMultiplierText != null)
                        CoinMultiplierText.text = "100";
                }
                break;
            case 8:
                {
                    MissionSetTexture.texture = CurrentMissionTexture[7];
                    if (MultiplierText != null)
                        MultiplierText.text = "8";
                    if (CoinMultiplierText != null)
                        CoinMultiplierText.text = "100";
                }
                break;
            case 9:
                {
                    MissionSetTexture.texture = CurrentMissionTexture[8];
                    if (MultiplierText != null)
                        MultiplierText.text = "9";
                    if (CoinMultiplierText != null)
                        CoinMultiplierText.text = "100";
                }
                break;
            case 10:
                {
                    MissionSetTexture.texture = CurrentMissionTexture[9];
                    if (MultiplierText != null)
                        MultiplierText.text = "10";
                    if (CoinMultiplierText != null)
                        CoinMultiplierText.text = "100";
                }
                break;
            // A stored index of 10 gives case 11, which clears the texture and both labels.
            case 11:
                {

                    // After the last mission the texture and both labels are cleared.
                    MissionSetTexture.texture = null;
                    if (MultiplierText != null)
                    {
                        MultiplierText.text = null;
                    }
                    if (CoinMultiplierText != null)
                    {
                        CoinMultiplierText.text = null;
                    }
                }
                break;
            // A mission number outside 1 to 11 leaves the texture and labels as they were.
            default: break;
        }
    }
}
