/*
 * Drives camera shakes by preset. SetShake maps each ShakeState either to a single Shake call on
 * the CameraShake component of the object tagged MainCamera, or to a repeating coroutine. The
 * chase preset stores its loop amounts in fields and then starts a coroutine that reads them on
 * every tick, so later Set calls change a loop that is already running. The earthquake preset
 * repeats at random intervals, using amounts and a count set in the inspector. Coroutines are
 * started and stopped by method-name strings, and AllStopJCameraShake halts every coroutine on
 * this component and cancels all shakes.
 */
using UnityEngine;
using System.Collections;

public class JCameraShake : MonoBehaviour
{
	public enum ShakeState
	{
		eChaseShake=0
		,eFindShake
		,eAttackShake
		,eDownShake
		,eEarthQuake
	};
	public Vector3 EarthQuakeRotate;
	public Vector3 EarthQuakeShake;
	public float EarthQuakeDelay;
	public int numberOfEarthQuake;


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{	

	}
	
	public void SetShake( ShakeState eState )
	{
		switch(eState)
		{
		case ShakeState.eEarthQuake:
			StartEarthQuake( EarthQuakeDelay );
			break;
		
		case ShakeState.eChaseShake:
			SetLoopRotAmount( new Vector3 (0.3f, 0,0 ) );
			SetLoopShakeAmount( new Vector3 (0.1f, 0,0 ) );
			StartShakeLoop(0.5f);		
			break;
			
	   case ShakeState.eFindShake:	
		{
			// If no MainCamera-tagged object exists, or it has no CameraShake, this preset
			// silently does nothing; the attack and down presets behave the same way.
			UnityEngine.GameObject go =  UnityEngine.GameObject.FindGameObjectWithTag("MainCamera");
			if(null != go)
			{		
				Thinksquirrel.CShake.CameraShake cameraShake = go.GetComponent<Thinksquirrel.CShake.CameraShake>();
				if(null != cameraShake)
				{
                    Vector3 shakeAmount = new Vector3( 3, 3, 0);
                    Vector3 rotationAmount = new Vector3(2, 2, 0);

					// This is a single shake whose second argument is 10, against 3 in the attack
					// and down presets, and it uses larger amounts.
					cameraShake.Shake(cameraShake.shakeType,10,rotationAmount,shakeAmount,0.25f,100,0.2f, 1f, true );
				}
			}
		}
		break;
	    
	    case ShakeState.eAttackShake:	
		{
			UnityEngine.GameObject go =  UnityEngine.GameObject.FindGameObjectWithTag("MainCamera");
			if(null != go)
			{		
				Thinksquirrel.CShake.CameraShake cameraShake = go.GetComponent<Thinksquirrel.CShake.CameraShake>();
				if(null != cameraShake)
				{
                    Vector3 shakeAmount = new Vector3( 2, 2, 0);
                    Vector3 rotationAmount = new Vector3(1, 1, 0);

					// Uses exactly the same values as the down preset, so the two currently look
					// identical.
					cameraShake.Shake(cameraShake.shakeType,3,rotationAmount,shakeAmount,0.25f,100,0.2f, 1f, true );					
				}
			}
		}
		break;

	   case ShakeState.eDownShake:	
		{
			UnityEngine.GameObject go =  UnityEngine.GameObject.FindGameObjectWithTag("MainCamera");
			if(null != go)
			{		
				Thinksquirrel.CShake.CameraShake cameraShake = go.GetComponent<Thinksquirrel.CShake.CameraShake>();
				if(null != cameraShake)
				{
                    Vector3 shakeAmount = new Vector3( 2, 2, 0);
                    Vector3 rotationAmount = new Vector3(1, 1, 0);

					cameraShake.Shake(cameraShake.shakeType,3,rotationAmount,shakeAmount,0.25f,100,0.2f, 1f, true );
				}
			}
		}
		break;
		}
	}

	public void StartShake()
	{		
		if( null == Camera.main ) return;

		StartCoroutine("Shake");
	}
	
