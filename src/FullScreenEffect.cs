/*
 * Flashes a full-screen sprite. StartEffect activates the object and fades the sprite in;
 * StopDamage waits, fades it out and then deactivates the object; OnDisable resets the state if
 * that sequence is cut short.
 */
using UnityEngine;
using System.Collections;

public class FullScreenEffect : MonoBehaviour {

	[SerializeField] private float fadeInTime=1f;
	[SerializeField] private float opacityTime=1f;
	[SerializeField] private float fadeOutTime=0.2f;
	[SerializeField] UISprite effectSprite;
	private bool isInit;
	
	private bool coroutinePlaying;

	/// <summary>
	/// Runs only once. A zero-duration TweenAlpha sets the sprite's alpha to 0 at once.
	/// </summary>
	private void Init()
	{
		if ( this.isInit == true )
		{
			return;
		}
				
		this.isInit = true;

		TweenAlpha.Begin( effectSprite.gameObject, 0.0f ,0f);
	}
	
	private void Awake()
	{
		this.Init();
	}
	
	public void StopEffect()
	{
		if ( null == effectSprite )
		{
			return;
		}

		TweenAlpha.Begin( effectSprite.gameObject, this.fadeOutTime ,0f);
	}

    public void StartEffect()
    {
        if (null == effectSprite)
        {
            return;
        }
        
        this.Init();

        this.gameObject.SetActive(true);
        
        TweenAlpha.Begin(effectSprite.gameObject, this.fadeInTime, 1f);

        // The wait starts together with the fade-in, so the fade-out begins opacityTime after
        // StartEffect; with the defaults, the fade-in has just finished at that point.
        StartCoroutine(this.StopDamage(this.opacityTime));
    }

    //비활성일 때 잔여 데미지 코루틴 실행시 대응
    private void OnDisable()
    {
        // Unity stops coroutines when the object is disabled, so StopDamage never reaches its end.
        // Clearing alpha and the flag here means the next StartEffect begins from a hidden sprite.
        if (coroutinePlaying)
        {
            if (effectSprite != null)
            {
                effectSprite.alpha = 0;
            }

            gameObject.SetActive(false);
            coroutinePlaying = false;
        }
    }
	
	private IEnumerator StopDamage(float waitTime)
	{
		coroutinePlaying = true;
		
		yield return new WaitForSeconds( waitTime );
		
		this.StopEffect();
		
		yield return new WaitForSeconds( this.fadeOutTime );
		
		coroutinePlaying = false;

        gameObject.SetActive(false);
    }
}
