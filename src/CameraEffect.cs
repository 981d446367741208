/*
 * A spawnable camera effect that starts an earthquake shake through a JCameraShake on the same
 * object as soon as it starts. OffEffect stops the shake and destroys the object. Init stores the
 * transform that the Shake coroutine moves around the player view position taken from
 * Camera2DFollow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CameraEffect : MonoBehaviour
{
    public enum E_CameraEffectType
    {
        NONE = 0,
        EARTH_QUAKE_1,
    }
    /// <summary>
    /// CameraEffectManager matches on this key to pick a prefab and to find a running instance.
    /// </summary>
    public E_CameraEffectType effectType;

    [SerializeField]
    private float m_fShake_Duration = 10.0f;

    [SerializeField]
    private float m_x_Magnitude = 0.25f;

    [SerializeField]
    private float m_y_Magnitude = 0.25f;

    [SerializeField]
    private float m_loopTime = 5.0f;

    private Transform tmEffectTarget;

    public void Init(Transform tmCamera)
    {
        tmEffectTarget = tmCamera;
    }

    void Start()
    {
        OnEffect();
    }

    public void OnEffect()
    {
        JCameraShake cameraShake = GetComponent<JCameraShake>();
        // Without a JCameraShake nothing happens. In OffEffect this also means the object is not
        // destroyed.
        if (null == cameraShake)
        {
            return;
        }

        cameraShake.StopEarthQuake();
        cameraShake.SetShake(JCameraShake.ShakeState.eEarthQuake);
    }

    public void OffEffect()
    {
        JCameraShake cameraShake = GetComponent<JCameraShake>();
        if (null == cameraShake)
        {
            return;
        }

        cameraShake.StopEarthQuake();
        Destroy(this.gameObject);
    }

    private IEnumerator Shake()
    {
        float elapsed = 0f;
        Vector3 originalCamPos = Vector3.zero;

        while (true)
        {
            elapsed = 0f;
            while (elapsed < m_fShake_Duration)
            {
                if (tmEffectTarget == null)
                    break;

                originalCamPos = Camera2DFollow.Instance.GetPlayerViewPos();
                elapsed += Time.deltaTime;

                float percentComplete = elapsed / m_fShake_Duration;
                // The damper stays at 1 for the first 75% of the duration, then falls linearly to
                // 0. For example, at 87.5% it is 1 - (3.5 - 3) = 0.5.
                float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

                float x = UnityEngine.Random.value * 2.0f - 1.0f;
                float y = UnityEngine.Random.value * 2.0f - 1.0f;
                x *= m_x_Magnitude * damper;
                y *= m_y_Magnitude * damper;

                tmEffectTarget.position = new Vector3(originalCamPos.x + x, originalCamPos.y + y, tmEffectTarget.position.z);

                yield return new WaitForSeconds(0.01f);
            }

            // Puts the target back at the last view position read, then pauses for m_loopTime
            // before the next burst.
            if (tmEffectTarget != null)
                tmEffectTarget.position = originalCamPos;

            yield return new WaitForSeconds(m_loopTime);
        }
    }

}
