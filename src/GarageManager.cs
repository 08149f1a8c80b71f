/*
 * Updates the garage's upgrade display for the coin puller and double score from their stored
 * upgrade levels. Each method first checks that its first bar image exists in the scene and does
 * nothing if it is missing. For a level n from 0 to 4, it fills the first n bar images with
 * filledTexture and sets the upgrade button to PurchaseStatus[n]. Start registers the static
 * instance and refreshes both displays once.
 */
using UnityEngine;

public class GarageManager : MonoBehaviour
{
    public static GarageManager instance;
    /// <summary>
    /// The texture put on bar images for levels already bought.
    /// </summary>
    public Texture filledTexture;
    // Use this for initialization
    void Start()
    {
        instance = this;
        init();
    }

    private void init()
    {
        CoinPullerBuyStatus();
        DoubbleScoreBuyStatus();
    }

    public void CoinPullerBuyStatus()
    {
        // When the garage images are not in the scene, the method returns before any other lookup.
        if (GameObject.Find("CoinPullerBI_1") == null)
        {
            return;
        }
        // A missing key reads as 0, which shows no filled bars and PurchaseStatus[0].
        int _coinPullerUpgradeState = PlayerPrefs.GetInt("CoinPullerUpgradeState");
        if (_coinPullerUpgradeState == 0)
        {
            GameObject.Find("UpgradeCoinpullerTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[0];
        }
        else if (_coinPullerUpgradeState == 1)
        {
            GameObject.Find("CoinPullerBI_1").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeCoinpullerTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[1];
        }
        else if (_coinPullerUpgradeState == 2)
        {
            // Level 2 fills bars 1 and 2 and shows PurchaseStatus[2]; bars above the level keep
            // whatever texture they already had.
            GameObject.Find("CoinPullerBI_1").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("CoinPullerBI_2").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeCoinpullerTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[2];
        }
        else if (_coinPullerUpgradeState == 3)
        {
            GameObject.Find("CoinPullerBI_1").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("CoinPullerBI_2").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("CoinPullerBI_3").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeCoinpullerTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[3];
        }
        else if (_coinPullerUpgradeState == 4)
        {
            GameObject.Find("CoinPullerBI_1").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("CoinPullerBI_2").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("CoinPullerBI_3").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("CoinPullerBI_4").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            // PurchaseStatus needs at least five entries for level 4, and a stored level above 4
            // matches no branch, so nothing changes.
            GameObject.Find("UpgradeCoinpullerTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[4];
        }
    }

    public void DoubbleScoreBuyStatus()
    {
        if (GameObject.Find("DoubbleScoreBI_1") == null)
        {
            return;
        }
        // Uses the key "DoubbleUpgradeState" with the same 0 to 4 scheme as the coin puller.
        int _doubbleScoreUpgradeState = PlayerPrefs.GetInt("DoubbleUpgradeState");

        if (_doubbleScoreUpgradeState == 0)
        {
            GameObject.Find("UpgradeDoubbleScoreTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[0];
        }
        else if (_doubbleScoreUpgradeState == 1)
        {
            GameObject.Find("DoubbleScoreBI_1").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeDoubbleScoreTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[1];
        }
        else if (_doubbleScoreUpgradeState == 2)
        {
            GameObject.Find("DoubbleScoreBI_1").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_2").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeDoubbleScoreTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[2];
        }
        else if (_doubbleScoreUpgradeState == 3)
        {
            GameObject.Find("DoubbleScoreBI_1").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_2").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_3").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeDoubbleScoreTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[3];
        }
        else if (_doubbleScoreUpgradeState == 4)
        {
            GameObject.Find("DoubbleScoreBI_1").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_2").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_3").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_4").gameObject.GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeDoubbleScoreTexture").gameObject.GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[4];
        }
    }
}
