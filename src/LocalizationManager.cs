using UnityEngine;

using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Picks per-language fonts, textures and atlases for NGUI widgets; a language with no
/// LocalizationData entry falls back to the English assets set in the inspector.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    /// <summary>
    /// Values double as indices into a language's AtlasArrays, so the order here must match the
    /// order of atlases assigned in each LocalizationData.
    /// </summary>
    public enum E_AtlasType
    {
        BUTTON,
        LOADING,

        BUTTON_PAD,

        /// <summary>
        /// SetLocalAtlas refuses any atlas array shorter than MAX, so every language needs at least
        /// three atlases.
        /// </summary>
        MAX,
    }
    [SerializeField]
    private LocalizationDB localDB = null;
    private List<LocalizationData> localDataList = null;
    [SerializeField]
    private UIAtlas[] AtlasArray_Eng = null;
    [SerializeField]
    private Texture2D[] textureArray_Eng = null;
    [SerializeField]
    private UIFont fontEng = null;

    public const string btnAtlasNameFormat = "AtlasTextImageBtn";
    private const string loadingAtlasNameFormat = "AtlasTextImageLoading";
    #region singleton
    /// <summary>
    /// Stays null until Init runs, so Instance must not be read before Init.
    /// </summary>
    private static LocalizationManager instance_ = null;    
    public static LocalizationManager Instance
    {
        get
        {
            return instance_;
        }
    }
    static void Load(GameObject go)
    {
        instance_ = go.GetComponent<LocalizationManager>();

    }
    #endregion

    public void Init()
    {
        Load(this.gameObject);

        if (localDB == null)
        {
            return;
        }
        // Without a DB, localDataList stays null and the font, texture and atlas getters return
        // the English ones.
        localDataList = localDB.GetLocalDataList();
    }

    /// <summary>
    /// Load된 언어 값을 활성 언어 목록에서의 인덱스로 반환 한다.
    /// </summary>
	public int GetActiveLanguegeValueFromLoadData(int value)
    {
        // A language past the end of a shorter list counts as active, as in GetTextArray.
        int maxLength = (int)ApplicationManager.E_Languege.MAX;

        // Counts active languages up to and including value, so the result is value's position
        // among active ones; e.g. active flags 1,0,1 and value 2 give 1.
        int selectIdx = -1;
        for (int i = 0; i < maxLength; i++)
        {
            if (localDataList.Count <= i || localDataList[i].isActive)
            {
                selectIdx++;
            }
            if (i == value)
                break;
        }
        // An inactive language before any active one leaves -1, which is turned into the first
        // slot.
        if (selectIdx < 0)
        {
            return 0;
        }
        return selectIdx;
    }
    /// <summary>
    /// Language Enum Value를 Active 처리된 State로 리턴해준다.    
    /// </summary>
    /// <returns>The active language Value.</returns>
    /// <param name="value">Value.</param>
    public ApplicationManager.E_Languege GetActiveLanguegeEnumValue(int value)
    {
        // Position in this list is the index shown in the language selector built by GetTextArray,
        // so both must skip the same inactive entries.
        List<ApplicationManager.E_Languege> activeLanguages = new List<ApplicationManager.E_Languege>();
        int maxLength = (int)ApplicationManager.E_Languege.MAX;

        for (int i = 0; i < maxLength; i++)
        {
            if (localDataList.Count <= i || localDataList[i].isActive)
                activeLanguages.Add((ApplicationManager.E_Languege)i);
        }

        // An index past the active languages falls back to English instead of throwing.
        if (activeLanguages.Count <= value) return ApplicationManager.E_Languege.English;

        return activeLanguages[value];
    }
    /// <summary>
    /// 보유하고있는 액티브 상태인 컨트리 스트링을 리턴한다.
    /// </summary>
    /// <returns>The localization array.</returns>
	public string[] GetTextArray()
    {
        int maxLength = (int)ApplicationManager.E_Languege.MAX;

        List<string> retStringArray = new List<string>();

        // Without a DB the selector still gets three fixed text IDs so the menu has entries.
        if (localDataList == null)
        {
            string eng = "S_S_10";
            string kor = "S_S_9";
            string jpn = "S_S_6";
            Utility.LogError("Error State force 3 language!!!");
            return new string[] { DBRoader.Instance.GetText(eng),DBRoader.Instance.GetText(kor),DBRoader.Instance.GetText(jpn) };
        }

        string countryString = null;

        for (int i = 0; i < maxLength; i++)
        {
            
            // The enum name stands in for a language past the end of a shorter list, which has no
            // isActive flag and so is listed.
            if (localDataList.Count > i)
                countryString = DBRoader.Instance.GetText(localDataList[i].selectTextId);
            else
                countryString = ((ApplicationManager.E_Languege)i).ToString();

            if (localDataList.Count <= i || localDataList[i].isActive)
            {
                retStringArray.Add(countryString);
            }
        }
        return retStringArray.ToArray<string>();
    }

    /// <summary>
    /// 언어에 해당하는 LocalizationData를 구하고, 없으면 Eng 데이터를 만들어 리턴
    /// </summary>
    /// <returns>The localization data.</returns>
    LocalizationData GetLocalizationData(ApplicationManager.E_Languege eLanguage)
    {
        LocalizationData data = null;

        if (localDataList != null)
        {
            // With duplicate entries for one language, the last one wins.
            data = localDataList.Where(t => t.eLanguage.Equals(eLanguage)).LastOrDefault();
        }

        // The fallback is built fresh on each call from the English fields and is never stored in
        // the list.
        if (data == null)
        {
            data = new LocalizationData();
            data.eLanguage = ApplicationManager.E_Languege.English;
            data.AtlasArrays = AtlasArray_Eng;
            data.textureArray = textureArray_Eng;
            data.font = fontEng;
        }
        return data;
    }
    /// <summary>
    /// 로컬라이즈 된 UiFOnt를 리턴하는데 예외처리 시 Eng Font 리턴
    /// </summary>
    /// <returns>The local font.</returns>
    /// <param name="eLanguage">Language.</param>
    UIFont GetLocalFont(ApplicationManager.E_Languege eLanguage)
    {
        UIFont localFont = fontEng;

        // When localDataList is null the English font is returned.
        if (localDataList != null)
        {
            LocalizationData localData = GetLocalizationData(eLanguage);
            if (localData != null)
                localFont = localData.font;
        }
        return localFont;
    }
    /// <summary>
    /// 로컬라이즈 된 Texture 배열을 리턴
    /// </summary>
    /// <returns>The local texture array.</returns>
    /// <param name="eLanguage">Language.</param>
    Texture2D[] GetLocalTextureArray(ApplicationManager.E_Languege eLanguage)
    {
        Texture2D[] localTextureArray = textureArray_Eng;

        if (localDataList != null)
        {
            LocalizationData localData = GetLocalizationData(eLanguage);
            if (localData != null)
            {
                localTextureArray = localData.textureArray;
            }
        }
        return localTextureArray;
    }    
    /// <summary>
    /// Korean  Encoding처리 Atlas를 구해오고, nomal , eng 인경우 Eng처리
    /// </summary>
    /// <returns>The local atlas array.</returns>
    /// <param name="eLanguage">Language.</param>
    UIAtlas []  GetLocalAtlasArray(ApplicationManager.E_Languege eLanguage)
    {
        UIAtlas[]  localAtlasArray = AtlasArray_Eng ;

        if (localDataList != null)
        {
            LocalizationData localData = GetLocalizationData(eLanguage);
            if (localData != null)
            {
                localAtlasArray = localData.AtlasArrays;
            }
        }

        return localAtlasArray;
    }
    /// <summary>
    /// 보유중인 UIfont를 label에 설정해준다.
    /// </summary>
    /// <param name="uiLabel">Label.</param>
    public void SetLocalFont(UILabel uiLabel)
    {
        if (uiLabel == null)
        {
            return;
        }

        uiLabel.font = GetLocalFont(ApplicationManager.forceLanguege);
    }
    /// <summary>
    /// Texture에 로컬 texture 적용하기 
    /// </summary>
    /// <param name="texture">Texture.</param>
    public void SetLocalTexture(UITexture texture)
    {
        if (texture == null)
        {
            Utility.LogError("Texture Null");
            return;
        }
        Texture2D[] textureArray = GetLocalTextureArray(ApplicationManager.forceLanguege);

        if (textureArray == null || textureArray.Length == 0)
        {
            Utility.LogError("Not Setting LocalizationManager Texture Array");
            return;
        }

        // Matching is by texture name: the localized texture must share the name of the one placed
        // in the prefab, and a texture with no match is left as is.
        for (int i = 0; i < textureArray.Length; i++)
        {
            // Throws if the UITexture has no mainTexture assigned.
            if (texture.mainTexture.name.Equals(textureArray[i].name))
            {
                texture.mainTexture = textureArray[i];
                return ;
            }
        }

    }
    /// <summary>
    /// atlas처리가 되어있기때문에 표시된 prefab이쓰면 atlas만 로컬라이즈 텍스트로 대체
    /// 가변 텍스트는 label에 설정해주어야 한다.
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    public void SetLocalAtlas(UISprite sprite)
    {
        if (sprite == null)
        {
            Utility.LogError("Sprite Null");
            return;
        }

        UIAtlas[] atlasArray = GetLocalAtlasArray(ApplicationManager.forceLanguege);

        if (atlasArray == null || atlasArray.Length < (int)E_AtlasType.MAX)
        {
            Utility.LogError("Not Setting LocalizationManager Prefab Array");
            return ;
        }

        E_AtlasType atlasType = E_AtlasType.BUTTON;

        // Atlas kind is found from a substring of the current atlas name, so a renamed atlas lands
        // in the error branch and stays unchanged.
        if (sprite.atlas.name.Contains(btnAtlasNameFormat))
        {
            atlasType = E_AtlasType.BUTTON;
            // Pad devices get their own button atlas in the BUTTON_PAD slot.
            if(InputManager.Instance.isPad())
            {
                atlasType = E_AtlasType.BUTTON_PAD;
            }
        }
        else if (sprite.atlas.name.Contains(loadingAtlasNameFormat))
        {
            atlasType = E_AtlasType.LOADING;
        }
        else
        {
            Utility.LogError("Not Type Atlas Local Format");
            return;
        }
        sprite.atlas = atlasArray[(int)atlasType];
        // Resized after the swap because the localized sprite may differ in size from the
        // original.
        sprite.MakePixelPerfect();
    }

}
