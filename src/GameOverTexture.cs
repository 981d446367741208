/*
 * Picks the game over image from the furthest cleared quest, then fades it in from black by
 * counting frames rather than seconds.
 */
using UnityEngine;

public class GameOverTexture : MonoBehaviour
{
    string[] clearQuest = new string[3]{ "Q_25", "Q_56", "Q_69" };    //1회차 , 2회차, 3회차

    [SerializeField]
    Texture2D[] textureGroup; // 0 : 배드 , 1: 1회차,2:2회차... 클리어 했다면 --->  해당하는 곳의 텍스쳐 호출

    [SerializeField]
    UITexture mainTexture;

    [SerializeField]
    float plusValue = 0.5f;

    float waitTime;
    float colorValue;
    bool updateOn;
    float addValue;
    int step;
    void Start()
    {
        // Checked from last to first so the furthest quest wins; textureGroup needs four entries.
        if (QuestManager.Instance.IsClearQuest(clearQuest[2]))
        {
            mainTexture.mainTexture = textureGroup[3];
        }
        else if (QuestManager.Instance.IsClearQuest(clearQuest[1]))
        {
            mainTexture.mainTexture = textureGroup[2];
        }
        else if (QuestManager.Instance.IsClearQuest(clearQuest[0]))
        {
            mainTexture.mainTexture = textureGroup[1];
        }
        else
        {
            mainTexture.mainTexture = textureGroup[0];
        }



        waitTime = 0.0f;
        colorValue = 0.0f;
        addValue = 0.0f;
        mainTexture.color = new Color(colorValue, colorValue, colorValue, mainTexture.color.a);
        step = 0;
        updateOn = true;

    }

    void Update()
    {
        if (updateOn == false)
        {
            return;
        }

        if (colorValue >= 1.0f)
        {
            return;
        }

        // waitTime passes 1.0 after about ten frames. Step 0 then adds plusValue every frame until
        // addValue reaches 20 (40 frames at 0.5). Step 1 resets waitTime, so roughly every ten
        // frames colorValue grows by the rising addValue: 0.5, then 1.5, which ends the fade.
        waitTime += 0.1f;
        if (waitTime >= 1.0f)
        {
            if (step == 0)
            {
                addValue += plusValue;
                if (addValue >= 20.0f)
                {
                    addValue = 0.0f;
                    step = 1;
                }
            }
            else if (step == 1)
            {
                waitTime = 0.0f;
                addValue += plusValue;
                colorValue += (addValue);
                mainTexture.color = new Color(colorValue, colorValue, colorValue, mainTexture.color.a);
            }
        }
    }
}
