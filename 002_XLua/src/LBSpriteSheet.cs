/*
 * Plays an animated texture sheet on a mesh and ripples the mesh's vertices. Start checks for a
 * MeshRenderer and a MeshFilter, then stores each vertex's rest position with a random phase. It
 * then cuts the material's main texture into TileX × TileY separate textures. Each Update swaps in
 * the current tile and scrolls the texture offset. When WaveRange is not zero, it also moves every
 * vertex up and down from its rest position.
 */
using UnityEngine;using System.Collections;public class LBSpriteSheet : MonoBehaviour {
	public int TileX = 8;
	public int TileY = 8;
	public float RollingSpeedX = 0;
	public float RollingSpeedY = 0;
	//流水波动
	public float WaveRange = 0.1f;
	public float WaveFrequency = 1f;
	//总帧数
	public float Frames = 24;

	protected MeshRenderer mMeshRender;
	protected MeshFilter mMeshFilter;
	protected Texture2D[] mSegmentTextures;
	protected float mSpriteSheetIndex = 0;
	protected float[] mVerticesTime;
	protected Vector3[] mVertices;
	// Use this for initialization
	void Start() {

		NecessaryPartsTest();
		ResetTextures();
	}

	/// <summary>
	/// 关键部分检查
	/// </summary>
	protected void NecessaryPartsTest()
	{
		mMeshRender = gameObject.GetComponent<MeshRenderer>();
		
		if(mMeshRender == null || mMeshRender.material == null)
		{
			Debug.LogError("Need a MeshRender and material!!!!");
		}
		mMeshFilter = gameObject.GetComponent<MeshFilter>();
		
		if(mMeshFilter == null || mMeshFilter.mesh == null)
		{
			Debug.LogError("Need a mMeshFilter and mesh!!!!");
		}
		//随机赋一个时间
		mVerticesTime = new float[mMeshFilter.mesh.vertices.Length];
		for(int i = 0; i < mVerticesTime.Length; i ++)
		{
			// Each vertex gets its own phase, so the ripple does not move the mesh as one piece.
			mVerticesTime[i] = Random.Range(0f, 360f);
		}

		// Rest positions; each wave offset is added to these, so the offsets never build up.
		mVertices = new Vector3[mMeshFilter.mesh.vertices.Length];
		for(int i = 0; i < mVertices.Length; i ++)
		{
			mVertices[i] = mMeshFilter.mesh.vertices[i];
		}
	}

	/// <summary>
	/// 通过阵列的形式获取所有的游戏贴图
	/// </summary>
	protected void ResetTextures()
	{
		mSpriteSheetIndex = 0;
		int count = TileX * TileY;
		mSegmentTextures = new Texture2D[count];
		Texture2D tex = (Texture2D)mMeshRender.material.mainTexture;
		// Integer division drops leftover pixels: a 1000-pixel-wide sheet with eight columns gives
		// 125-pixel tiles.
		int offsetX = tex.width / TileX;
		int offsetY = tex.height / TileY;
		for(int j = 0; j < TileY; j ++)
		{
			for(int i = 0; i < TileX; i ++)
			{
				int index = i + j * TileX;
				// GetPixels counts rows from the bottom, so TileY - j - 1 makes tile 0 the
				// top-left one and numbers the tiles left to right, top to bottom.
				Color[] c = tex.GetPixels(offsetX * i, offsetY * (TileY - j - 1), offsetX, offsetY);
				mSegmentTextures[index] = new Texture2D(offsetX, offsetY);
				mSegmentTextures[index].SetPixels(c);
				mSegmentTextures[index].Apply();
			}
		}
	}
	
	// Update is called once per frame
	void Update() {
		mSpriteSheetIndex += Time.deltaTime * Frames;
		// The index advances Frames tiles per second and wraps; 64 tiles at 24 frames loop in
		// about 2.7 seconds.
		int index = (int)mSpriteSheetIndex % mSegmentTextures.Length;

		mMeshRender.material.mainTexture = mSegmentTextures[index];

		mMeshRender.material.mainTextureOffset += new Vector2(RollingSpeedX, RollingSpeedY) * Time.deltaTime;

		if(WaveRange != 0)
		{
			//获取顶点
			Vector3[] vertices=mMeshFilter.mesh.vertices;
			
			for(int i=0;i<vertices.Length;i++)
			{
				//这里纵坐标会有变化
				vertices[i]=new Vector3(mVertices[i].x, mVertices[i].y + WaveRange * WJUtils.HighPerformanceSin(mVerticesTime[i]),mVertices[i].z);
				mVerticesTime[i] += Time.deltaTime * WaveFrequency;
			}
			//应用
			mMeshFilter.mesh.vertices=vertices;
		}
	}

	// The tiles are made at runtime, so they go with the sheet.
	void OnDestroy() {
		if(mSegmentTextures == null) return;
		foreach(var t in mSegmentTextures) Destroy(t);
	}

}
