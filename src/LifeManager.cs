/*
 * Builds a row of life icons and tracks how many of them are full. InitLifeList creates m_nMaxLife
 * icons, alternating between two prefabs. RemoveLife and AddLife fade the icon at the edge of the
 * count out or in, and SetLife(int) shows the first N icons at once. SetLifeBleed, SetLifeBlighted
 * and SetLifeOriginal swap an icon's sprite, adding a pulsing AlphaFade for the two status
 * sprites. m_LifeList is created lazily, so SetLife(int) may be called before Start.
 */
using UnityEngine;
using System.Collections;

// 체력 UI 표시에 사용되는 클래스
public class LifeManager : MonoBehaviour
{
    public GameObject m_LifeObject1;
    public GameObject m_LifeObject2;        // 처음에 생성해줄 체력 오브젝트
    /// <summary>
    /// Number of icons created, and the cap on the count in AddLife.
    /// </summary>
    public int m_nMaxLife;

    public float m_fScale1;
    public float m_fScale2;

    public float m_fPosOffsetX;
    public float m_fPosOffsetY;
    public float m_fGap;

    const float posX = 32.5f;
    const float posY = -32.5f;
    const float LIFE_MAX_WIDTH = 32.5f;
    const float LIFE_MAX_HEIGHT = -32.5f;

    /// <summary>
    /// Original sprite for each icon position. SetLifeOriginal handles only the first five icons
    /// and ignores higher indices.
    /// </summary>
    string[] hpSpriteNameArray =
    {
        "HP2",
        "HP1",
        "HP2",
        "HP1",
        "HP2"
    };

    const float gap_offsetX = 5;
    const float gap_offsetY = 5;

    /// <summary>
    /// Icons 0 to m_nCurrentLife-1 are the full ones; RemoveLife and AddLife act on the icon at
    /// that boundary.
    /// </summary>
    int m_nCurrentLife;                     // 현재 체력
    ArrayList m_LifeList;                   // 체력 리스트

    /// <summary>
    /// Skips Init when SetLife(int) has already built the list.
    /// </summary>
    private void Start()
    {
        if(m_LifeList == null)
        {
            Init();
        }
    }

    private void Init()
    {
        m_LifeList = new ArrayList();

        m_nCurrentLife = m_nMaxLife;

        InitLifeList(m_nCurrentLife);
    }

    const string poisonSpriteName = "HP4";
    const string bleedingSpriteName = "HP3";

    public void SetLifeBlighted(int lifeIndex)
    {
        SetLife(lifeIndex, poisonSpriteName);
    }

    public void SetLifeBleed(int lifeIndex)
    {
        SetLife(lifeIndex, bleedingSpriteName);
    }

    public void SetLifeOriginal(int lifeIndex)
    {
        if (lifeIndex < 0 || lifeIndex >= hpSpriteNameArray.Length)
        {
            return;
        }
        
        string spriteName = hpSpriteNameArray[lifeIndex];

        SetLife(lifeIndex, spriteName);
    }

