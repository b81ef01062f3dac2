using UnityEngine;using System.Collections;using System.Collections.Generic;public class LBScratch : MonoBehaviour {
	//刮痕渲染器拖动事件
	public delegate void EventDrag(LBScratch sender);
	//刮痕渲染器移动事件
	public delegate void EventMoving(LBScratch sender, Vector2 force);
	//刮痕渲染器触发碰撞事件
	public delegate void EventTriggerHit(Vector2 force, Vector2 hitPoint, GameObject hitGo);
	//刮痕渲染器移动事件
	public event EventMoving OnScratchDragMoving;
	//刮痕渲染器拖动开始事件
	public event EventDrag OnScratchDragBegin;
	//刮痕渲染器拖动结束事件
	public event EventDrag OnScratchDragEnd;
	//刮痕渲染器触发碰撞事件
	public event EventTriggerHit OnTriggerHit;

	//渲染平面的距离，确保渲染的结果在最前端
	public float ZValue = 0;
	//刮痕的宽度
	public float ScratchWith = 0.015f;
	//刮痕的顶部颜色
	public Color TopColor = new Color (1, 0.19f, 0, 0.78f);
	//刮痕的底部颜色
	public Color BottomColor = new Color (1, 0.19f, 0, 0.78f);
	//刮痕的中间颜色
	public Color MidColor = new Color (1, 1, 1, 1);
	//让刮痕的前端的一定长度和中间颜色相同
	public float ForwardLength = 0.02f;
	//刮痕消失时间
	public float DieoutTime = 0.02f;
	//刮痕最小宽度
	public float MinWith = 0.001f;
	//碰撞检测点和摄像机的距离
	public float HitPlaneDis = 100;
	//被跟踪的物体，该物体必须为RectTransform
	public GameObject HitTarget;
	//光点粒子效果
	public ParticleSystem Effect;
	
	protected Material mMaterial;
	protected BoxCollider mBoxCollider;
	protected RectTransform mFollow2DObject;
	protected Camera mUICamera;
	//================
	//内部索引缓存使用列表
	protected List<LBScratchRender> mRenders = new List<LBScratchRender>();
	//谁碰撞到了谁就加入到这个列表里面。挂起直到自己消失
	protected List<LBScratchRender> mHitScratchs = new List<LBScratchRender>();
	//是否可用
	protected bool mIsEnable = true;
	//==========
	protected Vector2 mFollowOffset = new Vector2();

	/// <summary>
	/// Gets or sets a value indicating whether this instance is enable.
	/// </summary>
	/// <value><c>true</c> if this instance is enable; otherwise, <c>false</c>.</value>
	public bool IsEnable
	{
		get{ return mIsEnable;}
		set
		{
			mIsEnable = value;
			if(mBoxCollider != null)
			{
				mBoxCollider.enabled = mIsEnable;
			}
			// Setting IsEnable either way wipes all current trails.
			Clear();
		}
	}

	void Awake()
	{
		//初始化Material
		mMaterial = new Material(Shader.Find("LBShader/Scratch"));
		mUICamera = UGUITools.UICamera();
		if(Effect != null)
		{
			Effect.enableEmission = false;
		}
		GetFreeRender();
		GetFreeRender();
		GetFreeRender();
		// mRenders[0] is the render that Follow2DObject and OnPostRender feed with follow points.
		SetRendersProperties(mRenders[0]);
		
	}
	
	/// <summary>
	/// 给渲染器设置属性
	/// </summary>
	/// <param name="render">Render.</param>
	protected void SetRendersProperties(LBScratchRender render)
	{
		render.SetProperties(mMaterial, ScratchWith, ForwardLength, BottomColor, TopColor, MidColor, ZValue, DieoutTime, MinWith);
	}

	/// <summary>
	/// 在指定的列表里面获取空闲的渲染器
	/// </summary>
	/// <returns>The free render in scatch render list.</returns>
	/// <param name="list">List.</param>
	protected LBScratchRender GenerateFreeRenderInScratchRenderList(List<LBScratchRender> list)
	{
		LBScratchRender render = null;
		for(int i = 0; i < list.Count; i ++)
		{
			// Takes the last render that is idle and has nothing left to draw. A new one gets its
			// own copy of Effect with emission off.
			if(!list[i].CanRender() && !list[i].IsUsed)
			{
				render = list[i];
			}
		}
		if(render == null)
		{
			render = new LBScratchRender();
			if(Effect != null)
			{
				render.Effect = GameObject.Instantiate(Effect.gameObject).GetComponent<ParticleSystem>();
				render.Effect.enableEmission = false;
				render.Effect.name = "ScratchRender--Effect";
			}
			list.Add(render);
		}
		return render;
	}

	/// <summary>
	/// 获取一个空余的渲染器
	/// </summary>
	/// <returns>The free render.</returns>
	protected LBScratchRender GetFreeRender()
	{
		return GenerateFreeRenderInScratchRenderList(mRenders);
	}

	/// <summary>
	/// 获取一个空闲的用来表示碰撞的清理器
	/// </summary>
	/// <returns>The free hit scratch.</returns>
	protected LBScratchRender GetFreeHitScratch()
	{
		return GenerateFreeRenderInScratchRenderList(mHitScratchs);
	}

	/// <summary>
	/// 通过某个Tag获取当前这个ID的渲染器
	/// </summary>
	/// <returns>The current render by touch ID.</returns>
	/// <param name="tag">Tag.</param>
	protected LBScratchRender GetCurrentRenderByTouchID(int tag)
	{
		LBScratchRender render = null;
		for(int i = 0; i < mRenders.Count; i ++)
		{
			if(mRenders[i].Tag == tag)
			{
				render = mRenders[i];
				break;
			}
		}
		return render;
	}

	/// <summary>
	/// The first finger's id, or -1 for the mouse when no finger is down.
	/// </summary>
	protected int CurrentTouchID
	{
		get{ return Input.touchCount > 0 ? Input.touches[0].fingerId : -1;}
	}

	/// <summary>
	/// 刷新光晕的位置
	/// </summary>
	/// <param name="position">Position.</param>
	protected void RefreshEffectPosition(Vector2 screenPosition, ParticleSystem emitter)
	{
		if(emitter != null)
		{
			emitter.transform.position = mUICamera.ScreenToWorldPoint(screenPosition);
		}
	}


	void Start()
	{
		mBoxCollider = gameObject.AddComponent<BoxCollider>();
		// A large collider placed HitPlaneDis along forward; IsEnable switches it on and off.
		mBoxCollider.size = new Vector3(999, 999);
		mBoxCollider.center += gameObject.transform.forward * HitPlaneDis;
		mBoxCollider.enabled = mIsEnable;
	}


	/// <summary>
	/// 让指定的物体跟踪指定的点运动
	/// </summary>
	/// <param name="follower">Follower.</param>
	public void Follow2DObject(RectTransform follower)
	{
		Follow2DObject(follower, Vector2.zero);
	}


	/// <summary>
	/// 让一个2D物体跟随指定的点运动，并指定一个偏移
	/// </summary>
	/// <param name="follower">Follower.</param>
	/// <param name="followOffsetInGL">Follow offset I n GL.</param>
	public void Follow2DObject(RectTransform follower, Vector2 followOffsetInGL)
	{
		mFollowOffset = followOffsetInGL;
		mFollow2DObject = follower;
		if(mFollow2DObject == null)
		{
			if(mRenders[0].Effect != null)
			{
				mRenders[0].Effect.enableEmission = false;
			}
		}
		else
		{
			if(mRenders[0].Effect != null)
			{
				mRenders[0].Effect.enableEmission = true;
				Vector2 pos2D = mUICamera.WorldToScreenPoint(mFollow2DObject.gameObject.transform.position);
				// The offset is a fraction of the screen turned into pixels: 0.1 on a 1080-wide
				// screen is 108.
				RefreshEffectPosition(pos2D + new Vector2(mFollowOffset.x * Screen.width, mFollowOffset.y * Screen.height), mRenders[0].Effect);
			}
		}
	}


	/// <summary>
	/// 清除掉当前所有的渲染
	/// </summary>
	public void Clear()
	{
		for(int i = 0; i < mRenders.Count; i ++)
		{
			mRenders[i].Clear();
		}
		for(int i = 0; i < mHitScratchs.Count; i ++)
		{
			mHitScratchs[i].Clear();
		}
		if(Effect != null)
		{
			Effect.enableEmission = false;
		}
	}


	/// <summary>
	/// 添加一个天然的Scratch
	/// </summary>
	/// <param name="star">Star.</param>
	/// <param name="end">End.</param>
	public void AddScratch(Vector2 star, Vector2 end)
	{
		// Defaults for a scripted scratch: a thin yellow trail that drops one point every 0.03 s.
		AddScratch (star, end, 0.01f, 0.01f, Color.yellow, Color.yellow, Color.yellow, 0, 0.03f, 0.001f);
	}



	/// <summary>
	/// 添加一个Scratch到手动添加的列表
	/// </summary>
	/// <param name="star">Star.</param>
	/// <param name="end">End.</param>
	public void AddScratch(Vector2 star, Vector2 end, float with, float forwardLength, Color bottomColor, Color topColor, Color midColor, float zvalue, float dieoutTime, float minWith)
	{
		LBScratchRender render = GetFreeHitScratch();
		render.SetProperties(mMaterial, with, forwardLength, bottomColor, topColor, midColor, zvalue, dieoutTime, minWith);
		render.AddScratch(star, end);
	}

	
	void OnDragStart()
	{
		if(!mIsEnable)
		{
			return;
		}
		if(OnScratchDragBegin != null)
		{
			OnScratchDragBegin(this);
		}
		LBScratchRender render = GetFreeRender();
		render.IsUsed = true;
		// The first touch's fingerId (or the mouse's) binds this render to the drag until OnDragEnd
		// looks it up by the same id.
		render.Tag = CurrentTouchID;
		render.Clear();
	}
	
	
	void OnDragEnd()
	{
		if(!mIsEnable)
		{
			return;
		}
		//结束的时候解除对对象的固定使用
		LBScratchRender render = GetCurrentRenderByTouchID(CurrentTouchID);
		if(render != null)
		{
			render.IsUsed = false;
			// Resetting the tag stops GetCurrentRenderByTouchID from returning this render for the
			// finger.
			render.Tag = int.MinValue;
		}
		
		if(render != null && render.Effect != null)
		{
			render.Effect.enableEmission = false;
		}
		if(OnScratchDragEnd != null)
		{
			OnScratchDragEnd(this);
		}
	}
	
	
	void OnDrag(Vector2 delta)
	{
		if(!mIsEnable)
		{
			return;
		}

		//获得渲染对象
		LBScratchRender render = GetCurrentRenderByTouchID(CurrentTouchID);
		//拖动开始的时候解除一切跟随物
		Follow2DObject(null);
		
		if(render != null)
		{
			// The finger's trail takes its point in GL's 0..1, as the follow point does; the mouse
			// position follows the first finger.
			Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			render.AddNewPoint(new Vector2(pos.x / Screen.width, pos.y / Screen.height));
			RefreshEffectPosition(pos, render.Effect);
		}
		if(render != null && render.Effect != null)
		{
			render.Effect.enableEmission = true;
		}
		if(OnScratchDragMoving != null)
		{
			// Delta is reported as a fraction of the screen size: 54 pixels on a 1080-wide screen
			// gives 0.05.
			OnScratchDragMoving(this, new Vector2(delta.x / Screen.width, delta.y / Screen.height));
		}

		//碰撞点
		if(HitTarget != null)
		{
			Vector2 p;
			p = new Vector2(Input.mousePosition.x, Input.mousePosition.y) - delta;
			Vector2 dir = delta.normalized;
			int dis = (int)(delta.magnitude);
			for(float i = 0; i <= dis; i += 8)
			{
				p += dir * 8;
				
				// Stops at the first hit, so OnTriggerHit fires at most once per drag call.
				if(WJUtils.IsScreenPointHitGameObject(p, HitTarget, true))
				{
					if(OnTriggerHit != null)
					{
						OnTriggerHit(new Vector2(delta.x / Screen.width, delta.y / Screen.height), p, HitTarget);
					}
					break;
				}
			}
		}
	}
	
	//渲染物体后绘制
	void OnPostRender()
	{
		if(IsEnable)
		{
			if(mFollow2DObject != null)
			{
				Vector2 pos = mUICamera.WorldToScreenPoint(mFollow2DObject.gameObject.transform.position);
				pos += new Vector2(mFollowOffset.x * Screen.width, mFollowOffset.y * Screen.height);
				// GL.LoadOrtho draws in 0..1, so the pixel position is divided by the screen size:
				// x 540 on a 1080-wide screen becomes 0.5.
				mRenders[0].AddNewPoint(new Vector2(pos.x / Screen.width, pos.y / Screen.height));
				RefreshEffectPosition(pos, mRenders[0].Effect);
			}
			for(int i = 0; i < mHitScratchs.Count; i ++)
			{
				mHitScratchs[i].Render();
			}
			for(int i = 0; i < mRenders.Count; i ++)
			{
				// Copying the public fields every frame lets edits to them reach finger trails.
				// Scripted scratches keep the values given to AddScratch.
				SetRendersProperties(mRenders[i]);
				mRenders[i].Render();
			}
		}
	}
}
