// Stand-in for the Unity engine (UnityEngine.dll): the built-in components and assets the game
// scripts touch. Nothing is rendered or played: each keeps the values set on it (the console's
// `find` prints them), missing art is a blank placeholder, and Camera projects with a plain
// pinhole model on the fixed 960x640 screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width, height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;

        // As the console's find shows it.
        public override string ToString() { return name + " (Material, color " + color + ")"; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Color32[] colors32 = new Color32[0];

        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds();
                Vector3 min = vertices[0], max = vertices[0];
                foreach (Vector3 v in vertices)
                {
                    min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
                    max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
                }
                return new Bounds((min + max) / 2, max - min);
            }
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();

        /// <summary>
        /// Both names give the same shared Material, so changing material changes every renderer
        /// sharing it; Unity's material getter gives this renderer its own copy first.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public enum LightShadows { None, Hard }

    public class Light : Behaviour
    {
        public LightShadows shadows;
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
        public float fieldOfView = 60f;
        public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

        // The first enabled camera tagged MainCamera on an active object.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        float Focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (p.z == 0) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            return new Vector3(Screen.width / 2f + p.x / p.z * Focal, Screen.height / 2f + p.y / p.z * Focal, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = new Vector3((position.x - Screen.width / 2f) * position.z / Focal, (position.y - Screen.height / 2f) * position.z / Focal, position.z);
            return transform.position + transform.rotation * p;
        }
    }

    public class Terrain : Behaviour
    {
        public float detailObjectDensity = 1, detailObjectDistance = 80, treeBillboardDistance = 50, treeDistance = 5000, basemapDistance = 1000;
        public int treeMaximumFullLODCount = 50;

        public static Terrain activeTerrain
        {
            get
            {
                foreach (GameObject go in Engine.objects.ToArray())
                {
                    Terrain t = go.activeInHierarchy ? go.GetComponent<Terrain>() : null;
                    if (t != null && t.enabled) return t;
                }
                return null;
            }
        }
    }

    public enum WrapMode { Default = 0, Loop = 2 }

    public class AnimationState
    {
        public string name;
        public WrapMode wrapMode;
    }

    // Clips are art: any name asked for is there, as a blank state.
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing = "";

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                // An unknown name yields a new blank state here; Unity's indexer yields null for a
                // clip the Animation lacks.
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        /// <summary>
        /// Only records the name; Unity's CrossFade fades the clip in over time.
        /// </summary>
        public void CrossFade(string animation) { playing = animation; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;
        public string lastPlayed = "";
        public float lastVolumeScale;

        public void Play()
        {
            // isPlaying stays true until Stop; in Unity it turns false when a non-looping clip
            // ends.
            isPlaying = clip != null;
            if (clip != null) lastPlayed = clip.name;
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            lastPlayed = clip.name;
            lastVolumeScale = volumeScale;
            isPlaying = true;
        }

        /// <summary>
        /// Empty here; Unity makes a temporary object at the position that plays the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
    }
}
