/*
 * Static helpers for moving textures between disk, render textures and readable Texture2D copies.
 * SaveTexture encodes a texture to PNG and writes it, creating the folder if needed.
 * LoadTexture2DByIO first looks in a static cache keyed by path, then decodes the file.
 * Render-texture readbacks make the source active for ReadPixels, then restore or clear
 * RenderTexture.active. ZoomTexture2D rescales by bilinear sampling, FixTransparency copies nearby
 * colours into fully transparent pixels while keeping them transparent, and Clear destroys
 * whatever the cache holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Texture2DIO
{
	/// <summary>
	/// The alpha value that marks a pixel as empty in FixTransparency; it is also written as the
	/// alpha of the pixels that method fills.
	/// </summary>
	private const int LOW_ALPHA = 0;

    /// <summary>
    /// Destroys all cached textures and clears the cache.
    /// </summary>
    public static void Clear()
    {
        foreach(var t in cache.Values)
        {
            if(t!=null)
                UnityEngine.Object.DestroyImmediate(t);
        }
        
        cache.Clear();
    }

    static void AddToCache(string key, Texture2D texture2D)
    {
    }

    private static Dictionary<string, Texture2D> cache = new Dictionary<string, Texture2D>();

    public static void SaveTexture(Texture2D texture, string url)
    {
        // The url needs a '/': "a/b/c.png" gives "a/b", while a path without one makes LastIndexOf
        // return -1 and Substring throw.
        string folder = url.Substring(0, url.LastIndexOf('/'));

        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }

        // Checked again so that a failed creation surfaces as this exception rather than at
        // File.Open.
        if (!Directory.Exists(folder))
            throw new DirectoryNotFoundException("Create " + folder + " fail!!");

        var bytes = texture.EncodeToPNG();

        // Create a file to write to.
        FileStream newFile = File.Open(url, FileMode.Create);
        // An existing file is replaced, since FileMode.Create truncates it.
        BinaryWriter writer = new BinaryWriter(newFile);
        writer.Write(bytes);
        newFile.Close();
    }

    public static Texture2D LoadTexture2DByIO(string url)
    {
        // A cached path returns the stored texture object itself.
        if (cache.ContainsKey(url))
        {
            return cache[url];
        }

        if (!File.Exists(url))
        {
            Debug.Log("Load " + url + " fail!");
            return null;
        }
        FileStream fileStream = new FileStream(url, FileMode.Open, FileAccess.Read);
        fileStream.Seek(0, SeekOrigin.Begin);
        byte[] bytes = new byte[fileStream.Length];
        fileStream.Read(bytes, 0, (int)fileStream.Length);
        fileStream.Close();
        fileStream.Dispose();

        // A 1 by 1 placeholder that LoadImage resizes to the decoded image; the last constructor
        // argument makes it a linear texture.
        var tex = new Texture2D(1, 1, TextureFormat.RGBA32, false, true)
        {
            wrapMode = TextureWrapMode.Clamp
        };

        // A failed decode, or an image of only one pixel, counts as a failure: the texture is
        // destroyed and null is returned.
        if (tex.LoadImage(bytes) && tex.width * tex.height > 1)
        {
            AddToCache(url, tex);
            return tex;
        }

        UnityEngine.Object.DestroyImmediate(tex);
        return null;
    }

    /// <summary>
    //param:RenderTexture rt
    //return value:Texture2D
    //function:To convert a Rendertexture into a Texture2D.
    //描述：将RenderTexture转化为Texture2D的函数
    /// </summary>
    public static Texture2D RenderTextureToTexture2D(RenderTexture rt , TextureFormat format = TextureFormat.RGBA32)
    {
        if (rt == null)
        {
            return null;
        }
        RenderTexture currentActiveRT = RenderTexture.active;
        // ReadPixels reads from the active render texture, so rt is made active here and the
        // previous one is restored afterwards.
        RenderTexture.active = rt;

        Texture2D texture2D = new Texture2D(rt.width, rt.height, format, false);
        //读取屏幕像素信息并存储为纹理数据，
        texture2D.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        texture2D.Apply();

        RenderTexture.active = currentActiveRT;

        AddToCache(rt.name + DateTime.Now.ToString("yyyyMMddHHmmss"), texture2D);

        return texture2D;
    }

    /// <summary>
    /// 绘制纹理1到纹理2
    /// </summary>
    /// <param name="t"></param>
    /// <param name="rt"></param>
    public static void RenderingTexture2D(Texture2D t , RenderTexture rt)
    {
        Graphics.Blit(t, rt);
    }

    /// <summary>
    //param:src
    //return value:Texture2D
    //描述：将Texture2D纹理缩放为规定宽高的函数
    /// </summary>
    public static Texture2D ZoomTexture2D(Texture2D src , float scale = 1.0f)
    {
        if (src == null)
        {
            return null;
        }
        Texture2D newT2D;

        // A scale within 0.00001 of 1 takes the plain copy below. Otherwise sizes truncate, so 101
        // pixels at 0.5 become 50.
        if (Math.Abs(scale-1) > 0.00001f)
        {
            newT2D = new Texture2D((int)(src.width * scale), (int)(src.height * scale), src.format, false);

            // The factors map each output pixel to UV: with 50 output pixels, x 49 samples 0.98,
            // so the last column stays just short of the source edge. GetPixelBilinear and
            // GetPixels32 both need a readable source.
            float factorX = 1.0f / (src.width * scale);
            float factorY = 1.0f / (src.height * scale);

            for (int y = 0; y < newT2D.height; y++)
            {
                for (int x = 0; x < newT2D.width; x++)
                {
                    Color newColor = src.GetPixelBilinear(x * factorX, y * factorY);
                    newT2D.SetPixel(x, y, newColor);
                }
            }
            newT2D.Apply();
        }
        else
        {
            newT2D = new Texture2D(src.width, src.height, src.format, false);

            Color32[] color32s = src.GetPixels32();
            newT2D.SetPixels32(color32s);
            newT2D.Apply();
        }

        AddToCache(src.name + DateTime.Now.ToString("yyyyMMddHHmmss"), newT2D);

        return newT2D;
    }

    /// <summary>
    /// 透明部分的颜色值复制过来
    /// </summary>
    /// <param name="tex"></param>
    /// <returns></returns>
    public static Texture2D FixTransparency(this Texture2D tex)
    {
        int width = tex.width;
        int height = tex.height;
        int pixelCount = width * height;

        // Reading needs a readable texture; the source is left unchanged and a new texture is
        // returned.
        var colors = tex.GetPixels32();
        var result = new Color32[pixelCount];

        var validColor = new bool[pixelCount];
        var newValidColor = new bool[pixelCount];

        // Create a map of pixels that need color correction.
        for (int i = 0; i < pixelCount; i++)
        {
            // Only pixels whose alpha is exactly LOW_ALPHA get filled; any other alpha, however
            // faint, counts as a colour source.
            if (colors[i].a != LOW_ALPHA)
            {
                validColor[i] = true;
                newValidColor[i] = true;
                result[i] = colors[i];
            }
        }

        // Slightly expand the valid colors to overlap the invalid colors.
        // This makes sure that bordering colors don't bleed into the background.
        const int overlapAmount = 4;
        for (int o = 0; o < overlapAmount; o++)
        {
            for (int i = 0; i < pixelCount; i++)
            {
                // Neighbours count only if they were valid after the previous pass, so each pass
                // grows the filled area by one pixel and four passes reach four pixels out; pixels
                // farther away stay (0, 0, 0, 0).
                if (!validColor[i])
                {
                    int R = 0;
                    int G = 0;
                    int B = 0;

                    int validColorsNearby = 0;

                    // Left and right only within the row; up and down only inside the texture.
                    int x = i % width;
                    if (x > 0 && validColor[i - 1])
                    {
                        Color32 color = colors[i - 1];
                        R += color.r;
                        G += color.g;
                        B += color.b;
                        validColorsNearby++;
                    }
                    if (x < width - 1 && validColor[i + 1])
                    {
                        Color32 color = colors[i + 1];
                        R += color.r;
                        G += color.g;
                        B += color.b;
                        validColorsNearby++;
                    }
                    if (i >= width && validColor[i - width])
                    {
                        Color32 color = colors[i - width];
                        R += color.r;
                        G += color.g;
                        B += color.b;
                        validColorsNearby++;
                    }
                    if (i < pixelCount - width && validColor[i + width])
                    {
                        Color32 color = colors[i + width];
                        R += color.r;
                        G += color.g;
                        B += color.b;
                        validColorsNearby++;
                    }

                    if (validColorsNearby > 0)
                    {
                        // Averages RGB and keeps alpha empty, so the pixel stays invisible: a left
                        // neighbour (200, 0, 0) and an upper one (0, 100, 50) give (100, 50, 25,
                        // 0).
                        result[i] = new Color32((byte)(R / validColorsNearby), (byte)(G / validColorsNearby), (byte)(B / validColorsNearby), (byte)LOW_ALPHA);
                        newValidColor[i] = true;
                    }
                }
            }

            // Copy the results back to the result array and valid color mask
            // for the next iteration of overlap.
            for (int i = 0; i < pixelCount; i++)
            {
                colors[i] = result[i];
                validColor[i] = newValidColor[i];
            }
        }

        // Built with the default constructor format, not the source's format.
        Texture2D newTexture = new Texture2D(width, height);
        newTexture.name = tex.name;

        newTexture.SetPixels32(result);
        newTexture.Apply();

        return newTexture;
    }

    /// <summary>
    /// rect is in the render texture's pixels, and its size truncates to whole pixels; RGB24 drops
    /// alpha unless isTransparent is set.
    /// </summary>
    public static Texture2D ClipRenderTextureToTexture2D(RenderTexture renderTexture, Rect rect, bool isTransparent=false)
    {
        //判断较验 
        if (renderTexture == null)
        {
            Debug.LogError("Clip RenderTexture: Texture is Null!");
            return null;
        }
        //新建了一个二维纹理   
        Texture2D texture2D = new Texture2D((int)rect.width, (int)rect.height, isTransparent ? TextureFormat.ARGB32 : TextureFormat.RGB24, false);
        //设置RenderTexture相关信息    
        RenderTexture.active = renderTexture;
        //从RenderTexure中读取像素     
        texture2D.ReadPixels(rect, 0, 0);
        texture2D.Apply();

        // RenderTexture.active is null after this call, whatever was active before it.
        RenderTexture.active = null;

        return texture2D;
    }

    /// <summary>
    /// 将Texture转换为Texture2D
    /// </summary>
    /// <returns></returns>
    /// <param name="texture">Texture.</param>
    public static Texture2D TextureToTexture2D(Texture texture)
    {
        Texture2D texture2D = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false);
        RenderTexture currentRT = RenderTexture.active;
        // Blitting into a temporary render texture lets this read textures that are not
        // CPU-readable; the temporary is released and the previously active render texture is
        // restored.
        RenderTexture renderTexture = RenderTexture.GetTemporary(texture.width, texture.height, 32);

        Graphics.Blit(texture, renderTexture);
        RenderTexture.active = renderTexture;

        texture2D.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
        texture2D.Apply();

        RenderTexture.active = currentRT;
        RenderTexture.ReleaseTemporary(renderTexture);

        return texture2D;
    }
}
