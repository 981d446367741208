using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 로컬라이징 정보들 Prefab으로 관리
/// </summary>
public class LocalizationDB : MonoBehaviour
{
	[SerializeField]
	List<LocalizationData> localDataList;

	/// <summary>
	/// Returns the serialized list itself, so changes made by a caller alter the entries this
	/// component holds.
	/// </summary>
	public List<LocalizationData> GetLocalDataList()
	{
		return localDataList;
	}
}
