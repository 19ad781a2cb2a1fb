// Stands in for the Unity engine: the components the scripts use, a plain stand-in, not Unity itself.
// Nothing is drawn, simulated or heard: each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// In this stub isPlaying stays true until Stop is called, unlike Unity, where it also
        /// turns false once a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool value; bools.TryGetValue(name, out value); return value; }
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        /// <summary>
        /// Both arguments are ignored in this stub; in Unity, withChildren also stops child systems
        /// and StopEmittingAndClear removes the particles already alive.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { isPlaying = false; }
    }

    // Its velocity moves the object each frame; there is no other physics.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// The position changes at once in this stub, whereas Unity applies MovePosition during the
        /// next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    // A box at the object's position, as large as its scale.
    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }

    public class TerrainData : Object
    {
        public TreeInstance[] treeInstances = new TreeInstance[0];
        public Vector3 size;
    }

    public struct TreeInstance
    {
        public Vector3 position;
        public float widthScale;
        public float heightScale;
        public int prototypeIndex;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type requiredComponent;

        public RequireComponent(Type requiredComponent) { this.requiredComponent = requiredComponent; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public int pixelWidth = 1920;
        public int pixelHeight = 1080;

        // The first active camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.all)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (go.tag == "MainCamera" && c != null && c.isActiveAndEnabled) return c;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float t = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float sx = (position.x / pixelWidth * 2f - 1f) * t * pixelWidth / pixelHeight;
            float sy = (position.y / pixelHeight * 2f - 1f) * t;
            return new Ray(transform.position, transform.TransformDirection(new Vector3(sx, sy, 1f)));
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    // Rays against the colliders' boxes; like Unity's, a ray that starts inside a box does not hit it.
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(new Ray(origin, direction), out hit, maxDistance);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            hitInfo.distance = float.MaxValue;
            foreach (GameObject go in GameObject.all)
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !go.activeInHierarchy) continue;
                float entry = float.MinValue;
                float exit = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    // The box is aligned to the world axes and ignores rotation in this stub,
                    // while Unity tests the collider's real shape turned with the object.
                    float half = Math.Abs(go.transform.lossyScale[i]) / 2f;
                    float min = go.transform.position[i] - half;
                    float max = go.transform.position[i] + half;
                    float o = ray.origin[i];
                    float d = ray.direction[i];
                    if (d == 0f)
                    {
                        if (o < min || o > max) exit = float.MinValue;
                        continue;
                    }
                    float t1 = (min - o) / d;
                    float t2 = (max - o) / d;
                    entry = Math.Max(entry, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (entry <= exit && entry >= 0f && entry <= maxDistance && entry < hitInfo.distance)
                {
                    hitInfo.transform = go.transform;
                    hitInfo.distance = entry;
                }
            }
            return hitInfo.transform != null;
        }
    }
}
