/*
 * Draws one fading streak as a ribbon of triangles with immediate-mode GL, in screen coordinates
 * from 0 to 1. Points arrive through AddNewPoint, or AddScratch fills a straight line, and they
 * land in a window of at most twelve points, oldest first. Each Render call builds the ribbon from
 * that window and draws it once per material pass. Once enough time has built up, it drops the
 * oldest point, so a streak that gets no new points shrinks away. SetProperties must run before
 * Render, because drawing uses the material it sets.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;[RequireComponent(typeof(Camera))]public class LBScratchRender{
	//当前是否正在被使用
	public bool IsUsed{get;set;}
	//当前触摸在这个ScratchRender上的key
	public int Tag{get;set;}
	//如果这个ScratchRender以某种模式绑定了一个光晕粒子效果，则它的引用通过这个属性获得
	public ParticleSystem Effect{get;set;}
	/// <summary>
	/// Waits the point.
	/// 一个延迟后出现的点
	/// </summary>
	public class WaitPoint
	{
		public Vector2 Point;
		public float WaitTime;
	}

	/// <summary>
	/// Scratch vertex.
	/// 保存一个渲染顶点
	/// </summary>
	public struct ScratchVer
	{
		public Vector3 Vertexes;
		public Color Color;
	}
	
	/// <summary>
	/// Caps the path window; twelve points fill 120 of the 144 slots in mVertexes.
	/// </summary>
	protected const int MaxIndex = 12;
	/// <summary>
	/// Every method that changes the path keeps this equal to mPaths.Count.
	/// </summary>
	protected int mLastIndex;
	protected Material mMaterial;
	protected float mZValue;
	protected float mDieoutTime;
	/// <summary>
	/// Time gathered since the last point was dropped; Clear leaves it as it is.
	/// </summary>
	protected float mDieoutTimeRec;

	protected float mScratchWith = 1;
	protected Color mTopColor = Color.white;
	protected Color mMidColor = Color.red;
	protected Color mBottomColor = Color.white;
	protected float mForwardLength = 10f;
	protected ScratchVer[] mVertexes = new ScratchVer[144];
	protected float mMinWith = 0.001f;
	protected List<Vector2> mPaths = new List<Vector2>();
	protected Matrix4x4 mRotationMatrix = new Matrix4x4();
	protected List<Vector2> mTempPoints = new List<Vector2>();

	public LBScratchRender()
	{
		//默认没有光晕
		Effect = null;
		IsUsed = false;
		// int.MinValue means the renderer is bound to no touch.
		Tag = int.MinValue;
		// A 90 degree turn about z, which CalcVerticalPoint uses to turn a segment direction onto
		// its left-hand normal.
		mRotationMatrix.SetTRS(Vector3.zero, Quaternion.Euler(0, 0, 90), Vector3.one);
	}


	/// <summary>
	/// 设置基础参数
	/// </summary>
	public void SetProperties(Material mat, float with, float forwardLength, Color bottomColor, Color topColor, Color midColor, float zvalue, float dieoutTime, float minWith)
	{
		mScratchWith = with;
		mTopColor = topColor;
		mBottomColor = bottomColor;
		mMidColor = midColor;
		mForwardLength = forwardLength;
		mMaterial = mat;
		mZValue = zvalue;
		mDieoutTime = dieoutTime;
		mMinWith = minWith;
	}

	/// <summary>
	/// 清除
	/// </summary>
	public void Clear()
	{
		mLastIndex = 0;
		mPaths.Clear();
		if(Effect != null)
		{
			Effect.enableEmission = false;
		}
	}


	public void AddNewPoint(Vector2 point)
	{
		// At twelve points the oldest is dropped before the new one goes in, so the streak slides
		// forward at a fixed length.
		if(mLastIndex < MaxIndex)
		{
			//如果小于最大值直接压入
			mLastIndex ++;
		}
		else
		{
			//如果大于则移除一个产生滑动效果
			mPaths.RemoveAt(0);
			mLastIndex = MaxIndex;
		}
		mPaths.Add(point);
	}

	/// <summary>
	/// 添加一道闪光，在末尾头部添加即为粒子闪光
	/// </summary>
	/// <param name="star">Star.</param>
	/// <param name="end">End.</param>
	public void AddScratch(Vector2 star, Vector2 end)
	{
		// Frees and empties the renderer first, so a reused one starts this line from nothing.
		IsUsed = false;
		Clear();
		Vector2 dir = end - star;
		float disLength = dir.magnitude;
		//均匀填充每一个段
		float average = disLength / (MaxIndex - 1);
		dir.Normalize();
		for(int i = 0; i < MaxIndex; i ++)
		{
			AddNewPoint(star + dir * i * average);
		}
	}


	/// <summary>
	/// 是否有东西可以渲染
	/// </summary>
	/// <returns><c>true</c>, if render was caned, <c>false</c> otherwise.</returns>
	public bool CanRender()
	{
		// GenerateVextexes reads indices 1 and 2 and the two newest points, so it needs at least
		// three.
		return mLastIndex > 2;
	}

	
	/// <summary>
	/// 渲染
	/// </summary>
	public void Render()
	{
		if(CanRender())
		{
			int vertexCount = GenerateVextexes();
			DrawVextexes(vertexCount);
			RemoveFirstPoint();
		}
	}
	
	/// <summary>
	/// 计算所有的顶点
	/// </summary>
	/// <returns>The vextexes.</returns>
	protected int GenerateVextexes()
	{
		int vertexIndex = 0;
		Vector2 extendPoint = new Vector2();
		Color defaultColor = new Color();
		// The tip reaches mForwardLength past the newest point, along the last segment; the tip
		// and the oldest point take the average of the top and bottom colours.
		extendPoint = mPaths[mLastIndex - 1] - mPaths[mLastIndex - 2];
		extendPoint = extendPoint.normalized * mForwardLength;
		defaultColor = mTopColor * 0.5f + mBottomColor * 0.5f;
		//计算顶点
		mVertexes [vertexIndex].Vertexes = mPaths [0];
		mVertexes [vertexIndex].Color = defaultColor;
		vertexIndex ++;
		mVertexes [vertexIndex].Vertexes = mPaths [1];
		mVertexes [vertexIndex].Color = mMidColor;
		vertexIndex ++;
		mVertexes [vertexIndex].Vertexes = CalcVerticalPoint (1, 2, mScratchWith);
		mVertexes [vertexIndex].Color = mTopColor;
		vertexIndex ++;
		
		// mTempPoints[i - 1] holds the top-edge point of path point i, for i from 1 to the count
		// minus two.
		mTempPoints.Clear();
		//记录所有Point[i] + offset 的结果，用于Bottom计算
		for(int i = 1; i < mLastIndex - 1; i ++)
		{
			mTempPoints.Add(CalcVerticalPoint(i, i + 1, mScratchWith));
		}
		//Calculate the entire generic triangle
		for(int i = 1; i < mLastIndex - 2; i ++)
		{
			//Generate the top triangle part
			mVertexes [vertexIndex].Vertexes = mPaths[i];
			mVertexes [vertexIndex].Color = mMidColor;
			vertexIndex ++;
			
			mVertexes [vertexIndex].Vertexes = mPaths[i + 1];
			mVertexes [vertexIndex].Color = mMidColor;
			vertexIndex ++;
			
			// Each middle segment from i to i+1 becomes two triangles: path i, path i+1, edge i,
			// and then edge i, edge i+1, path i+1.
			mVertexes [vertexIndex].Vertexes = mTempPoints[i - 1];
			mVertexes [vertexIndex].Color = mTopColor;
			vertexIndex ++;
			
			mVertexes [vertexIndex].Vertexes = mTempPoints[i - 1];
			mVertexes [vertexIndex].Color = mTopColor;
			vertexIndex ++;
			
			mVertexes [vertexIndex].Vertexes = mTempPoints[i];
			mVertexes [vertexIndex].Color = mTopColor;
			vertexIndex ++;
			
			mVertexes [vertexIndex].Vertexes = mPaths[i + 1];
			mVertexes [vertexIndex].Color = mMidColor;
			vertexIndex ++;
		}
		
		//Render the tail of Shape
		mVertexes [vertexIndex].Vertexes = mPaths [mLastIndex - 2];
		mVertexes [vertexIndex].Color = mMidColor;
		vertexIndex ++;
		
		mVertexes [vertexIndex].Vertexes = mPaths [mLastIndex - 1] + extendPoint;
		mVertexes [vertexIndex].Color = defaultColor;
		vertexIndex ++;
		
		mVertexes [vertexIndex].Vertexes = CalcVerticalPoint (mLastIndex - 2, mLastIndex - 1, mScratchWith);
		mVertexes [vertexIndex].Color = mTopColor;
		vertexIndex ++;
		
		mVertexes [vertexIndex].Vertexes = mPaths [mLastIndex - 2];
		mVertexes [vertexIndex].Color = mMidColor;
		vertexIndex ++;
		
		mVertexes [vertexIndex].Vertexes = mPaths [mLastIndex - 1] + extendPoint;
		mVertexes [vertexIndex].Color = defaultColor;
		vertexIndex ++;
		
		mVertexes [vertexIndex].Vertexes = CalcVerticalPoint (mLastIndex - 2, mLastIndex - 1, -mScratchWith);
		mVertexes [vertexIndex].Color = mBottomColor;
		vertexIndex ++;
		
		

		
		//计算每个点对称的Bottom点
		for (int i = 1; i < mLastIndex - 1; i ++)
		{
			// Mirrors each top point through its path point, as p + (p - top), to give the bottom
			// edge.
			mTempPoints[i - 1] = mPaths[i] + mPaths[i] - mTempPoints[i - 1];
		}
		
		//计算普通三角形
		for(int i = 1; i < mLastIndex - 2; i ++)
		{
			mVertexes [vertexIndex].Vertexes = mPaths[i];
			mVertexes [vertexIndex].Color = mMidColor;
			vertexIndex ++;
			
			mVertexes [vertexIndex].Vertexes = mPaths[i + 1];
			mVertexes [vertexIndex].Color = mMidColor;
			vertexIndex ++;
			
			mVertexes [vertexIndex].Vertexes = mTempPoints[i - 1];
			mVertexes [vertexIndex].Color = mBottomColor;
			vertexIndex ++;
			
			mVertexes [vertexIndex].Vertexes = mTempPoints[i - 1];
			mVertexes [vertexIndex].Color = mBottomColor;
			vertexIndex ++;
			
			mVertexes [vertexIndex].Vertexes = mTempPoints[i];
			mVertexes [vertexIndex].Color = mBottomColor;
			vertexIndex ++;
			
			mVertexes [vertexIndex].Vertexes = mPaths[i + 1];
			mVertexes [vertexIndex].Color = mMidColor;
			vertexIndex ++;
		}
		
		
		//计算头部底部
		mVertexes [vertexIndex].Vertexes = mPaths [0];
		mVertexes [vertexIndex].Color = defaultColor;
		vertexIndex ++;
		
		mVertexes [vertexIndex].Vertexes = mPaths [1];
		mVertexes [vertexIndex].Color = mMidColor;
		vertexIndex ++;
		
		mVertexes [vertexIndex].Vertexes = CalcVerticalPoint (1, 2, -mScratchWith);
		mVertexes [vertexIndex].Color = mBottomColor;
		vertexIndex ++;


		// The count is 12 × (points − 2): 3 at the oldest end, 6 per middle segment on each side,
		// and 6 at the tip; twelve points give 120.
		return vertexIndex;
	}
	
	/// <summary>
	/// 绘制
	/// </summary>
	/// <param name="vertexesCount">Vertexes count.</param>
	protected void DrawVextexes(int vertexesCount)
	{
		for (int pass = 0; pass < mMaterial.passCount; ++pass)
		{
			mMaterial.SetPass(pass);
			GL.PushMatrix();
			// LoadOrtho maps 0 to 1 across the screen, which is why path points are kept as screen
			// fractions.
			GL.LoadOrtho(); // use "identity" for ordinary "perspective"
			GL.Begin( GL.TRIANGLES );
			for ( int i = 0; i < vertexesCount; ++i )
			{
				GL.Color(mVertexes[i].Color);
				GL.Vertex3 (mVertexes[i].Vertexes.x,mVertexes[i].Vertexes.y, mZValue);
			}   
			GL.End();
			GL.PopMatrix();
		}
	}

	/// <summary>
	/// 根据两个点来计算垂直的点
	/// </summary>
	/// <returns>The vertical point.</returns>
	/// <param name="indexP1">Index p1.</param>
	/// <param name="indexP2">Index p2.</param>
	/// <param name="length">Length.</param>
	protected Vector2 CalcVerticalPoint(int indexP1, int indexP2, float length)
	{
		Vector2 dir;
		dir = mPaths[indexP2] - mPaths[indexP1];
		dir.Normalize ();
		// The offset grows with the point's place, as length × index / 12, but never goes below
		// mMinWith. Width 0.015 gives 0.0075 at index 6, while index 0 gives 0, which is raised to
		// 0.001; a negative length flips the side.
		length = length >= 0 ? Mathf.Max(length * (indexP1 / (float)MaxIndex), mMinWith) : Mathf.Min(length * (indexP1 / (float)MaxIndex), -mMinWith);

		dir = mRotationMatrix.MultiplyVector(dir) * length;

		return mPaths[indexP1] + dir;
	}

	/// <summary>
	/// 在特定的时间后删除第一个点，以产生前进效果
	/// </summary>
	protected void RemoveFirstPoint()
	{
		mDieoutTimeRec += Time.deltaTime;
		
		// At most one point drops per call; with DieoutTime 0.02 and frames of about 0.0167 s, one
		// point goes every second frame.
		if(mDieoutTimeRec >= mDieoutTime)
		{
			mDieoutTimeRec = 0;
			if(mLastIndex > 0)
			{
				mLastIndex --;
				mPaths.RemoveAt(0);
			}
		}
	}
}
