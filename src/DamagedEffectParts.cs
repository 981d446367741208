/*
 * Plays a chain of damage splash copies at a random UI anchor. Start splits this object's children
 * into two groups, the first three and the rest, and collects MainGameUI children tagged UIAnchor
 * as spawn points. StartDamagedEffect picks a random anchor and group; ContinueDamagedEffect then
 * spawns the group's children in turn 0.01 seconds apart, each copy destroying the one before. The
 * third copy fades and grows, then is destroyed after the shorter tween time plus StopTime; only
 * one copy, m_SelectedEffectPart, exists at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DamagedEffectParts : MonoBehaviour
{
    private const float ZOrder = -50f;

    public float ScaleValue;
    public float ScaleingTime;
    public float OpacityTime;
    public float StopTime;	       

    private ArrayList DamagedEffectPartsList_1;

    private ArrayList DamagedEffectPartsList_2;

    private ArrayList SelectedDamagedEffectPartsList;

    private ArrayList DamagedEffectPositionList;

    private Transform m_SelectedEffectPart;

    /// <summary>
    /// Set right before StopDamage starts, which waits exactly this long.
    /// </summary>
    private float m_fDisplayTime = 0;

    private const int MAX_EFFECT_GROUP_COUNT	= 2;	
    private const int MAX_EFFECT_COUNT			= 3;	

    private int m_nEffectCount;

    /// <summary>
    /// Current step of the chain, 0 to 2; StartDamagedEffect resets it.
    /// </summary>
    private int nCurrentIndex = 0;

    private Transform m_SelecetedEffectPosition;

    // Use this for initialization
    void Start()
    {
        DamagedEffectPartsList_1 = new ArrayList();
        DamagedEffectPartsList_2 = new ArrayList();
        DamagedEffectPositionList = new ArrayList(); 
       
        GameObject GameUIObj = GameObject.FindGameObjectWithTag("MainGameUI");
        
        int nCount = GameUIObj.transform.childCount;
        
        for (int childIndex = 0; childIndex < nCount; childIndex++)
        {
            if ("UIAnchor" == GameUIObj.transform.GetChild(childIndex).transform.tag)
            {
                DamagedEffectPositionList.Add(GameUIObj.transform.GetChild(childIndex));
            }
        }

        m_nEffectCount = this.transform.childCount;       

        // With five children, 0 to 2 go to the first group and 3 and 4 to the second.
        for (int i = 0; i < m_nEffectCount; i++)
        {
            if (i >= 0 && i < MAX_EFFECT_COUNT)
            {
                DamagedEffectPartsList_1.Add(this.transform.GetChild(i));
            }
            else
            {
                DamagedEffectPartsList_2.Add(this.transform.GetChild(i));
            }
        }
    }

    // Update is called once per frame
    void Update()
    { 
    }
    public void ContinueDamagedEffect()
    {
        // Past the last step the index wraps to 0 and nothing is spawned.
        if (nCurrentIndex < 0 || nCurrentIndex >= MAX_EFFECT_COUNT)
        {
            nCurrentIndex = 0;

            return;
        }

        // The selected group needs at least nCurrentIndex + 1 children.
        m_SelectedEffectPart = (Transform)GameObject.Instantiate(SelectedDamagedEffectPartsList[nCurrentIndex] as Transform);		
		if (null == m_SelectedEffectPart)
		{
			return;
		}
		m_SelectedEffectPart.gameObject.SetActive(true);
		m_SelectedEffectPart.transform.parent   = m_SelecetedEffectPosition.transform;		
		// The copy sits at the anchor's origin with local z of -50.
		m_SelectedEffectPart.gameObject.transform.localPosition = new Vector3(0, 0, ZOrder);
					
		// Steps 0 and 1 schedule the next step; only the last one tweens and times out.
		if (nCurrentIndex < MAX_EFFECT_COUNT -1)
		{
			// 처음 나타나는 효과가 연속된다.
			StartCoroutine("ConitnueDamage", 0.01f);   
		}
		else
		{	
			Vector3 vetScale = m_SelectedEffectPart.gameObject.transform.localScale;

			TweenAlpha.Begin(m_SelectedEffectPart.gameObject, ScaleingTime, 0);	
			TweenScale.Begin(m_SelectedEffectPart.gameObject, OpacityTime, new Vector3(vetScale.x * ScaleValue, vetScale.y * ScaleValue, vetScale.z * ScaleValue));

			float waitTimer = 0;

			// The wait is the smaller of OpacityTime and ScaleingTime, plus StopTime.
			if (OpacityTime > ScaleingTime)
				waitTimer = ScaleingTime;
			else
				waitTimer = OpacityTime;

			// OpacityTime 0.5, ScaleingTime 0.3 and StopTime 0.2 give 0.3 + 0.2 = 0.5 seconds.
			m_fDisplayTime = waitTimer + StopTime;
			StartCoroutine("StopDamage");
		}

        nCurrentIndex++;		
    }

    public void StartDamagedEffect()
    {
        nCurrentIndex = 0;
        StopCoroutine("ConitnueDamage");
        StopDamagedEffect();

        GameObject ParentObj = GameObject.FindGameObjectWithTag("MainGameUI");
        
        int childCount = 0;
        if (null != ParentObj)
        {
            childCount = DamagedEffectPositionList.Count;
        }       

        int positionIndex = UnityEngine.Random.Range(0, childCount);

        m_SelecetedEffectPosition = (Transform)DamagedEffectPositionList[positionIndex];

        // The int overload excludes the upper bound, so groupIndex is 0 or 1.
        int groupIndex = UnityEngine.Random.Range(0, MAX_EFFECT_GROUP_COUNT);

        switch (groupIndex)
        {
            case 0:
                SelectedDamagedEffectPartsList = DamagedEffectPartsList_1;
                break;
            case 1:
                SelectedDamagedEffectPartsList = DamagedEffectPartsList_2;
                break;
        }

        ContinueDamagedEffect();
    }

    public void StopDamagedEffect()
    {
		if (null != m_SelectedEffectPart)
		{
			Destroy(m_SelectedEffectPart.gameObject);
		}
        StopCoroutine("StopDamage");
    }

    IEnumerator ConitnueDamage(float fWaitTime)
    {
        yield return new WaitForSeconds(fWaitTime);
        // 기존의 연속되는 효과를 죽이도록 한다.
        StopDamagedEffect();
        ContinueDamagedEffect();
    }

    void OnDisable()
    {
        // Destroys the live copy so none is left behind when disabled.
        StopDamagedEffect();
    }

    IEnumerator StopDamage()
    {
        yield return new WaitForSeconds(m_fDisplayTime);
        StopDamagedEffect();
    }
}