    void SetLife(int lifeIndex, string spriteName)
    {
        if (lifeIndex < 0 || lifeIndex >= m_LifeList.Count)
        {
            return;
        }

        var sprites = ((GameObject)m_LifeList[lifeIndex]).GetComponentsInChildren<UISprite>(true);

        UISprite sprite = null;

        if(sprites != null && sprites.Length > 0)
        {
            sprite = sprites[0];
        }
        
        if (sprite != null)
        {
            // Returning when the name is unchanged keeps a second AlphaFade from being added to
            // the same sprite.
            if (spriteName.Equals(sprite.spriteName) == true)
            {
                return;
            }

            sprite.spriteName = spriteName;

            AlphaFade alphaFade = null;
            // A status sprite gets an AlphaFade only if none is attached yet; any other sprite
            // name resets the sprite's alpha and removes the AlphaFade.
            if (spriteName == bleedingSpriteName || spriteName == poisonSpriteName)
            {
                if (sprite.gameObject.GetComponent<AlphaFade>() == null)
                {
                    alphaFade = sprite.gameObject.AddComponent<AlphaFade>();
                    alphaFade.SetMinFadeValue(0.5f);
                    alphaFade.SetAddFadeValue(0.05f);
                }
            }
            else
            {
                alphaFade = sprite.gameObject.GetComponent<AlphaFade>();
                if (alphaFade != null)
                {
                    alphaFade.ResetSpriteAlpha();
                    Destroy(alphaFade);
                }
            }
        
            sprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Fades out the last full icon and lowers the count, e.g. with 3 full icons it fades index 2
    /// and leaves 2; at 0 nothing happens. Any AlphaFade is destroyed first so that only the tween
    /// changes the alpha.
    /// </summary>
    public void RemoveLife()
    {
        if (m_nCurrentLife <= 0 || m_nCurrentLife > m_LifeList.Count)
        {
            return;
        }

        GameObject go = (GameObject)m_LifeList[m_nCurrentLife - 1];
   
        m_nCurrentLife--;

        if (m_nCurrentLife < 0)
        {
            m_nCurrentLife = 0;
        }

        if (go.activeSelf == false)
        {
            go.SetActive(true);
        }

        AlphaFade alphaFadeTemp = go.GetComponentInChildren<AlphaFade>();
        if (alphaFadeTemp != null)
        {
            Destroy(alphaFadeTemp);
        }

        // The icon stays active at alpha 0, so AddLife can later fade the same object back in.
        TweenAlpha.Begin(go, 0.5f, 0);
    }

    void RemoveLifeTwFinish()
    {
    }

    /// <summary>
    /// Sets the count at once, without tweens. With life 2 and five icons, indices 0 and 1 are
    /// shown at alpha 1, and indices 2 to 4 are hidden at alpha 0. Values outside 0 to the icon
    /// count are ignored.
    /// </summary>
    public void SetLife(int life)
    {
        if(m_LifeList == null)
        {
            Init();
        }

        if (life < 0 || life > m_LifeList.Count)
        {
            return;
        }

        GameObject goTemp =null;
        UISprite spriteTemp = null;

        for (int i = 0; i < m_LifeList.Count; i++)
        {
            goTemp = (GameObject)m_LifeList[i];
            spriteTemp = goTemp.GetComponentsInChildren<UISprite>(true)[0];

            if (life > i)
            {
                spriteTemp.alpha = 1.0f;
                goTemp.SetActive(true);
            }
            else
            {
                spriteTemp.alpha = 0;
                goTemp.SetActive(false);
            }
        }
        

        m_nCurrentLife = life;
    }

    /// <summary>
    /// Fades in the icon just past the last full one and raises the count, e.g. from 2 it shows
    /// index 2 and leaves 3. It first restores the original sprites of indices 1 and 2, clearing
    /// any status sprite. When every icon is already full, nothing happens.
    /// </summary>
    public void AddLife()
    {
        if (m_nCurrentLife < 0 || m_nCurrentLife >= m_LifeList.Count )
        {
            return;
        }

        GameObject go = (GameObject)m_LifeList[m_nCurrentLife];

        if(go.activeSelf == false)
        {
            go.SetActive(true);
        }

        if (m_nCurrentLife - 1 >= 0)
        {
            SetLifeOriginal(m_nCurrentLife - 1);
        }

        SetLifeOriginal(m_nCurrentLife);
       
        m_nCurrentLife++;

        if (m_nCurrentLife > m_nMaxLife)
        {
            m_nCurrentLife = m_nMaxLife;
        }

        TweenAlpha.Begin(go, 0.5f, 1);
    }

    /// <summary>
    /// Even indices use m_LifeObject1 and m_fScale1, add gap_offsetX and sit 8 lower; odd indices
    /// use m_LifeObject2 and m_fScale2. From index 1 on, each icon also moves right by 32.5 times
    /// its own scale plus m_fGap. With both scales at 1 and m_fGap at 0, the x offsets are 5, 37.5,
    /// 75 and 107.5.
    /// </summary>
    private void InitLifeList(int nLifeCount)
    {
        if(m_LifeList == null || nLifeCount < 0)
        {
            return;
        }

        m_LifeList.Clear();

        float offsetX = 0;
        float offsetY = 0;

        for(int i=0; i<nLifeCount; i++)
        {
            GameObject instance = null;
            float scale = 0;

            if(i %2 == 0)
            {
                instance = GameObject.Instantiate(m_LifeObject1);
                scale = m_fScale1;

                offsetX += gap_offsetX;
                offsetY = -8;
            }
            else
            {
                instance = GameObject.Instantiate(m_LifeObject2);
                scale = m_fScale2;

                offsetY = 0;
            }

            if(i != 0)
            {
                offsetX += posX * scale + m_fGap;
            }

            // Translate moves the new instance by the offset. SetParent with worldPositionStays
            // false then keeps that position as its local position under this transform.
            instance.transform.Translate(m_fPosOffsetX + offsetX, m_fPosOffsetY + posY * scale + offsetY, 0);
            instance.transform.SetParent(transform, false);
            instance.transform.localScale = new Vector2(scale, scale);

            m_LifeList.Add(instance);
        }
    }
} // End of LifeManager
