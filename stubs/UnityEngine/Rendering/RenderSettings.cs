// Stand-in for the engine's scene-wide rendering settings (RenderSettings, LightmapSettings and LightmapData,
// QualitySettings), Projector, Graphics, Gizmos and the UnityEngine.Rendering enums: they keep what is set; nothing
// is drawn. GeometryUtility does the real frustum maths.
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
    public enum DefaultReflectionMode { Skybox = 0, Custom = 1 }
}

namespace UnityEngine
{
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static AmbientMode ambientMode { get; set; } = AmbientMode.Skybox;
        public static Color ambientSkyColor { get; set; } = new Color(0.212f, 0.227f, 0.259f, 1f);
        public static Color ambientLight { get { return ambientSkyColor; } set { ambientSkyColor = value; } }
        public static Material skybox { get; set; }
        public static DefaultReflectionMode defaultReflectionMode { get; set; } = DefaultReflectionMode.Skybox;
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
    }

    public static class LightmapSettings
    {
        static LightmapData[] s_lightmaps = new LightmapData[0];
        public static LightmapData[] lightmaps { get { return (LightmapData[])s_lightmaps.Clone(); } set { s_lightmaps = value != null ? (LightmapData[])value.Clone() : new LightmapData[0]; } }
    }

    public sealed class Projector : Behaviour { }

    public static class Graphics
    {
        // Copies a texture into another through a material's shader; nothing is drawn here.
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class GeometryUtility
    {
        /// <summary>The camera's six frustum planes (left, right, bottom, top, near, far), facing inwards.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            float n = camera.nearClipPlane, f = camera.farClipPlane;
            Vector3 nbl = camera.ViewportToWorldPoint(new Vector3(0, 0, n)), ntl = camera.ViewportToWorldPoint(new Vector3(0, 1, n));
            Vector3 ntr = camera.ViewportToWorldPoint(new Vector3(1, 1, n)), nbr = camera.ViewportToWorldPoint(new Vector3(1, 0, n));
            Vector3 fbl = camera.ViewportToWorldPoint(new Vector3(0, 0, f)), ftl = camera.ViewportToWorldPoint(new Vector3(0, 1, f));
            Vector3 ftr = camera.ViewportToWorldPoint(new Vector3(1, 1, f)), fbr = camera.ViewportToWorldPoint(new Vector3(1, 0, f));
            Vector3 forward = camera.transform.forward;
            return new[]
            {
                Through(nbl, fbl, ftl, ntr),
                Through(nbr, ftr, fbr, nbl),
                Through(nbl, nbr, fbr, ntl),
                Through(ntl, ftl, ftr, nbl),
                new Plane(forward, nbl),
                new Plane(-forward, fbl),
            };
        }

        // The plane through a, b and c, turned so that the inside point lies on its positive side.
        static Plane Through(Vector3 a, Vector3 b, Vector3 c, Vector3 inside)
        {
            Plane p = new Plane(Vector3.Cross(b - a, c - a).normalized, a);
            return p.GetDistanceToPoint(inside) < 0 ? new Plane(-p.normal, a) : p;
        }

        /// <summary>True when the box is at least partly on the inner side of every plane.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane p in planes)
            {
                Vector3 e = bounds.extents, nrm = p.normal;
                float reach = e.x * Mathf.Abs(nrm.x) + e.y * Mathf.Abs(nrm.y) + e.z * Mathf.Abs(nrm.z);
                if (p.GetDistanceToPoint(bounds.center) + reach < 0) return false;
            }
            return true;
        }
    }

    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }
}
