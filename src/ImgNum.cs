/*
 * Shows an integer as a row of digit sprites. ShowLabel hides leading zeros, loads each shown
 * digit's sprite from Resources, then positions the shown Images by the chosen alignment.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ImgNum : MonoBehaviour {

    /// <summary>
    /// Indexed by decimal place, from 0 for units to 9 for billions, so at least ten Images are
    /// needed.
    /// </summary>
    public Image[] numberList;          // prefab： image
    public static readonly int POS_TYPE_CENTER = 1;
    public static readonly int POS_TYPE_RIGHT = 2;
    public static readonly int POS_TYPE_LEFT = 3;
    public static readonly int NUM_TYPE_Damage = 1;

    private string _picName;

	public void initNum(int type, int value, int posType, int offset = 0)
    {
        if (type == NUM_TYPE_Damage) {
            _picName = "Damage";
        }
        ShowLabel(value, posType, offset);
    }

    public void ShowLabel(int value, int posType, int offset)
    {
        bool isFirst = true;
        int idx = 0;
        int num = 0;
        int DIGIT = 9;

        List<Image> tempImageList = new List<Image>();

        // Walks from the billions place down. For 305, places 9 to 3 are hidden as leading zeros,
        // then 3, 0 and 5 are shown; the 0 is shown because isFirst is already false.
        for (int digit = DIGIT; digit >= 0; digit--)
        {
            idx = value / (int)Mathf.Pow(10, digit);

            if (idx == 0 && isFirst != false)
            {
                numberList[digit].gameObject.SetActive(false);
                numberList[digit].sprite = Resources.Load("Numbers/" + 0, typeof(Sprite)) as Sprite;

                // When every place was zero, the units Image is shown with 0, so a value of 0
                // still yields one digit.
                if (digit == 0) //数为0
                {
                    numberList[0].gameObject.SetActive(true);
                    numberList[0].sprite = Resources.Load("Numbers/" + 0, typeof(Sprite)) as Sprite;
                    tempImageList.Add(numberList[0]);
                }
            }
            else
            {
                isFirst = false;
                num = value;
                num /= (int)Mathf.Pow(10, digit);
                numberList[digit].gameObject.SetActive(true);
                numberList[digit].sprite = Resources.Load("Numbers/" + num, typeof(Sprite)) as Sprite;
                tempImageList.Add(numberList[digit]);
            }

            // Removing the handled place leaves a single digit for the next division, so 305
            // becomes 5 after the hundreds.
            idx = (int)Mathf.Pow(10, digit);
            value %= idx;
        }

        // tempImageList runs most significant digit first, and every digit uses the first one's
        // width. With width 20, offset 0 and three digits, center gives x -20, 0, 20; right gives
        // -40, -20, 0; left gives 0, 20, 40. Each digit also shifts by i*offset.
        float item_width = tempImageList[0].rectTransform.sizeDelta.x;
        for (int i = 0; i < tempImageList.Count; i++)
        {
            switch (posType)
            {
                case 1:
                    tempImageList[i].transform.localPosition = new Vector3(-item_width * tempImageList.Count / 2 + i * item_width + item_width / 2 + i * offset, 0, 0);
                    break;
                case 2:
                    tempImageList[i].transform.localPosition = new Vector3(-item_width * tempImageList.Count + i * item_width + item_width + i * offset, 0, 0);
                    break;
                case 3:
                    tempImageList[i].transform.localPosition = new Vector3(i * item_width + i * offset, 0, 0);
                    break;
                default:
                    break;
            }
        }
    }
}
