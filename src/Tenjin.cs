using UnityEngine;
using System.Collections.Generic;

public static class Tenjin
{
	/// <summary>
	/// Tenjin SDKのインスタンスを取得する
	/// </summary>
	/// <param name="apiKey">API Key</param>
	/// <returns></returns>
	public static BaseTenjin getInstance(string apiKey)
	{
		// One instance per API key, created on first request and cached.
		if (!_instances.ContainsKey(apiKey)){
			_instances.Add(apiKey, createTenjin(apiKey));
		}

		return _instances[apiKey];
	}

	/// <summary>
	/// Tenjin SDKを生成する
	/// </summary>
	/// <param name="apiKey">API Key</param>
	/// <returns></returns>
	private static BaseTenjin createTenjin(string apiKey)
	{
		GameObject tenjinObject = new GameObject("Tenjin");
		// Hidden, never saved, and kept across scene loads, so the SDK object survives scene
		// changes.
		tenjinObject.hideFlags = HideFlags.HideAndDontSave;
		Object.DontDestroyOnLoad(tenjinObject);

		BaseTenjin instance;
		// Always adds AndroidTenjin, whatever the platform.
		instance = tenjinObject.AddComponent<AndroidTenjin>();
		instance.Init(apiKey);

		return instance;
	}

	/// <summary>
	/// Tenjin SDKのインスタンス
	/// </summary>
	private static Dictionary<string, BaseTenjin> _instances = new Dictionary<string, BaseTenjin>();

	/// <summary>
	/// 紐づけコードを取得した時に使用するデリゲート
	/// </summary>
	public delegate void DeferredDeeplinkDelegate(Dictionary<string, string> deferredLinkData);
}
