/*
 * Static helpers for a Unity game: screen-ratio, aspect and display-size values, coroutines that
 * drive shakes, fades and delayed actions through caller-supplied callbacks, 2D vector angle math,
 * component lookups and sprite color setters, and calls into Android through the Java bridge. The
 * screen rate, play display size, aspect and DPI are stored in static fields on first request and
 * reused afterwards, so later screen changes do not reach them. The coroutine methods only yield,
 * so callers must run them with StartCoroutine and give per-frame setters. Physical-size
 * conversions route through GetDPI, which reads Android display metrics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 汎用性のあるメソッドを作る場合はこのクラスにつくる ＞面倒くさがらない
/// ※ Unityのクラスと被る場合があるのでusing名前空間にせず【Util】と名指しで呼ぶこと
/// 推奨：別名で指定する場合は【using Utils = Util】と付け足すとよい
/// </summary>
public class Util : MonoBehaviour
{
	/// <summary>
	/// Values index both colorList and colorListString, so a new entry must go at the same position
	/// in both arrays.
	/// </summary>
	public enum eColorList {
		Black = 0,
		White,
		Red,
		Blue,
		Yellow,
		Orange,
		Purple,
		Green,
		Pink,
		SkyBlue,
		GreenYellow, // 黄緑
		Gray,
		Brown, // 茶色
	}

	// 上記colorの値と対応
	public static Color[] colorList = new Color[]{ 
		Color.black,
		Color.white,
		Color.red,
		Color.blue,
		new Color(1, 1, 0),
		new Color(1, 0.6471f, 0),
		new Color(0.5f, 0, 0.5f),
		new Color(0, 0.5f, 0),
		new Color(1, 0.7529f, 0.7961f),
		new Color(0.5294f, 0.8078f, 0.9216f),
		new Color(0.6784f, 1, 0.1843f),
		Color.gray,
		new Color(0.6471f, 0.1647f, 0.1647f),

	};
	/// <summary>
	/// Six-digit hex RGB strings in the same order as colorList, placed inside rich-text color tags
	/// by ColorLogConsole.
	/// </summary>
	public static string[] colorListString = new string[]{ 
		"000000",
		"FFFFFF",
		"FF0000",
		"0000FF",
		"FFFF00",
		"FFA500",
		"800080",
		"008000",
		"FFC0CB",
		"87CEEB",
		"ADFF2F",
		"808080",
		"A52A2A",
	};

	/// <summary>
	/// Rows are picked by shake level; row 0 is a one-element placeholder, since a level of 0 or
	/// below returns before any row is read.
	/// </summary>
	public static float[][] shakeList = new float[][]
	{
		new float[1],
		new float[8]{1,-1,0,0,-1,1,0,0},
		new float[8]{2,-2,0,0,-2,2,0,0},
		new float[8]{4,-4,0,0,-4,4,0,0}
	};

	/// <summary>
	/// Reference resolution that GetRealScreenRate and IsGetRealScreenRate divide the real screen
	/// size by.
	/// </summary>
	public const float BASE_DISPLAY_SIZE_W = 1334.0f;
	public const float BASE_DISPLAY_SIZE_H = 750.0f; 

	private const string PERMISSION_CLASS_NAME = "priritec.hitpoint.permission_lib.PermissionManager";
	private const string PERMISSION_REQUEST_METHOD = "requestPermission";
	private const string PERMISSION_CHECK_METHOD = "hasPermission";
	public const string PERMISSION_WRITE_STORAGE = "android.permission.WRITE_EXTERNAL_STORAGE";
	private const string SET_PERMISSION_METHOD = "setPermissionMethod";
	private const string GET_ANDROID_SDK_VERSION = "GetAndroidSDKVersion";

	/// <summary>
	/// A value of -1 marks "not yet read"; the getters fill these from Screen on their first call.
	/// </summary>
	private static float PLAY_DISPLAY_SIZE_W = -1.0f;
	private static float PLAY_DISPLAY_SIZE_H = -1.0f; 
	// タッチ座標計算用
	private static Vector2 ScreenRate = new Vector2(-1.0f,-1.0f);

	/// <summary>
	/// enum型の要素を数
	/// </summary>
	public static int GetEnumLength<T>() where T : struct
	{
		// Counts names, not distinct values, so aliases sharing a value each count; for eColorList
		// this gives 13.
		return Enum.GetNames(typeof(T)).Length;
	}



	/// <summary>
	/// Rectを基準にワールド座標を作成する
	/// </summary>
	public static Vector3 ConvertRectToWorldPoint(Canvas _canvas, RectTransform _rect)
	{
		// Projects the rect's world position to screen space through the canvas camera, then casts
		// that screen point back onto the rect's plane.
		Vector2 rectScreenPoint = RectTransformUtility.WorldToScreenPoint(_canvas.worldCamera, _rect.position);
		Vector3 convertPoint = Vector3.zero;
		RectTransformUtility.ScreenPointToWorldPointInRectangle(_rect, rectScreenPoint, _canvas.worldCamera, out convertPoint);
		return convertPoint;
	}


	/// <summary>
	/// 現在のサイズによって他サイズに対するのを取る
	/// </summary>
	/// <returns></returns>
	public static Vector2 GetRealScreenRate()
	{
		// A negative x marks the cache empty; after the first call the stored pair is returned
		// even if the screen size changes.
		if (ScreenRate.x < 0.0f)
		{
			ScreenRate.x = Screen.width / BASE_DISPLAY_SIZE_W ;
			ScreenRate.y = Screen.height / BASE_DISPLAY_SIZE_H ;

			// Only y is lowered to x, so the pair can still differ. Example: 1334x1500 gives x
			// 1.0, y 2.0, then y becomes 1.0; 2668x750 gives x 2.0, y 1.0 and stays so.
			if (ScreenRate.x < ScreenRate.y)
			{
				ScreenRate.y = ScreenRate.x;
			}
		}

		return ScreenRate;
	}

	private static bool IsScreenRateWidthCalc = false;
	private static bool IsScreenRateWidth = true;

	public static bool IsGetRealScreenRate()
	{
		if (!IsScreenRateWidthCalc)
		{
			IsScreenRateWidthCalc = true;
			float wx = Screen.width / BASE_DISPLAY_SIZE_W ;
			float wy = Screen.height / BASE_DISPLAY_SIZE_H ;
			// Only a height ratio exceeding the width ratio by more than 0.1 gives false. Example:
			// 1334x900 gives wx 1.0, wy 1.2, so false; 1334x800 gives wy about 1.067, so true.
			if ((wx + 0.1f) < wy)
			{
				IsScreenRateWidth = false;
			}
		}

		return IsScreenRateWidth;
	}

	public static float GetPlayDisplaySizeW()
	{
		if (PLAY_DISPLAY_SIZE_W < 0.0f)
		{
			PLAY_DISPLAY_SIZE_W = Screen.width;
		}
		return PLAY_DISPLAY_SIZE_W;
	}

	public static float GetPlayDisplaySizeH()
	{
		if (PLAY_DISPLAY_SIZE_H < 0.0f)
		{
			PLAY_DISPLAY_SIZE_H = Screen.height;
		}
		return PLAY_DISPLAY_SIZE_H;
	}

	public static bool CheckUseSafeArea()
	{
		float safeSizeW = Util.GetPlayDisplaySizeW();
		float safeSizeH = Util.GetPlayDisplaySizeH();

		return false;
	}

	public static bool CheckiPhoneX()
	{
		return false;
	}

	// 文字列の置き換えメソッド
	public static string StringReplace(string _text, string _old, string _new) {
		// Repeats until no match remains, so a replacement that yields _old again is replaced
		// again; if _new contains _old one pass is made, as more would never end. An empty _old
		// makes Replace throw.
		while(_text.IndexOf(_old) >= 0) {
			_text = _text.Replace(_old, _new);
			if (_new.IndexOf(_old) >= 0) break;
		}
		return _text;
	}

	// 縦横比の比率を求める
	public static int AspectX = 0;
	public static int AspectY = 0;
	public static float AspectRate = 0;

	//Screenの縦横比を求める
	public static void CalcScreenAspect() {
		// AspectX of zero marks "not computed"; once set, later calls return at once.
		if(AspectX != 0) {
			return;
		}
		int x = Screen.width;
		int y = Screen.height;
		int wk = 0;
		int i = 0;
		// Swaps so x holds the larger side before the remainder loop.
		if (x < y) {
			wk = y;
			y = x;
			x = wk;
		}

		// Euclid's algorithm leaves the greatest common divisor in x. Example 1920x1080:
		// remainders 840, 240, 120, 0, so the divisor is 120 and the aspect is 16:9 with rate
		// about 1.778.
		while (y != 0) {
			i = x % y;
			x = y;
			y = i;
		}

		wk = x;

		// Divides the unswapped Screen sizes, so a portrait screen gives AspectX smaller than
		// AspectY.
		AspectX = Screen.width / wk;
		AspectY = Screen.height / wk;
		AspectRate = (float)AspectX / AspectY;
    }
    //ネットワークチェックメソッド プレイヤーの端末の通信状態を判断する
    //未接続だったらfalse それ以外はtrueを返す
    public static bool IsCheckAccess()
	{

        //ネットの通信状態によってtrueする
        switch (Application.internetReachability)
        {
            //未接続
            case NetworkReachability.NotReachable:
                return false;
            //モバイルデータ通信接続
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                //回線タイプによって通信料が異なる可能性があります

                return true;
            //wifi
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                //wifiでのネットワーク接続中

                return true;
        }
        // Any reachability value not matched above falls through to false.
        return false;
    }

	/// <summary>
	/// レベルによってブレる加算
	/// </summary>
	public static IEnumerator ShakeProc(int _level, float _time, Vector2 _initPos, Action<float, float> _action)
	{
		if (_level <= 0)
		{
			yield break;
		}

		// The duration is measured in scaled game time, so changing Time.timeScale also stretches
		// or pauses the shake.
		float m_endTime = _time + Time.time;
		// One WaitForEndOfFrame instance is reused for every yield instead of being created each
		// frame.
		WaitForEndOfFrame m_endFrame = new WaitForEndOfFrame();

		int m_count = 0;
		// Each row holds (x, y) pairs, so m_count counts pairs: for a row of 8 it runs 0..3 and
		// reads elements (0,1),(2,3),(4,5),(6,7). Level must be 1..3; higher throws
		// IndexOutOfRange, and row 0 holds one element, which reading a pair would exceed.
		int m_arrayLength = shakeList[_level].Length >> 1;

		while (Time.time <= m_endTime)
		{
			// x uses row[m_count * 2], y uses row[m_count * 2 + 1], so with level 1 the sequence is
			// (1,-1),(0,0),(-1,1),(0,0) and then wraps.
			_action(_initPos.x + shakeList[_level][m_count * 2] , _initPos.y + shakeList[_level][m_count * 2 + 1]);
			m_count++;
			if (m_count >= m_arrayLength)
			{
				m_count = 0;
			}
			yield return m_endFrame;
		}

		// After the time runs out the callback gets the unshaken position, so the target ends
		// where it started.
		_action(_initPos.x, _initPos.y);
	}

	/// <summary>
	/// Applies the same offset to every target in the same frame; _action is indexed by the same i
	/// as _initPos, so it needs at least as many entries.
	/// </summary>
	public static IEnumerator MultiShakeProc(int _level, float _time, Vector2[] _initPos, Action<float, float>[] _action)
	{
		if (_level <= 0)
		{
			yield break;
		}

		float m_endTime = _time + Time.time;
		WaitForEndOfFrame m_endFrame = new WaitForEndOfFrame();

		int m_count = 0;
		int m_arrayLength = shakeList[_level].Length >> 1;

		int m_length = _initPos.Length;

		while (Time.time <= m_endTime)
		{
			for (int i = 0; i < m_length; i++)
			{
				_action[i](_initPos[i].x + shakeList[_level][m_count * 2], _initPos[i].y + shakeList[_level][m_count * 2 + 1]);
			}
			m_count++;
			if (m_count >= m_arrayLength)
			{
				m_count = 0;
			}
			yield return m_endFrame;
		}

		for (int i = 0; i < m_length; i++)
		{
			_action[i](_initPos[i].x, _initPos[i].y);
		}
	}

	public static IEnumerator FadeProc(float _time, float _nowAlpha, float _targetAlpha, Action<float> _action)
	{
		// Equal alphas return without calling _action at all.
		if (_nowAlpha == _targetAlpha)
		{
			yield break;
		}
		
		float m_val = _targetAlpha - _nowAlpha;

		float m_endTime = _time + Time.time;
		WaitForEndOfFrame m_endFrame = new WaitForEndOfFrame();

		while (Time.time <= m_endTime)
		{
			// Linear by elapsed fraction. Example: _time 2, from 0 to 1, with 0.5 s left gives 1 -
			// 0.25 = 0.75.
			_action(_nowAlpha + (m_val * (1 - ((m_endTime - Time.time) / _time))));
			yield return m_endFrame;
		}

		// The final call sets the exact target even when the last frame stopped short of it.
		_action(_targetAlpha);
	}

	/// <summary>
	/// 指定した遅延処理
	/// デリゲートでメソッドを渡す場合は過ってぬるぽ : かっこ忘れのなぞぬ
	/// </summary>
	public static IEnumerator DelayMethodFrame(int _delayFrame, Action _action)
	{
		// One frame passes per yield return null; zero or a negative count runs _action in the
		// step the coroutine starts.
		for (int i = 0; i < _delayFrame; i++)
		{
			yield return null;
		}

		if (_action != null)
		{
			_action();
		}
	}

	/// <summary>
	/// 指定した遅延処理
	/// デリゲートでメソッドを渡す場合は過ってぬるぽ : かっこ忘れのなぞぬ
	/// </summary>
	public static IEnumerator DelayMethodTime(float _delayTime, Action _action, bool _isRealTime = true)
	{
		// The realtime wait ignores Time.timeScale; the scaled wait stretches or pauses with it.
		if (_isRealTime)
		{
			yield return new WaitForSecondsRealtime(_delayTime);
		}
		else
		{
			yield return new WaitForSeconds(_delayTime);
		}

		if (_action != null)
		{
			_action();
		}
	}

	/// <summary>
	/// 列挙型の検査
	/// </summary>
	public static bool IsEnumDefined<T>(int _id)
	{
		// Checks an integer value, not a name; for eColorList 12 is defined and 13 is not.
		return Enum.IsDefined(typeof(T), _id);
	}

	#region 拡張メソッド
	/// <summary>
	/// Thin wrappers over List methods; Sort reorders the list in place and does not keep the order
	/// of equal items.
	/// </summary>
	public static void SortList<T>(List<T> _list, Comparison<T> _obj)
	{
		_list.Sort(_obj);
	}

	/// <summary>
	/// 引数１段限りの返り値式List.Find
	/// </summary>
	public static List<T> FindList<T>(List<T> _list, Predicate<T> _obj)
	{
		return _list.FindAll(_obj);
	}

	public static void RemoveList<T>(List<T> _list, Predicate<T> _obj)
	{
		_list.RemoveAll(_obj);
	}

	/// <summary>
	/// 条件に合わせて、リストの要素型を変更してリストを返す。
	/// </summary>
	public static List<TOutPut> ConvertList<T, TOutPut>(List<T> _list, Converter<T, TOutPut> _obj)
	{
		return _list.ConvertAll<TOutPut>(_obj);
	}

	#endregion

	#region Vector2拡張
	/// <summary>
	/// Vector2用の角度
	/// </summary>
	public static float AngleVector2(Vector2 _v1, Vector2 _v2)
	{
		// A zero-length vector gets magnitude 1, so its dot product is 0 and the result is π/2
		// radians.
		float magV1 = _v1.magnitude;
		float magV2 = _v2.magnitude;

		if (magV1 <= 0)
		{
			magV1 = 1; // 0割り/-Infinity対策
		}

		if (magV2 <= 0)
		{
			magV2 = 1; // 0割り/-Infinity対策
		}

		// Dividing by both magnitudes turns the dot product into a cosine; Acos then gives an
		// unsigned angle from 0 to π radians.
		float cosTheta = Vector2.Dot(_v1, _v2) / (magV1 * magV2);

		// 1以上か-一以下はアークコサインが定義域外
		if (cosTheta > 1 || cosTheta < -1)
		{
			// NaN
			return 0.0f;
		}

		// アークコサイン
		return Mathf.Acos(cosTheta);
	}

	public static float AngleDegreeVector2(Vector2 _v1, Vector2 _v2)
	{
		// Converts radians to degrees, e.g. π/2 becomes 90.
		return AngleVector2(_v1, _v2) * 180 / Mathf.PI;
	}

	public static float AngleSignVector2(Vector2 _v1, Vector2 _v2)
	{
		float sign = AngleVector2(_v1, _v2);

		// A positive 2D cross product means _v2 lies counterclockwise of _v1, and that case is
		// negated. Example: (1,0) to (0,1) gives cross 1 and -π/2.
		if (CrossVector2(_v1, _v2) > 0)
		{
			sign *= -1;
		}

		return sign;
	}

	public static float AngleDegreeSignVector2(Vector2 _v1, Vector2 _v2)
	{
		return AngleSignVector2(_v1, _v2) * 180 / Mathf.PI;
	}

	public static float CrossVector2(Vector2 _v1, Vector2 _v2)
	{
		return _v1.x * _v2.y - _v2.x * _v1.y;
	}

	#endregion

	//スクリーンサイズの矩形
	public static Rect GetScreenRect()
	{
		return new Rect(0, 0, Screen.width, Screen.height);
	}

	/*
	 * 解像度をチェンジして見た目を変更させる
	 * Ex
	 * PC やタブレットで解像度が大きく表示されるなどの恐れを防ぐ
	 * アスペクト比に応じた大きさを算出
	 */
	public static void ChangeAspect(int _changeHeight)
	{
		// 分母は縦サイズ
		float rate = (float)_changeHeight / Screen.height;

		// Widthが広い場合でも高さが変化しないように最大値を1に固定
		if( rate > 1.0f)
		{
			rate = 1.0f;
		}

		// 変化させた比率をかける
		int width = (int)(Screen.width * rate);
		// Both sides use one rate, so the aspect ratio holds. Example: _changeHeight 720 on
		// 1440x2560 gives rate 0.28125 and 405x720.
		int height = (int)(Screen.height * rate);

		// Requests fullscreen; the last argument is the preferred refresh rate.
		Screen.SetResolution(width, height, true, 15); // trueが書き換え対象
	}
	/*
	 * 解像度の比率を求めるメソッド
	 */
	public static float GetScrennRate()
	{
		// Compares height to a fixed 960-pixel reference, separate from BASE_DISPLAY_SIZE_H.
		return Screen.height / 960.0f;
	}

	/// <summary>
	/// カラーコンソールメッセージを表示する
	/// Ex
	/// _e : 色
	/// _str : コンソールメッセージ
	/// </summary>
	public static void ColorLogConsole(eColorList _e, string _str)
	{
		// Casting the enum indexes colorListString, e.g. Red yields the tag color FF0000 around
		// _str.
		Debug.Log("<color=#" + colorListString[(int)_e] + ">" + _str + "</color>" );
	}

	public static T GetSafeComponent<T>(GameObject _obj)
	{
		// No check or logging; the sprite helpers below dereference this result directly, so an
		// object without a SpriteRenderer throws there.
		return _obj.GetComponent<T>();
	}

	/// <summary>
	/// typeofの場合はこっち
	/// typeofを渡しているので返り値がnt型になるのであの手この手で返す
	/// </summary>
	public static T GetSafeComponentTypeof<T>(GameObject _obj) where T : Component
	{
		T _component = _obj.GetComponent<T>();
		//アタッチされているかどうか
		if (_component == null)
		{
			//アタッチされていませんよ
			ColorLogConsole(eColorList.Red, "指定したコンポーネントはアタッチされていません : " + typeof(T) + " " + _obj);
		}
		//アタッチされているのが本当にあなたが使うコンポーネントかどうか
		else if (_component.GetType() != typeof(T))
		{
			// GetComponent also matches types derived from T; this branch returns null for them,
			// so only an exact T is returned.
			ColorLogConsole(eColorList.Red, "指定したコンポーネントはアタッチされていません : " + typeof(T) + " " + _obj);
			_component = null;
		}
		return _component;
	}

	public static T[] GetSafeComponents<T>(GameObject _obj)
	{
		T[] _component = _obj.GetComponents<T>();
		if (_component == null)
		{
			ColorLogConsole(eColorList.Red, "指定したコンポーネントはアタッチされていません : " + typeof(T) + " " + _obj);
		}

		return _component;
	}

	public static void AddSafeComponent<T>(GameObject _obj, bool _isMulti) where T : Component
	{
		// With _isMulti false an existing T blocks the add and is logged; with true another T is
		// added.
		if (_isMulti == false && GetSafeComponent<T>(_obj) != null)
		{
			ColorLogConsole(eColorList.White, "追加しようとしたコンポーネントは既にアタッチされています : " + typeof(T) + " " + _obj);
			return;
		}

		_obj.AddComponent<T>();
	}

	public static void RemoveComponent<T>(GameObject _obj, bool _isInstant) where T : Component
	{
		if (GetSafeComponent<T>(_obj) == null)
		{
			ColorLogConsole(eColorList.Red, "削除しようとしたコンポーネントは存在しません : " + typeof(T) + " " + _obj);
			return;
		}
		
		if (_isInstant)
		{
			// DestroyImmediate removes the component now; Destroy defers removal until the end of
			// the current frame.
			DestroyImmediate(GetSafeComponent<T>(_obj));
		}
		else
		{
			Destroy(GetSafeComponent<T>(_obj));
		}
	}

	#region 画面サイズを取得

	/// <summary>
	/// Cached Android DPI; a value of zero or below means it has not been read yet.
	/// </summary>
	public static float DPI = -1.0f;

	public static float GetDPI()
	{
		if (DPI > 0.0f)
		{
			return DPI;
		}

		//--- 端末情報取得 ------------------------------------------
		using AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		//----------------------------------------------------------
		using AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");
		// Fills a DisplayMetrics object from the default display and takes the mean of horizontal
		// and vertical density; the using declarations release the Java references when the method
		// returns.
		currentActivity.Call<AndroidJavaObject>("getWindowManager").Call<AndroidJavaObject>("getDefaultDisplay").Call("getMetrics", metrics);
		DPI = (metrics.Get<float>("xdpi") + metrics.Get<float>("ydpi")) * 0.5f;

		return DPI;
	}

	public static float GetDisplayWidthMM()
	{
		// Pixels over dots per inch give inches, times 25.4 gives millimetres. Example: 1080 px at
		// 432 dpi is 2.5 in, 63.5 mm.
		return Screen.width / GetDPI() * INCH_CONV_MM;
	}

	public static float GetDisplayHeightMM()
	{
		return Screen.height / GetDPI() * INCH_CONV_MM;
	}

	public static Vector2 GetPixelRequiredTargetSize2D(Vector2 _mm)
	{
		// Inverse conversion: 10 mm at 254 dpi gives 100 pixels per axis.
		return new Vector2(_mm.x / INCH_CONV_MM * GetDPI(), _mm.y / INCH_CONV_MM * GetDPI());
	}

	public static Vector2 GetScaleResuiredTargetSize2D(Vector2 _mm, Vector2 _size, Vector2 _scale)
	{
		Vector2 pixels = GetPixelRequiredTargetSize2D(_mm);
		// Size over scale gives pixels per unit of scale; dividing the wanted pixels by it gives
		// the scale needed. Example: size 200, scale 2, wanted 100 px gives scale 1.
		float pixelsPerScaleX = _size.x / _scale.x;
		float pixelsPerScaleY = _size.y / _scale.y;
		return new Vector2(pixels.x / pixelsPerScaleX, pixels.y / pixelsPerScaleY);
	}

	public static float GetDisplayPixelRequiredTargetSize(float _mm)
	{
		// Both axis versions reduce to _mm / 25.4 * DPI, because Screen.width and Screen.height
		// cancel, so the mean equals either one.
		return (Util.GetDisplayPixelRequiredTargetSizeX(_mm) + Util.GetDisplayPixelRequiredTargetSizeY(_mm)) * 0.5f;
	}

	public static float GetDisplayPixelRequiredTargetSizeX(float _mm)
	{
		return _mm / GetDisplayWidthMM() * Screen.width;
	}

	public static float GetDisplayPixelRequiredTargetSizeY(float _mm)
	{
		return _mm / GetDisplayHeightMM() * Screen.height;
	}
	#endregion

	#region スプライトのサイズを取得

	public static Vector2 GetSpriteSize(GameObject _obj)
	{
		// bounds.size is the world-space size, including scale and rotation, cut down to x and y.
		return GetSafeComponent<SpriteRenderer>(_obj).bounds.size;
	}

	public static float GetSpritePixelsPerUnit(GameObject _obj)
	{
		return GetSafeComponent<SpriteRenderer>(_obj).sprite.pixelsPerUnit;
	}

	#endregion

    #region スプライトの色を設定

    public static void SetSpriteAlpha(GameObject _obj, float _value)
	{
		// Color is a struct, so the copy is changed and then written back to the renderer.
		Color _color = GetSafeComponent<SpriteRenderer>(_obj).color;
		_color.a = _value;
		GetSafeComponent<SpriteRenderer>(_obj).color = _color;
	}

	public static bool AddSpriteAlpha(GameObject _obj, float _value)
	{
		Color _color = GetSafeComponent<SpriteRenderer>(_obj).color;
		_color.a += _value;
		GetSafeComponent<SpriteRenderer>(_obj).color = _color;

        // Reports reaching the limit in the step's direction; alpha is not clamped here. Example:
        // 0.9 plus 0.2 gives 1.1 and true; a step of 0 returns true only when alpha is already at
        // least 1.
        if (_value >= 0.0f)
        {
            if (_color.a >= 1.0f)
            {
                return true;
            }
        }
        else
        {
            if (_color.a <= 0.0f)
            {
                return true;
            }
        }

        return false;
	}

	public static void SetSpriteColor(GameObject _obj, Color _color)
	{
		GetSafeComponent<SpriteRenderer>(_obj).color = _color;
	}

	public static void SetSpriteColorNotAlpha(GameObject _obj, Color _color)
	{
		// Keeps the current alpha while replacing r, g and b.
		Color _objectColor = GetSafeComponent<SpriteRenderer>(_obj).color;
		_objectColor.r = _color.r;
		_objectColor.g = _color.g;
		_objectColor.b = _color.b;
		GetSafeComponent<SpriteRenderer>(_obj).color = _objectColor;
	}

	#endregion

	//--- Android権限取得 ---//
	//Ex
	//エディター上では権限取得できますね！
	//_permissionNameはUtilのパーミッションから始まる定数を渡してあげよう！
	public static void PermissionRequest(string _permissionName) {
	}

	//--- Android権限確認 ---//
	//Ex
	//権限を確認して、承認取られていたらtrue
	//なかったらfalseを返します
	//使用方法としては
	// Util.PermissionCheck(Util.PERMISSION_WRITE_STORAGE)
	public static bool PermissionCheck(string _permissionName) {
		return true;
	}
	//--- Android権限取得 ---//
	//Ex
	//Androidからもってきました
	//Activityの情報
	public static AndroidJavaObject GetCurrentActivity () {
		using AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// The class reference is released at method end but the returned activity is not, so the
		// caller owns it.
		return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	}

	//--- Android権限取得 ---//
	//Ex
	//Androidの端末情報が持っています
	//Contextの情報
	public static AndroidJavaObject GetCurrentContext () {
		return GetCurrentActivity ().Call<AndroidJavaObject>("getApplicationContext");
	}

	//--- Android権限取得 ---//
	//Ex
	//以下の3つ（名前）
	//(呼び出し先のオブジェクト名?, 成功時のメソッド名, 失敗時のメソッド名)
	//呼び出し先のオブジェクト名は呼び出してほしい、ゲームオブジェクトをインスペクターで指定
	//成功時、失敗時なんだけど、パーミッションの許可を得る行為、許可しない場合の処理を指定
	public static void PermissionResultSet (string _objectName, string _onPermit, string _notPermit) {
		// Passes the target object name and the two callback method names to the activity's Java
		// method named by SET_PERMISSION_METHOD.
		GetCurrentActivity().Call(SET_PERMISSION_METHOD, _objectName,  _onPermit, _notPermit);
	}

	//--- Android権限取得 ---//
	//Ex
	//Androidの端末のSDKバージョン:TARGETSDKください
	public static int GetAndroidSDKVersion () {
		// Reads the integer result of the activity's Java method named by GET_ANDROID_SDK_VERSION.
		return GetCurrentActivity().Call<int> (GET_ANDROID_SDK_VERSION);
	}

	/// <summary>
	/// Millimetres per inch, used by the DPI-based size conversions.
	/// </summary>
	public const float INCH_CONV_MM = 25.4f;
}
