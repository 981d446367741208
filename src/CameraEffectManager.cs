/*
 * A singleton that spawns and removes camera effects by type. OnEffect looks in cameraEffectList
 * for a running effect of the requested type. Switching on clones every matching prefab from
 * cameraEffectDatas under goEffectParent and hands each clone this object's transform. Switching
 * off calls OffEffect on the found effect and drops it from the list, and AllEffectOff does the
 * same for every listed effect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CameraEffectManager : MonoBehaviour
{

    private Transform tmMainCamera;
    [SerializeField]
    private GameObject goEffectParent;

    private static CameraEffectManager instance_;
    [SerializeField]
    private CameraEffect[] cameraEffectDatas;

    /// <summary>
    /// Running effect instances. The list is created only by the manager that becomes the
    /// singleton.
    /// </summary>
    private List<CameraEffect> cameraEffectList;

    public static void Load(GameObject go)
    {
        instance_ = go.GetComponent<CameraEffectManager>();
    }

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        // Awake and each OnEffect call run Init, but it sets up fields only while no instance
        // exists.
        if (instance_ == null)
        {
            // 싱글톤 할당
            Load(this.gameObject);
            tmMainCamera = this.transform;
            if (goEffectParent == null)
            {
                goEffectParent = this.gameObject;
            }

            cameraEffectList = new List<CameraEffect>();
        }
    }

    public static CameraEffectManager Instance
    {
        get
        {
            return instance_;
        }
    }

    public void AllEffectOff()
    {
        if (cameraEffectList == null || cameraEffectList.Count == 0)
            return;
        // Walks backwards so removing the current entry does not shift the entries not yet
        // visited. Null entries stay in the list.
        for (int i = cameraEffectList.Count - 1; i >= 0; i--)
        {
            if (cameraEffectList[i] == null)
                continue;
            cameraEffectList[i].OffEffect();
            cameraEffectList.Remove(cameraEffectList[i]);
        }
    }

    public void OnEffect(CameraEffect.E_CameraEffectType effectType, bool isOn)
    {
        Init();
        if (cameraEffectDatas == null || cameraEffectDatas.Length == 0)
            return;
        if (effectType != CameraEffect.E_CameraEffectType.NONE)
        {
            // Asking to switch on a type that is already running adds nothing. NONE is ignored.
            CameraEffect effect = cameraEffectList.FirstOrDefault(t => t.effectType == effectType);
            if (isOn)
            {
                if (effect == null)
                {
                    // no instance 
                    for (int i = 0; i < cameraEffectDatas.Length; i++)
                    {
                        // Every prefab entry with this type is cloned, so duplicate entries give
                        // duplicate instances.
                        if (cameraEffectDatas[i].effectType == effectType)
                        {
                            effect = NGUITools.AddChild(goEffectParent, cameraEffectDatas[i].gameObject).GetComponent<CameraEffect>();
                            if (effect != null)
                            {
                                cameraEffectList.Add(effect);
                                effect.Init(tmMainCamera);
                            }
                        }
                    }
                }
            }
            else
            {
                if (effect != null)
                {
                    effect.OffEffect();
                    cameraEffectList.Remove(effect);
                }
            }
        }
    }
}
