/*
 * Shows the icon for one debuff. SetActive sets the sprite, stores the row's text IDs and timing,
 * hides the description and restarts the fade coroutine. That coroutine fades the icon in and, for
 * auto-ending debuffs, dims it over the debuff's lifetime. OnDes and OffDes toggle the localized
 * name and description, and FadeOutRemove fades the icon out and then destroys it.
 */
using System.Collections;
using UnityEngine;

public class DebuffIcon : MonoBehaviour
{
    [SerializeField] UISprite debuffSprite;
    [SerializeField] UILabel titleLabel;
    [SerializeField] UILabel textLabel;

    float autoEndDurationTime = -1.0f;
    bool isAutoEnd;
    string nameTextId;
    string desTextId;

    //DataBaseから情報を取得する
    public void SetActive(Debuff.E_Debuff eDebuff, Google2u.DebuffListRow debuffRow)
    {
        //スプライトの設定
        bool isAutoEnd = debuffRow.AutoEnd;
        // The total lifetime is the duration per repeat times the repeat count; for example, 2.0 s
        // with 3 repeats gives 6.0 s for the final dim.
        float autoEndDurationTime = debuffRow.DurationTime * debuffRow.RepeatCount;

        // The Crouching debuff reuses the Silent sprite, and every other value uses its enum name
        // as the sprite name.
        if(eDebuff.ToString() == "Crouching"){
            debuffSprite.spriteName = "Silent"; 
        }else{
            debuffSprite.spriteName = eDebuff.ToString();    
        }
        debuffSprite.MakePixelPerfect();

        this.isAutoEnd = isAutoEnd;
        this.autoEndDurationTime = autoEndDurationTime;
        this.nameTextId = debuffRow.NameTextID;
        this.desTextId = debuffRow.DesTextID;

        SetActiveDes(false);
        // Stopping the coroutine by name first keeps a re-applied icon from running two fades at
        // once.
        StopCoroutine("FadeOutCoroutine");

        if( gameObject == null )
        {
            return;
        }

        // Unity cannot start a coroutine on an inactive object, so the fade runs only when this
        // component is enabled and the object is active.
        if (enabled && gameObject.activeSelf)
        {
            StartCoroutine("FadeOutCoroutine");
        }
    }

    void SetActiveDes( bool isActive )
    {
        titleLabel.gameObject.SetActive(isActive);
        textLabel.gameObject.SetActive(isActive);

    }


    //強制説明出力
    public void OnDes()
    {
        if (titleLabel != null)
        {
            titleLabel.text = DBRoader.Instance.GetText(nameTextId);
        }

        if (textLabel != null)
        {
            textLabel.text = DBRoader.Instance.GetText(desTextId);
        }

        SetActiveDes(true);
    }

    //強制説明非表示
    public void OffDes()
    {
        SetActiveDes(false);
    }

    //フェードアウトして消えていく処理
    IEnumerator FadeOutCoroutine()
    {
        TweenAlpha.Begin(gameObject, 0.0f, 0.0f);
        yield return new WaitForSeconds(0.1f);
        TweenAlpha.Begin(gameObject, 0.4f, 1.0f);
        yield return new WaitForSeconds(0.4f);
        if (isAutoEnd )
        {
            // This dims the icon to 0.2 alpha over the whole lifetime, and clearing
            // ignoreTimeScale makes the tween follow scaled game time.
            TweenAlpha.Begin(gameObject, autoEndDurationTime, 0.2f);
            gameObject.GetComponent<TweenAlpha>().ignoreTimeScale = false;
        }
    }


    //フェードアウトして消えていく処理
    public void FadeOutRemove()
    {
        TweenAlpha.Begin(gameObject, 0.5f, 0.0f);
        // The destroy runs at 0.7 s, after the 0.5 s fade has finished.
        Invoke("RemoveObject", 0.7f);
    }

    public void RemoveObject()
    {
        Destroy(gameObject);
    }
}