	/// <summary>
	/// The loop rotation amount is read by StartShakeLoopCoroutine on each tick and stays zero
	/// until a preset sets it.
	/// </summary>
	Vector3 m_vRotAmount = Vector3.zero;
	void SetLoopRotAmount(Vector3 rotAmount)
	{
		m_vRotAmount = rotAmount;
	}

	Vector3 GetLoopRotAmount()
	{
		return m_vRotAmount;
	}
	Vector3 m_vShakeAmount = Vector3.zero;
	void SetLoopShakeAmount(Vector3 shakeAmount)
	{
		m_vShakeAmount = shakeAmount;			
	}
	Vector3 GetLoopShakeAmount()
	{
		return m_vShakeAmount;			
	}

	/// <summary>
	/// The delay arrives boxed as object because the coroutine is started by string name, which
	/// passes one object argument; the cast only succeeds for a boxed float.
	/// </summary>
	IEnumerator StartShakeLoopCoroutine(object Delay)
	{
		float fDelay = (float)Delay;

		UnityEngine.GameObject go = UnityEngine.GameObject.FindGameObjectWithTag("MainCamera");
		if(null != go)
		{		
			Thinksquirrel.CShake.CameraShake cameraShake = go.GetComponent<Thinksquirrel.CShake.CameraShake>();
			if(null != cameraShake)
			{
				// Runs until StopShakeLoop, AllStopJCameraShake or destruction ends it; with the
				// chase preset's 0.5, it shakes every half second using whatever loop amounts are
				// current.
				while(true)
				{
                    yield return new WaitForSeconds(fDelay);
                    if( null == cameraShake )
                    {
                        break;
                    }

                    Vector3 rotationAmount = GetLoopRotAmount();
                    Vector3 shakeAmount = GetLoopShakeAmount();

					cameraShake.Shake(cameraShake.shakeType,3,shakeAmount,rotationAmount,0.02f,50,20f,1f,true);                    
				}
			}//if(null != cameraShake)
		}	
	}

	IEnumerator EarthQuakeCoroutine(object Delay)
	{
		UnityEngine.GameObject go = UnityEngine.GameObject.FindGameObjectWithTag("MainCamera");
		if(null != go)
		{		
			Thinksquirrel.CShake.CameraShake cameraShake = go.GetComponent<Thinksquirrel.CShake.CameraShake>();
			if(null != cameraShake)
			{
				while(true)
				{
					// Each gap is drawn between 0 and Delay, so with an EarthQuakeDelay of 2 the
					// shakes land anywhere from 0 to 2 seconds apart.
					float fRange = Random.Range(0.0f,(float)Delay);
	
	                yield return new WaitForSeconds(fRange);
	                if( null == cameraShake )
	                {
	                    break;
	                }
	
	                Vector3 rotationAmount = EarthQuakeShake;
	                Vector3 shakeAmount = EarthQuakeRotate;	
	
					// numberOfEarthQuake is passed in the same argument slot that the one-off
					// presets fill with 10 or 3.
					cameraShake.Shake(cameraShake.shakeType,numberOfEarthQuake,rotationAmount,shakeAmount,0.25f,100,0.2f,1f,true);                    
				}
			}//if(null != cameraShake)
		}	
	}	

	private void StartShakeLoop( float fDelay )
	{
		// Calling this while a loop is running starts a second, parallel loop; StopShakeLoop stops
		// every coroutine started under this name on this component.
		StartCoroutine("StartShakeLoopCoroutine",fDelay);
	}
	public void StopShakeLoop()
	{
		StopCoroutine("StartShakeLoopCoroutine");		
	}
	
	private void StartEarthQuake( float fDelay )
	{
		StartCoroutine("EarthQuakeCoroutine",fDelay);
	}	
	public void StopEarthQuake()
	{
		StopCoroutine("EarthQuakeCoroutine");		
	}	
	public void AllStopJCameraShake()
	{
		// Also stops coroutines started under any other name on this component, then cancels all
		// shakes through the library's static call.
		StopAllCoroutines();
		Thinksquirrel.CShake.CameraShake.CancelAllShakes();
	}		
}
