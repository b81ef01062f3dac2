/*
 * Paints brush textures onto a canvas of render textures and shows the result on a quad mesh built
 * on this GameObject. Init creates three canvas-sized render textures: the painted image m_rt, the
 * mask layer m_PMRt and the scratch buffer m_clipRt. SetCurType then builds the canvas, pen and
 * clip materials and the quad. ClickDraw stamps once, while Drawing joins successive pointer
 * positions with interpolated stamps until EndDraw ends the stroke. Each stamp copies a target
 * into m_clipRt, draws on that copy and blits it back through the clip material, once for m_rt and
 * once for m_PMRt. Subclasses set per-stamp material state in UpdateDrawingSate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace SkeletonPainter
{
    [Serializable]
    public abstract class TexturePainter : MonoBehaviour, ITexturePainter, IPainter
    {
        #region 画布及画笔基础设置

        /// <summary>
        /// Copied onto the MeshRenderer when CreateQuad builds the quad; after that, the
        /// SortingLayerName and SortingOrder setters push changes to the renderer directly.
        /// </summary>
        [SerializeField] protected string m_sortingLayerName = "Default";
        [SerializeField] protected int m_sortingOrder;
        /// <summary>
        /// Canvas size in pixels, truncated to int for the render textures. The quad spans 0.01
        /// local units per pixel, so 512x512 gives a quad from -2.56 to 2.56 on each axis.
        /// </summary>
        [HeaderAttribute("Paint Canvas Setting")]
        [SerializeField] protected Vector2 m_canvasSize = new Vector2(512, 512);
        /// <summary>
        /// Clear colour for m_rt and m_clipRt, and the _Color of the canvas material.
        /// </summary>
        [SerializeField] protected Color m_canvasColor = new Color(1f, 1f, 1f, 1f);
        /// <summary>
        /// Written to _CullMode only inside InitMat, so the CullMode setter takes effect only if it
        /// is used before Init.
        /// </summary>
        [SerializeField] protected CullMode m_cullMode = CullMode.Back;

        public TexturePainter SelfComponent
        {
            get { return this; }
        }

        public string SortingLayerName
        {
            get { return m_sortingLayerName; }
            set
            {
                m_sortingLayerName = value;
                MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();
                if (mr)
                    mr.sortingLayerName = value;
            }
        }

        public int SortingOrder
        {
            get { return m_sortingOrder; }
            set
            {
                m_sortingOrder = value;
                MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();
                if (mr)
                    mr.sortingOrder = value;
            }
        }

        /// <summary>
        /// Changing this after Init does not resize the existing render textures or the quad,
        /// because Init runs only once.
        /// </summary>
        public Vector2 CanvasSize
        {
            get { return m_canvasSize; }
            set { m_canvasSize = value; }
        }

        public Color CanvasColor
        {
            get { return m_canvasColor; }
            set { m_canvasColor = value; }
        }

        /// <summary>
        /// Init returns at once after the first run, so a shader assigned here is used only if it
        /// is set before initialization.
        /// </summary>
        public Shader PaintShader
        {
            get { return m_paintShader; }
            set
            {
                m_paintShader = value;
                Init();
            }
        }

        /// <summary>
        /// 画布材质使用的shader
        /// </summary>
        public Shader CanvasShader
        {
            // If this is still null when SetCurType runs, a shader is looked up by name.
            get { return m_canvasShader; }
            set
            {
                m_canvasShader = value;
                Init();
            }
        }

        public CullMode CullMode
        {
            get { return m_cullMode; }
            set { m_cullMode = value; }
        }

        [HeaderAttribute("Painter Setting")]
        [SerializeField]
        protected Texture[] m_penTexs;
        /// <summary>
        /// Index of the current brush in m_penTexs; it is reset to 0 whenever PenTexs is assigned.
        /// Every draw path returns early if the index is out of range or the entry is null.
        /// </summary>
        protected int m_penTexIndex = 0;
        /// <summary>
        /// Only the setter passes this to the pen material as _SourceTex, and only once m_penMat
        /// exists; SetCurType does not bind it.
        /// </summary>
        [SerializeField] protected Texture m_sourceTex;
        /// <summary>
        /// Sampled by ColorTest and bound as _MaskTex on the canvas and clip materials, with point
        /// filtering forced.
        /// </summary>
        [SerializeField] protected Texture m_maskTex;

        public Texture SourceTex
        {
            get { return m_sourceTex; }
            set
            {
                m_sourceTex = value;
                if (m_penMat)
                {
                    m_penMat.SetTexture("_SourceTex", value);
                }
            }
        }

        /// <summary>
        /// Sent to the clip material as an int, both in SetCurType and whenever the setter runs
        /// after the clip material exists.
        /// </summary>
        [SerializeField] protected IgnoreReferenceColorType m_ignoreReferenceColor;
        [SerializeField] protected Shader m_paintShader;
        [SerializeField] protected Shader m_canvasShader;
        [SerializeField] protected Color[] m_penColors;

        public IgnoreReferenceColorType IgnoreReferenceColor
        {
            get { return m_ignoreReferenceColor; }
            set
            {
                m_ignoreReferenceColor = value;
                if (m_clipMat)
                    m_clipMat.SetInt("_IgnoreReferenceColor", (int)value);
            }
        }

        /// <summary>
        /// 非模版部分用于对绘制区进行限制
        /// </summary>
        public Texture MaskTex
        {
            get { return m_maskTex; }
            set { m_maskTex = value; }
        }

        [HeaderAttribute("Auto Setting")]
        [SerializeField]
        protected bool m_isAutoInit = false;

        /// <summary>
        /// Colour given to the pen and clip materials in SetCurType; the PenColors setter sets it
        /// to the first entry, or to white when the array is null or empty.
        /// </summary>
        protected Color m_penColor = Color.white;
        public virtual Color[] PenColors
        {
            get { return m_penColors; }
            set
            {
                m_penColors = value;
                if (value != null && value.Length > 0)
                {
                    m_penColor = value[0];
                }
                else
                {
                    m_penColor = Color.white;
                }
            }
        }

        /// <summary>
        /// 笔刷贴图
        /// </summary>
        public virtual Texture[] PenTexs
        {
            get { return m_penTexs; }
            set
            {
                m_penTexs = value;
                m_penTexIndex = 0;
            }
        }

        /// <summary>
        /// The last pointer position in canvas pixels, where y runs downward; Drawing uses it as
        /// the start of the next interpolated segment.
        /// </summary>
        protected Vector3 m_prevMousePosition;
        [SerializeField][Range(0.1f, 5f)] protected float m_brushScale = 1f;
        /// <summary>
        /// 笔刷的缩放
        /// </summary>
        public float BrushScale
        {
            // Clamped to 0.1 to 5, the same range as the inspector slider; a 64 px brush at 1.5
            // stamps a 96 px square.
            get { return m_brushScale; }
            set
            {
                if (value > 5f)
                    value = 5f;
                else if (value < 0.1f)
                    value = 0.1f;
                m_brushScale = value;
            }
        }

        /// <summary>
        /// Fraction of the smaller stamp side used as the spacing between stamps; with a 64x64
        /// brush at scale 1, a value of 0.02 gives a stamp every 1.28 px.
        /// </summary>
        [SerializeField][Range(0.01f, 2f)] protected float m_drawLerpDamp = 0.02f;
        public float DrawLerpDamp
        {
            get { return m_drawLerpDamp; }
            set
            {
                if (value > 2f)
                    value = 2f;
                else if (value < 0.01f)
                    value = 0.01f;
                m_drawLerpDamp = value;
            }
        }

        [SerializeField][Range(0,100)] protected float m_changeRate = 1f;
        public float ChangeRate
        {
            get { return m_changeRate; }
            set { m_changeRate = value; }
        }

        /// <summary>
        /// Canvas bounds in pixels used in the intersection tests; x and y stay 0, and width and
        /// height are reset from m_canvasSize before each test.
        /// </summary>
        protected Rect m_uv = new Rect(0, 0, 1, 1);
        public bool IsAutoInit { get { return m_isAutoInit; } set { m_isAutoInit = value; } }

        public Material CanvasMat
        {
            get { return m_canvasMat; }
            set { m_canvasMat = value; }
        }

        public RenderTexture Rt
        {
            get { return m_rt; }
            set { m_rt = value; }
        }

        public bool DrawParticle
        {
            get { return m_drawParticle; }
            set { m_drawParticle = value; }
        }

        public RenderTexture PMRt
        {
            get { return m_PMRt; }
            set { m_PMRt = value; }
        }

        public SpineParticleSetting ParticleSetting
        {
            get { return m_particleSetting; }
            set { m_particleSetting = value; }
        }

        #endregion

        protected RenderTexture m_rt = null;            // 数据源
        protected RenderTexture m_PMRt = null;          // 保存软蒙版数据源
        protected RenderTexture m_clipRt = null;        // 缓存数据
        protected bool m_drawParticle = false; // 是否绘制粒子效果
        /// <summary>
        /// Set at the end of Init so that later calls to Init, including those from the shader
        /// setters, do nothing.
        /// </summary>
        protected bool m_inited = false;

        public static readonly Color MaskC = Color.red;      // 实体效果绘制颜色
        public static readonly Color DMaskC = Color.black;   // 粒子效果绘制颜色  基本不透明即可

        protected Material m_penMat;
        protected Material m_canvasMat;
        protected Material m_clipMat;
        protected bool m_isDrawing = false;
        /// <summary>
        /// Stamp rectangles drawn by LerpDraw. The list is cleared only when a new stroke starts,
        /// so LerpDrawOfMask replays every stamp of the stroke so far onto the mask on each move.
        /// </summary>
        protected List<Rect> rects = new List<Rect>();

        #region 绘制粒子相关设置
        private SpineParticleSetting m_particleSetting;
        #endregion

        /// <summary>
        /// Initializes only when m_isAutoInit is set; otherwise Init must be called before
        /// ClickDraw or Drawing, which use the materials and render textures it creates.
        /// </summary>
        protected virtual void Start()
        {
            if (m_isAutoInit)
                Init();
        }

        /// <summary>
        /// Creates only the render textures that are still null, so any assigned through Rt or PMRt
        /// beforehand are kept. The canvas is cleared only when m_rt was created here, so an
        /// assigned m_rt keeps its content.
        /// </summary>
        public virtual void Init()
        {
            if (m_inited) return;

            bool isInitPaint = false;
            if (m_rt == null)
            {
                // ARGB32 with no depth buffer; point filtering means the texture is sampled
                // without interpolation between pixels.
                m_rt = new RenderTexture((int)m_canvasSize.x, (int)m_canvasSize.y, 0, RenderTextureFormat.ARGB32);
                m_rt.filterMode = FilterMode.Point;
                m_rt.useMipMap = false;
                isInitPaint = true;
            }
            if (m_maskTex)
                m_maskTex.filterMode = FilterMode.Point;

            // 初始化优先保存区 实体绘制
            if (m_PMRt == null)
            {
                m_PMRt = new RenderTexture((int)m_canvasSize.x, (int)m_canvasSize.y, 0, RenderTextureFormat.ARGB32);
                m_PMRt.filterMode = FilterMode.Point;
                m_PMRt.useMipMap = false;
            }

            // 初始化缓冲区
            if (m_clipRt == null)
            {
                m_clipRt = new RenderTexture((int)m_canvasSize.x, (int)m_canvasSize.y, 0, RenderTextureFormat.ARGB32);
                m_clipRt.filterMode = FilterMode.Point;
                m_clipRt.useMipMap = false;
            }
            // Must follow the render texture setup, because SetCurType binds m_rt and m_PMRt to
            // the canvas material.
            SetCurType();
            if (isInitPaint)
            {
                ClearCanvas();
            }

            m_inited = true;
        }

        /// <summary>
        /// Returns true when the brush stamp at this screen position overlaps the canvas and the
        /// mask pixel under the hit point has alpha above 0.1. As a side effect it stores that
        /// pixel's colour as _ReferenceColor on the clip material. It needs Init to have run and a
        /// mask texture to be set.
        /// </summary>
        public bool ColorTest(Vector3 screenPos, Camera camera = null)
        {
            if (m_penTexs == null || m_penTexs.Length <= m_penTexIndex || m_penTexs[m_penTexIndex] == null)
                return false;
            if (camera == null)
                camera = Camera.main;
            Vector2 uv = SpriteHitPoint2UV(camera.ScreenToWorldPoint(screenPos));
            // Rect.Contains excludes the max edge, so only uv in [0,1) on both axes counts as a
            // hit.
            if (new Rect(0, 0, 1, 1).Contains(uv))
            {
                Texture pen = m_penTexs[m_penTexIndex];
                // The y axis is flipped into canvas pixels with the origin at the top; on a 512
                // canvas, uv (0.25, 0.75) becomes (128, 128).
                screenPos = new Vector3(uv.x * m_canvasSize.x, (1 - uv.y) * m_canvasSize.y, 0);
                var w = pen.width * m_brushScale;
                var h = pen.height * m_brushScale;
                // The stamp is centred on the point; a 64 px brush at scale 1 at (128, 128) gives
                // the rect (96, 96, 64, 64).
                var r = new Rect(screenPos.x - w * 0.5f, screenPos.y - h * 0.5f, w, h);

                m_uv.width = m_canvasSize.x;
                m_uv.height = m_canvasSize.y;

                if (Intersect(ref r, ref m_uv) && m_inited && m_maskTex != null)
                {
                    // The mask is converted to a Texture2D on every call before it is sampled at
                    // the unflipped uv.
                    var tex = Texture2DIO.TextureToTexture2D(m_maskTex);
                    var color = tex.GetPixelBilinear(uv.x, uv.y);
                    if (color.a > 0.1f && m_clipMat)
                    {
                        m_clipMat.SetColor("_ReferenceColor", color);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 点击绘制
        /// </summary>
        /// <param name="screenPos">当前屏幕坐标</param>
        /// <param name="camera">点击触发的摄像机</param>
        public virtual void ClickDraw(Vector3 screenPos, Camera camera = null)
        {
            // A single stamp at the pointer, applied to the image and then to the mask layer; it
            // draws nothing when the hit falls outside the canvas or the stamp misses it.
            if (m_penTexs == null || m_penTexs.Length <= m_penTexIndex || m_penTexs[m_penTexIndex] == null)
                return;
            if (camera == null)
                camera = Camera.main;
            Vector2 uv = SpriteHitPoint2UV(camera.ScreenToWorldPoint(screenPos));
            if (new Rect(0, 0, 1, 1).Contains(uv))
            {
                Texture pen = m_penTexs[m_penTexIndex];
                screenPos = new Vector3(uv.x * m_canvasSize.x, (1 - uv.y) * m_canvasSize.y, 0);
                var w = pen.width * m_brushScale;
                var h = pen.height * m_brushScale;
                var r = new Rect(screenPos.x - w * 0.5f, screenPos.y - h * 0.5f, w, h);

                m_uv.width = m_canvasSize.x;
                m_uv.height = m_canvasSize.y;

                if (Intersect(ref r, ref m_uv))
                {
                    // 先将主图放到深拷贝的缓存图上
                    GL.PushMatrix();
                    // With top set to 0 the pixel matrix runs y downward, which matches the
                    // flipped canvas coordinates used for r.
                    GL.LoadPixelMatrix(0, m_canvasSize.x, m_canvasSize.y, 0);   // 矫正透视
                    // Lets the subclass set pen material properties for this stamp before it is
                    // drawn.
                    UpdateDrawingSate(m_penMat, r);
                    Graphics.SetRenderTarget(m_clipRt);
                    // The stamp lands on the copy in m_clipRt, and only the blit through the clip
                    // material writes it back to m_rt.
                    Graphics.Blit(m_rt, m_clipRt);
                    Graphics.DrawTexture(r, pen, m_penMat); // 绘制
                    Graphics.Blit(m_clipRt, m_rt, m_clipMat);   // 将绘制的图 与 原来的图进行相乘塞回主图 保证绘制的正确性

                    // 保存蒙版绘制
                    Graphics.Blit(m_PMRt, m_clipRt);
                    // The mask stamp uses MaskC with particles and DMaskC, the same colour
                    // ClearCanvas fills m_PMRt with, without. The pen colour is restored afterwards
                    // for the main layer.
                    Color c = m_penMat.color;
                    m_penMat.color = m_drawParticle ? MaskC : DMaskC;
                    Graphics.DrawTexture(r, pen, m_penMat);
                    m_penMat.color = c;
                    Graphics.Blit(m_clipRt, m_PMRt, m_clipMat);

                    // Restores the default render target and the matrix pushed above, so later
                    // rendering is not redirected to the canvas.
                    Graphics.SetRenderTarget(null);
                    GL.PopMatrix();
                }
            }
        }

        /// <summary>
        /// 开始拖拽绘制
        /// </summary>
        /// <param name="screenPos">当前屏幕坐标</param>
        /// <param name="camera">拖拽触发的摄像机</param>
        public virtual void Drawing(Vector3 screenPos, Camera camera = null, bool drawOutside = false)
        {
            // The first call after EndDraw only records the position. Each later call stamps the
            // segment from the previous position to this one, on the image and then on the mask.
            if (m_penTexs == null || m_penTexs.Length <= m_penTexIndex || m_penTexs[m_penTexIndex] == null)
                return;

            // An empty pen colour array is replaced by a single white entry.
            if (m_penColors.Length < 1)
                m_penColors = new[] { Color.white };

            if (camera == null)
                camera = Camera.main;
            Vector2 uv = SpriteHitPoint2UV(camera.ScreenToWorldPoint(screenPos));
            // Unlike ClickDraw, points outside the canvas are not rejected here; stamps that miss
            // the canvas are skipped later unless drawOutside is set.
            screenPos = new Vector3(uv.x * m_canvasSize.x, (1 - uv.y) * m_canvasSize.y, 0);

            if (!m_isDrawing)
            {
                // Starts a new stroke, so mask replay begins from no stamps.
                rects.Clear();
                m_isDrawing = true;
            }
            else
            {
                GL.PushMatrix();
                GL.LoadPixelMatrix(0, m_canvasSize.x, m_canvasSize.y, 0);   // 矫正透视
                Graphics.SetRenderTarget(m_clipRt);
                Graphics.Blit(m_rt, m_clipRt);
                LerpDraw(m_penTexs[m_penTexIndex], screenPos, m_prevMousePosition, drawOutside, m_penMat);// 在缓冲区绘制主图 需要缓冲是为了保证不覆盖原图 （插值绘制）
                Graphics.Blit(m_clipRt, m_rt, m_clipMat);   // 更新绘制

                Graphics.Blit(m_PMRt, m_clipRt);    // 更新蒙版数据保留区
                // Draws every rect recorded in this stroke onto the mask copy in m_clipRt.
                LerpDrawOfMask(m_penTexs[m_penTexIndex], m_penMat, m_drawParticle);
                Graphics.Blit(m_clipRt, m_PMRt, m_clipMat);

                Graphics.SetRenderTarget(null);
                GL.PopMatrix();
            }

            // Updated on every call, including the first one of a stroke, so the next segment
            // starts here.
            m_prevMousePosition = screenPos;
        }

        public virtual void EndDraw()
        {
            // The next Drawing call starts a new stroke instead of joining the last point.
            m_isDrawing = false;
        }

        /// <summary>
        /// 清除画布内容
        /// </summary>
        public virtual void ClearCanvas()
        {
            // Clears colour only, with no depth. The mask layer is filled with DMaskC, and the
            // image and scratch buffers with the canvas colour. The default render target is
            // restored at the end.
            if (m_rt)
            {
                Graphics.SetRenderTarget(m_rt);
                GL.Clear(false, true, m_canvasColor);
            }
            if (m_PMRt)
            {
                Graphics.SetRenderTarget(m_PMRt);
                GL.Clear(false, true, DMaskC);
            }
            if (m_clipRt)
            {
                Graphics.SetRenderTarget(m_clipRt);
                GL.Clear(false, true, m_canvasColor);
            }
            Graphics.SetRenderTarget(null);
        }

        protected virtual void SetShader(Shader paintShader)
        {
            m_paintShader = paintShader;
        }

        /// <summary>
        /// Builds the canvas material and quad first, then the pen material, then the clip
        /// material. InitMat reuses each material that already exists and only swaps its shader.
        /// </summary>
        protected virtual void SetCurType()
        {
            // The canvas shader is looked up by name unless one was set.
            if (m_canvasShader == null)
                m_canvasShader = Shader.Find("Painter/Canvas Particle Shader");
            InitMat(ref m_canvasMat, m_canvasShader, m_canvasColor, BlendMode.One, BlendMode.OneMinusSrcAlpha, 1f, 0.02f);
            CreateQuad(m_canvasMat);
            // 设置画布混合
            m_canvasMat.SetTexture("_MainTex", m_rt);   // 将绘制图赋值给画布
            if (m_maskTex)
            {
                m_maskTex.filterMode = FilterMode.Point;
                m_canvasMat.SetTexture("_MaskTex", m_maskTex);
            }
            m_canvasMat.SetTexture("_ParticleMaskTex", m_PMRt); // 将蒙版图赋值给画布
            // The particle texture is loaded from Resources; its scale is canvas size over texture
            // size, so a 128 px texture on a 512 canvas gives (4, 4).
            var tex = Resources.Load<Texture>("ParticleTexture/Auto");
            if (tex)
            {
                m_canvasMat.SetTexture("_ParticleTex", tex);
                float sx = m_canvasSize.x / tex.width;
                float sy = m_canvasSize.y / tex.height;
                m_canvasMat.SetVector("_ParticleTexScale", new Vector4(sx, sy));
            }
            // Particle phase, frequency and light come from m_particleSetting when the material is
            // built; later changes to ParticleSetting are not pushed here.
            m_canvasMat.SetFloat("_ParticlePhase", m_particleSetting.pPhase);
            m_canvasMat.SetFloat("_ParticleFrequency", m_particleSetting.pFrequency);
            m_canvasMat.SetFloat("_ParticleLight", m_particleSetting.pLight);

            // 设置绘制用材质
            InitMat(ref m_penMat, m_paintShader, m_penColor, BlendMode.SrcAlpha, BlendMode.OneMinusSrcAlpha, 1f, 0.01f);
            m_penMat.SetFloat("_BlendDst", (float)BlendMode.OneMinusSrcAlpha);  // 为了保证平滑 设置只绘制一次
            m_penMat.SetFloat("_FactorA", 1f);
            m_penMat.SetFloat("_BlendSrc", (float)BlendMode.SrcAlpha);

            // 设置裁切着色器用的参数
            InitMat(ref m_clipMat, Shader.Find("Painter/Canvas Clip Shader"), m_penColor, BlendMode.SrcAlpha, BlendMode.OneMinusSrcAlpha, 1f, 0.01f);
            m_clipMat.SetInt("_IgnoreReferenceColor", (int) m_ignoreReferenceColor);

            if (m_maskTex)
            {
                m_clipMat.SetTexture("_MaskTex", m_maskTex);
            }
        }

        /// <summary>
        /// 规范点击坐标范围
        /// </summary>
        protected Vector2 SpriteHitPoint2UV(Vector3 hitPoint)
        {
            Vector3 sprHitPoint = transform.InverseTransformPoint(hitPoint); // 把世界坐标改变成以transform.localScale为基础的坐标。
            sprHitPoint *= 100f; // worldToLocalMatrix矩阵行列式等于1/(transform.local),所以还要乘以100。
            sprHitPoint.x += m_canvasSize.x * 0.5f; // 矫正坐标
            sprHitPoint.y += m_canvasSize.y * 0.5f;
            return new Vector2(sprHitPoint.x / m_canvasSize.x, sprHitPoint.y / m_canvasSize.y); // 获得精准坐标
        }

        /// <summary>
        /// 判断两个矩形是否相交
        /// </summary>
        protected bool Intersect(ref Rect a, ref Rect b)
        {
            var f_lessX = a.xMin < b.xMax;
            var f_bigX = a.xMax > b.xMin;
            var f_lessY = a.yMin < b.yMax;
            var f_bigY = a.yMax > b.yMin;
            return f_lessX && f_bigX && f_lessY && f_bigY;
        }

        /// <summary>
        /// 初始化绘制用的材质
        /// </summary>
        protected void InitMat(ref Material mat, Shader shader, Color c, BlendMode src, BlendMode dst, float alpha = 1f, float cutoff = 0)
        {
            if (mat == null)
            {
                mat = new Material(shader);
            }
            else
            {
                mat.shader = shader;
            }
            mat.SetFloat("_BlendSrc", (float)src);
            mat.SetFloat("_BlendDst", (float)dst);
            mat.SetColor("_Color", c);
            mat.SetFloat("_Cutoff", cutoff);
            mat.SetFloat("_Alpha", alpha);
            mat.SetFloat("_CullMode", (float)m_cullMode);
            
        }

        /// <summary>
        /// Stamps along the segment at lerpStep spacing. Stamping starts at prev and stops before
        /// current, which is stamped as the start of the next segment. For a distance of 10 and a
        /// step of 1.28, it stamps at 0, 1.28 and so on up to 8.96, giving 8 stamps. A zero
        /// distance stamps nothing.
        /// </summary>
        protected virtual void LerpDraw(Texture penTex, Vector3 current, Vector3 prev, bool drawOutside, Material mat)
        {
            float distance = Vector2.Distance(current, prev);
            if (distance > 0)
            {
                Vector2 cornerPoint;

                float pw = penTex.width  * m_brushScale;
                float ph = penTex.height * m_brushScale;
                float pw2 = pw * 0.5f;
                float ph2 = ph * 0.5f;
                float lerpStep = Mathf.Min(pw, ph) * m_drawLerpDamp;  // 阻尼越小 线越流畅
                m_uv.width = m_canvasSize.x;
                m_uv.height = m_canvasSize.y;

                // 插值绘制
                float deltaX = current.x - prev.x;
                float deltaY = current.y - prev.y;
                for (float i = 0; i < distance; i += lerpStep)
                {
                    float f = i / distance;
                    cornerPoint.x = prev.x + deltaX * f;
                    cornerPoint.y = prev.y + deltaY * f;

                    Rect drawingRect = new Rect(cornerPoint.x - pw2, cornerPoint.y - ph2, pw, ph);

                    // With drawOutside set, stamps are drawn and recorded even when they lie
                    // wholly off the canvas.
                    if (drawOutside || Intersect(ref m_uv, ref drawingRect))
                    {
                        // The subclass hook receives m_penMat, while the stamp is drawn with mat.
                        UpdateDrawingSate(m_penMat, drawingRect);
                        Graphics.DrawTexture(drawingRect, penTex, mat);
                        rects.Add(drawingRect);
                    }
                }
            }
        }

        // 对蒙版贴图的划线点同步绘制
        protected virtual void LerpDrawOfMask(Texture penTex,Material mat,bool drawParticle = false)
        {
            // The material colour is switched for the mask stamps and restored afterwards, so the
            // pen colour used for the image is unchanged.
            Color c = mat.color;
            mat.color = drawParticle ? MaskC : DMaskC;
            for (int i = 0; i < rects.Count; i++)
            {
                Graphics.DrawTexture(rects[i], penTex, mat);
            }
            mat.color = c;
        }

        /// <summary>
        /// Called before each stamp with its rect in canvas pixels, y downward, so subclasses can
        /// set per-stamp material properties.
        /// </summary>
        protected abstract void UpdateDrawingSate(Material mat, Rect rect);

        /// <summary>
        /// Builds a new centred quad mesh of canvas size times 0.01 units. The uv runs from (0,0)
        /// at the bottom-left to (1,1) at the top-right, matching the uv produced by
        /// SpriteHitPoint2UV. A MeshFilter and MeshRenderer are reused or added, and the renderer
        /// gets the material and sorting settings.
        /// </summary>
        private void CreateQuad(Material mat)
        {
            var mesh = new Mesh();
            mesh.vertices = new[]
            {
                new Vector3(m_canvasSize.x * 0.005f, m_canvasSize.y * 0.005f),
                new Vector3(m_canvasSize.x * 0.005f, -m_canvasSize.y * 0.005f),
                new Vector3(-m_canvasSize.x * 0.005f, -m_canvasSize.y * 0.005f),
                new Vector3(-m_canvasSize.x * 0.005f, m_canvasSize.y * 0.005f)
            };
            mesh.uv = new[]
            {
                new Vector2(1, 1),
                new Vector2(1, 0),
                new Vector2(0, 0),
                new Vector2(0, 1)
            };
            mesh.triangles = new[]
            {
                0,
                1,
                2,
                2,
                3,
                0
            };
            mesh.RecalculateBounds();
            mesh.RecalculateNormals();
            MeshFilter mf = gameObject.GetComponent<MeshFilter>();
            if (mf == null)
                mf = gameObject.AddComponent<MeshFilter>();
            mf.mesh = mesh;
            MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();
            if (mr == null)
                mr = gameObject.AddComponent<MeshRenderer>();
            mr.material = mat;
            mr.sortingLayerName = m_sortingLayerName;
            mr.sortingOrder = m_sortingOrder;
        }

        public enum IgnoreReferenceColorType
        {
            Off = 0, // 正常的颜色检测
            IgnoreColor,  // 略过RGB颜色检测 只进行是否是透明色的检测
            IgnoreAll   // 略过所有颜色检测 （允许对黑色和透明色进行绘制）
        }
    }
}
