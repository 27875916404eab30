// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture and Sprite. A Texture2D keeps real pixels (blank until
// set) and packs atlases; render textures hold their size and settings, and nothing is ever drawn into them.
using System;

namespace UnityEngine
{
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] m_pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        // A new texture's pixels are blank (clear) until set.
        Color[] Pixels { get { return m_pixels ??= new Color[width * height]; } }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != width * height) throw new ArgumentException("Array size must be at least width*height");
            m_pixels = (Color[])colors.Clone();
        }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || x + blockWidth > width || y + blockHeight > height) throw new ArgumentException("Texture rectangle is out of bounds");
            Color[] block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(Pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
            return block;
        }

        /// <summary>Reads a rectangle of the active render target (RenderTexture.active, else the screen) to (destX, destY).
        /// Nothing is drawn, so what is read is black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture rt = RenderTexture.active;
            int srcW = rt != null ? rt.width : Screen.width, srcH = rt != null ? rt.height : Screen.height;
            if (source.xMin < 0 || source.yMin < 0 || source.xMax > srcW || source.yMax > srcH)
            {
                Debug.LogError("Trying to read pixel out of bounds");
                return;
            }
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                    Pixels[(destY + y) * width + destX + x] = Color.black;
        }
        public void Apply() { }

        /// <summary>Packs the textures into this one, a row after another with padding pixels between them; the atlas
        /// grows by powers of two up to maxSize, and when they still do not fit they are scaled down. Returns each
        /// texture's rect in UV space (0..1), in the order given.</summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            Rect[] rects = new Rect[textures.Length];
            for (float scale = 1f; scale * maximumAtlasSize >= 1f; scale *= 0.5f)
            {
                for (int size = 1; size <= maximumAtlasSize; size *= 2)
                {
                    if (!Layout(textures, padding, scale, size, rects)) continue;
                    Color[] atlas = new Color[size * size];
                    for (int i = 0; i < textures.Length; i++)
                    {
                        if (textures[i] == null) continue;
                        Rect r = rects[i];
                        int w = (int)r.width, h = (int)r.height;
                        for (int y = 0; y < h; y++)
                            for (int x = 0; x < w; x++)
                                atlas[((int)r.y + y) * size + (int)r.x + x] = textures[i].Pixels[(int)(y / scale) * textures[i].width + (int)(x / scale)];
                        rects[i] = new Rect(r.x / size, r.y / size, r.width / size, r.height / size);
                    }
                    width = height = size;
                    m_pixels = atlas;
                    return rects;
                }
            }
            throw new ArgumentException("Textures do not fit an atlas of " + maximumAtlasSize);
        }

        static bool Layout(Texture2D[] textures, int padding, float scale, int size, Rect[] rects)
        {
            int x = 0, y = 0, rowHeight = 0;
            for (int i = 0; i < textures.Length; i++)
            {
                if (textures[i] == null) { rects[i] = new Rect(0, 0, 0, 0); continue; }
                int w = Math.Max(1, (int)(textures[i].width * scale)), h = Math.Max(1, (int)(textures[i].height * scale));
                if (w > size || h > size) return false;
                if (x + w > size) { x = 0; y += rowHeight + padding; rowHeight = 0; }
                if (y + h > size) return false;
                rects[i] = new Rect(x, y, w, h);
                x += w + padding;
                rowHeight = Math.Max(rowHeight, h);
            }
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public RenderTexture(RenderTexture textureToCopy) : this(textureToCopy.width, textureToCopy.height, textureToCopy.depth) { }
        public int depth { get; set; }
        public static RenderTexture active { get; set; }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
    }

    public sealed class Sprite : Object
    {
        const float PixelsPerUnit = 100f;
        Vector2 m_normalizedPivot;
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>The pivot in pixels from the rect's corner, as Unity gives it.</summary>
        public Vector2 pivot { get { return new Vector2(m_normalizedPivot.x * rect.width, m_normalizedPivot.y * rect.height); } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, m_normalizedPivot = pivot, name = texture != null ? texture.name : "" };
        }

        // The sprite's mesh: its full rect (a quad), or the one OverrideGeometry gave it, in pixels of the rect.
        Vector2[] m_geometry;
        ushort[] m_triangles;
        Vector2[] Geometry { get { return m_geometry ?? new[] { Vector2.zero, new Vector2(0, rect.height), rect.size, new Vector2(rect.width, 0) }; } }

        /// <summary>Gives the sprite a mesh of its own (vertices in pixels of its rect), as a tightly packed sprite has.</summary>
        public void OverrideGeometry(Vector2[] vertices, ushort[] triangles)
        {
            m_geometry = (Vector2[])vertices.Clone();
            m_triangles = (ushort[])triangles.Clone();
        }

        // The bounds of the rect in world units around the pivot.
        public Bounds bounds
        {
            get
            {
                Vector2 min = -pivot / PixelsPerUnit, max = (rect.size - pivot) / PixelsPerUnit;
                return new Bounds((Vector3)(min + max) * 0.5f, (Vector3)(max - min));
            }
        }
        public Vector2[] vertices { get { return Array.ConvertAll(Geometry, v => (v - pivot) / PixelsPerUnit); } }
        public ushort[] triangles { get { return m_triangles != null ? (ushort[])m_triangles.Clone() : new ushort[] { 0, 1, 2, 2, 3, 0 }; } }
        public Vector2[] uv
        {
            get
            {
                float tw = texture != null && texture.width > 0 ? texture.width : 1, th = texture != null && texture.height > 0 ? texture.height : 1;
                return Array.ConvertAll(Geometry, v => new Vector2((rect.xMin + v.x) / tw, (rect.yMin + v.y) / th));
            }
        }
    }
}
