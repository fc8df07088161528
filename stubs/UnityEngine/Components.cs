// A plain stand-in for the Unity engine, written for this project: plain 2D physics and the
// components that keep the state the game's scripts set (animation, audio, particles, sprites).
// Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;

        /// <summary>
        /// An impulse: adds force over mass to the velocity.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force / mass;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>
    /// A box centred on its object.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>
    /// Gravity and box overlaps, nothing more: no rotation, no friction, no joints.
    /// </summary>
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        private static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        private static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            (int, int) pair = (System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2));
            if (ignore)
            {
                ignored.Add(pair);
            }
            else
            {
                ignored.Remove(pair);
            }
        }

        internal static void Reset()
        {
            ignored.Clear();
            contacts.Clear();
        }

        internal static void Step(float deltaTime)
        {
            if (deltaTime == 0)
            {
                return;
            }
            List<GameObject> live = Engine.objects.Where(o => o.activeInHierarchy).ToList();
            foreach (Rigidbody2D body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic))
            {
                body.velocity += gravity * (body.gravityScale * deltaTime);
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            List<BoxCollider2D> boxes = live.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToList();
            HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    // Unity sends collision and trigger messages only when at least one of the
                    // pair has a Rigidbody2D. This stub pairs any two enabled boxes, even two with
                    // no bodies.
                    if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy && Overlap(a, b)
                        && !ignored.Contains((System.Math.Min(a.gameObject.layer, b.gameObject.layer), System.Math.Max(a.gameObject.layer, b.gameObject.layer))))
                    {
                        touching.Add((a, b));
                        if (!a.isTrigger && !b.isTrigger)
                        {
                            Land(a, b);
                            Land(b, a);
                        }
                        // Only enter messages are sent here. Unity also sends Stay and Exit
                        // messages, which this stub never calls.
                        if (!contacts.Contains((a, b)))
                        {
                            Enter(a, b);
                            Enter(b, a);
                        }
                    }
                }
            }
            contacts = touching;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return System.Math.Abs(d.x) < (a.size.x + b.size.x) / 2 && System.Math.Abs(d.y) <= (a.size.y + b.size.y) / 2 + 0.001f;
        }

        /// <summary>
        /// A falling body stops on top of what it meets.
        /// </summary>
        static void Land(BoxCollider2D box, BoxCollider2D other)
        {
            Rigidbody2D body = box.GetComponent<Rigidbody2D>();
            if (body != null && !body.isKinematic && body.velocity.y <= 0 && box.transform.position.y > other.transform.position.y)
            {
                Vector3 position = box.transform.position;
                position.y = other.transform.position.y + (box.size.y + other.size.y) / 2;
                box.transform.position = position;
                body.velocity = new Vector2(body.velocity.x, 0);
            }
        }

        static void Enter(BoxCollider2D to, BoxCollider2D other)
        {
            if (to.isTrigger || other.isTrigger)
            {
                Engine.SendToAll(to.gameObject, "OnTriggerEnter2D", other);
            }
            else
            {
                Engine.SendToAll(to.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
            }
        }
    }

    /// <summary>
    /// Keeps its parameters and the state it was told to play.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public string state { get; private set; }
        public string lastTrigger { get; private set; }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
            lastTrigger = name;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Keeps its clip, volume and loop, whether it plays, and the last one-shot clip.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }
        public float lastOneShotVolume { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastOneShot = clip;
            lastOneShotVolume = volumeScale;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Canvas : Behaviour
    {
    }
}
