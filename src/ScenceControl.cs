/*
 * Runs the side-scrolling fight scene. Awake sizes the orthographic camera and finds the four
 * background layers, Start fills their sprites from an asset bundle, and FixedUpdate scrolls the
 * camera, the layers and troopCenter to the right while cameraMove is set. Each layer moves at its
 * own speed for depth, and a layer is pushed forward by a fixed width once one of its tiles falls
 * far enough behind the camera, so a few tiles repeat without end. When troopCenter gets within
 * troopDistance of the enemy centre, scrolling stops and arrive starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScenceControl : MonoBehaviour
{	
	[HideInInspector]
	public Camera c;
	[HideInInspector]
	public Transform bg_before, bg_middle, bg_back, bg_nvwa;
	[HideInInspector]
	public GameObject troopCenter;
	private Dictionary<string, Sprite> bgDic = new Dictionary<string, Sprite>();
	/// <summary>
	/// Design aspect of 16:9. With size 3.6 the visible width is 2 × 3.6 × 16/9 = 12.8 units, the
	/// same distance used to recycle tiles.
	/// </summary>
	private float gameAspectRatio = 1.7777778f;
	private float orthographicSize = 3.6f;
	void Awake()
	{
		c = transform.FindChild("FightCamera").GetComponent<Camera>();
		float windowaspect = (float)Screen.width / (float)Screen.height;	
		// Only narrower windows enlarge the size. At 4:3, 1.7778 / 1.3333 = 1.3333 and 3.6 ×
		// 1.3333 rounds to 4.8, which keeps the visible width at 12.8; wider windows keep 3.6 and
		// show more.
		if(gameAspectRatio > windowaspect)
		{
			float changeSize = gameAspectRatio /windowaspect;
			orthographicSize = (float)System.Math.Round(orthographicSize * changeSize,2,System.MidpointRounding.AwayFromZero);
		}
		c.orthographicSize = orthographicSize;
		bg_before = transform.FindChild("BG/bg_before");
		foreach(Transform child in bg_before)
		{
			child.localScale = new Vector2(1.001f,1.3f);
		}
		bg_middle = transform.FindChild("BG/bg_middle");
		foreach(Transform child in bg_middle)
		{
			child.localScale = Vector2.one * 1.001f;
		}
		bg_back = transform.FindChild("BG/bg_behide");
		foreach(Transform child in bg_back)
		{
			child.localScale = Vector2.one * 1.001f;
		}
		bg_nvwa = transform.FindChild("BG/bg_nvwa");
	}

	IEnumerator Start()
	{
		string path = MyUtil.LoadResAtStreamAssets() + "Fight/" + Application.platform + "/Bg/" + "bg" + ".unity3d" ;
		AssetBundleCreateRequest abr = AssetBundle.LoadFromFileAsync(path);
		yield return abr;
		AssetBundle ab = abr.assetBundle;
		AssetBundleRequest abq = ab.LoadAllAssetsAsync<Sprite>();
		yield return abq;
		Object[] os = abq.allAssets;
		for(int i = 0;i < os.Length;i++)
		{
			// Sprites are keyed by asset name: a duplicate name makes Add throw, and each lookup
			// below throws if the bundle lacks that name.
			bgDic.Add(os[i].name,os[i] as Sprite);
		}
		for(int i = 0;i < bg_before.childCount;i++)
		{
			bg_before.GetChild(i).GetComponent<SpriteRenderer>().sprite = bgDic["qianjing"];
			bg_before.GetChild(i).FindChild("shitou").GetComponent<SpriteRenderer>().sprite = bgDic["shitou"];
		}
		for(int i = 0;i < bg_middle.childCount;i++)
		{
			bg_middle.GetChild(i).GetComponent<SpriteRenderer>().sprite = bgDic["zhongjing"];
		}
		for(int i = 0;i < bg_back.childCount;i++)
		{
			bg_back.GetChild(i).GetComponent<SpriteRenderer>().sprite = bgDic["yuanjing"];
		}
		bg_nvwa.FindChild("nvwa").GetComponent<SpriteRenderer>().sprite = bgDic["nvwa"];
		// Passing false frees the bundle but keeps the sprites already assigned above.
		ab.Unload(false);
	}

	//保证每时每刻背景移动速度一致
	void FixedUpdate()
	{
		if(FightManager.instance == null)
		{
			return;
		}
		if(!FightManager.instance.cameraMove)
		{
			return;
		}
		// The camera and troopCenter both move at scenceSpeed, so the troops hold their place on
		// screen while each background layer drifts at its own rate.
		c.transform.Translate(c.transform.right * Time.fixedDeltaTime * FightConst.scenceSpeed);
		//bg_middle
		bg_middle.Translate(bg_middle.right * Time.fixedDeltaTime * FightConst.scenceSpeedB);
		//bg_back
		bg_back.Translate(bg_back.right * Time.fixedDeltaTime * FightConst.scenceSpeedC);
		//nvwa
		bg_nvwa.Translate(bg_nvwa.right * Time.fixedDeltaTime * FightConst.scenceSpeedD);
		// The layer jumps forward once for every child found behind. The nvwa layer jumps 25.6,
		// twice the others.
		foreach(Transform child in bg_before)
		{
			if(ObjectLeftBehind(child))
			{
				bg_before.transform.position += new Vector3(12.8f,0);
			}
		}
		foreach(Transform child in bg_middle)
		{
			if(ObjectLeftBehind(child))
			{
				bg_middle.transform.position += new Vector3(12.8f,0);
			}
		}
		foreach(Transform child in bg_back)
		{
			if(ObjectLeftBehind(child))
			{
				bg_back.transform.position += new Vector3(12.8f,0);
			}
		}
		foreach(Transform child in bg_nvwa)
		{
			if(ObjectLeftBehind(child))
			{
				bg_nvwa.transform.position += new Vector3(25.6f,0);
			}
		}
		troopCenter.transform.Translate(troopCenter.transform.right * Time.fixedDeltaTime * FightConst.scenceSpeed);
		if(Mathf.Abs(troopCenter.transform.position.x - FightManager.instance.enemyCenterX) <= FightConst.troopDistance)
		{
			// Cleared before arrive starts, so the early return above stops later ticks from
			// starting it again.
			FightManager.instance.cameraMove = false;
			StartCoroutine(FightManager.instance.arrive());
		}
	}

	/// <summary>
	/// True when the transform is at least 12.8 left of the camera, which is the point where it has
	/// scrolled behind.
	/// </summary>
	public bool ObjectLeftBehind(Transform t)
	{
		if(t.position.x < c.transform.position.x)
		{
			float offset = Mathf.Abs(t.position.x - c.transform.position.x);
			if(offset >= 12.8f)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Only objects left of the camera get a frustum test; anything at or right of the camera's x
	/// counts as visible.
	/// </summary>
	public bool BgVisible(Renderer renderer,Camera camera)
	{
		if(renderer.transform.position.x < camera.transform.position.x)
		{
			Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
			return GeometryUtility.TestPlanesAABB(planes,renderer.bounds);
		}
		return true;
	}

	public bool ObjectVisible(Renderer renderer)
	{
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(c);
		return GeometryUtility.TestPlanesAABB(planes,renderer.bounds);
	}

	public void reset()
	{
	}
}
