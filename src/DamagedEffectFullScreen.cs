/*
 * Flashes a full-screen damage overlay found under the object tagged MainGameUI.
 * StartDamagedEffect shows it at full scale and fades its alpha toward zero over ScaleingTime, and
 * after OpacityTime a coroutine collapses it again. Start looks up the overlay and hides it; calls
 * before that do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DamagedEffectFullScreen : MonoBehaviour
{    
    public float ScaleingTime ;        
    public float OpacityTime  ;    

    private GameObject DamagedEffectFullObject;

    // Use this for initialization
    void Start()
    {
        GameObject ParentObj = GameObject.FindGameObjectWithTag("MainGameUI");
        DamagedEffectFullObject = ParentObj.transform.Find("DamagedEffectFullObject").gameObject;

        StopDamagedEffect();
    }

    public void StopDamagedEffect()
    {
		if (null == DamagedEffectFullObject)
		{
			return;
		}
        // Alpha returns to 1 instantly while scale zero hides the overlay, leaving it ready for
        // the next flash.
        TweenAlpha.Begin(DamagedEffectFullObject, 0f, 1);
		DamagedEffectFullObject.transform.localScale = Vector3.zero;
    }

    public void StartDamagedEffect()
    {
		if (null == DamagedEffectFullObject)
		{
			return;
		}
		DamagedEffectFullObject.SetActive(true);
		DamagedEffectFullObject.transform.localScale = new Vector3(1, 1, 1);
		TweenAlpha.Begin(DamagedEffectFullObject, ScaleingTime, 0);

        // Restarting by name cancels a pending stop, so repeated hits keep the overlay until
        // OpacityTime after the latest.
        StopCoroutine("StopDamage");
        StartCoroutine("StopDamage", OpacityTime);
    }

    IEnumerator StopDamage(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        StopDamagedEffect();
    }
}
