// Stand-in for the Unity engine: cameras, materials and images, kept as plain data with nothing drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float depth;
        public Color backgroundColor;
    }

    public class Renderer : Component
    {
        public Material material = new Material(null);
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Shader : Object
    {
        // A shader is found by the name its file under Resources declares on its first line.
        public static Shader Find(string name)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(dir) && Directory.GetFiles(dir, "*.shader").Any(f => File.ReadLines(f).First().Trim() == "Shader \"" + name + "\"");
            return found ? new Shader { name = name } : null;
        }
    }

    public class Material : Object
    {
        HashSet<string> keywords = new HashSet<string>();
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public void EnableKeyword(string keyword)
        {
            keywords.Add(keyword);
        }

        public void DisableKeyword(string keyword)
        {
            keywords.Remove(keyword);
        }

        public bool IsKeywordEnabled(string keyword)
        {
            return keywords.Contains(keyword);
        }

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2();
        }
    }

    public class RenderTexture : Object
    {
        public Color[] pixels;

        public RenderTexture(int width, int height, int depth)
        {
            pixels = new Color[width * height];
        }
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest)
        {
            Array.Copy(source.pixels, dest.pixels, Math.Min(source.pixels.Length, dest.pixels.Length));
        }
    }

    public static class RectTransformUtility
    {
        // The canvas overlays the screen, so world points are already screen points.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return worldPoint;
        }
    }
}
