/*
 * Shows the saved coin balance when the menu scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManger : MonoBehaviour
{
    [SerializeField]
    private Text mCoinsText;

    private void Start()
    {
        mCoinsText.text = "" + PlayerPrefs.GetInt("coins");
    }
}
